/*
 * Authenticator whose base Configuration is IxvitixHibernateConfiguration.Configuration. All
 * mapping, property and session-factory work is done by the inherited Authenticate.
 */
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using NHibernate.Cfg;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Authentication {
    public sealed class IxvitixSingleDatabaseUserAuthenticator : IxvitixHibernateAuthenticator {

        public IxvitixSingleDatabaseUserAuthenticator() {	}

        protected sealed override Configuration AuthenticationInformation {
            get { return IxvitixHibernateConfiguration.Configuration; }
        }
    }
}
