#region Using

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using NHibernate;

#endregion

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// Creates data contexts over sessions of an NHibernate session factory.
    /// </summary>
    public sealed class IxvitixDataContextFactoryImpl : IIxvitixDataContextFactory
    {
        private readonly ISessionFactory mSessionFactory;

        public IxvitixDataContextFactoryImpl(ISessionFactory sessionFactory)
        {
            IxvitixParamValidator.CheckIsNotNull(sessionFactory, "sessionFactory", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            mSessionFactory = sessionFactory;
        }

        /// <summary>
        /// The session factory, for code that works with NHibernate directly.
        /// </summary>
        public ISessionFactory SessionFactory
        {
            get { return mSessionFactory; }
        }

        public IIxvitixDataContext CreateDataContext()
        {
            return new IxvitixDataContextImpl(mSessionFactory);
        }

        public IIxvitixDataAccessComponent CreateDataAccessComponent()
        {
            return new IxvitixDataAccessComponentImpl(this);
        }
    }
}
