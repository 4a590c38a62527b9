using System.Configuration;
using Intuit.Jalrato.Foundations.Component.Transaction;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Authentication;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using NHibernate;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    /// <summary>
    /// The data-context factory of the simple desktop, built once for the tests as an application builds it.
    /// </summary>
    internal static class OrderDatabase
    {
        private static IxvitixDataContextFactoryImpl sFactory;

        internal static IxvitixDataContextFactoryImpl Factory
        {
            get
            {
                if (sFactory == null)
                {
                    sFactory = Authenticate(new IxvitixSimpleDesktopAuthenticator());
                }
                return sFactory;
            }
        }

        internal static IxvitixDataContextFactoryImpl Authenticate(IxvitixHibernateAuthenticator authenticator)
        {
            IxvitixDatabaseConnectionInfo.ConnectionUrl = ConfigurationManager.ConnectionStrings["IxvitixTest"].ConnectionString;
            return (IxvitixDataContextFactoryImpl)authenticator.Authenticate(IxvitixDataAccessProperties.Instance.Configuration);
        }

        /// <summary>
        /// The session of the component's current context.
        /// </summary>
        internal static ISession Session(IIxvitixDataAccessComponent component)
        {
            return ((IxvitixDataContextImpl)component.CurrentContext).Session;
        }

        /// <summary>
        /// The number of committed orders with the number, counted in a session of its own.
        /// </summary>
        internal static long CountOrders(string number)
        {
            using (ISession session = Factory.SessionFactory.OpenSession())
            {
                return session.CreateQuery("select count(*) from OrderHeader h where h.Number = :number")
                    .SetString("number", number).UniqueResult<long>();
            }
        }

        internal sealed class Observer : IIxvitixTransactionManagerPostCommitObserver
        {
            internal int Calls;

            public void ObserveTransactionManagerPostCommit()
            {
                Calls++;
            }
        }
    }
}
