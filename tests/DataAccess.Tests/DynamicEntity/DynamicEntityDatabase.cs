using System;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Authentication;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate;
using Intuit.Jalrato.Foundations.Component.Transaction;
using NHibernate;

namespace Intuit.Jalrato.Foundations.Tests.DynamicEntity
{
    /// <summary>
    /// The scripts' MariaDB as an application reaches it: the single database user authenticator
    /// (hibernate.cfg.xml) over the data-access settings, sessions through the data-access component.
    /// </summary>
    internal static class DynamicEntityDatabase
    {
        private static readonly object sLock = new object();
        private static IIxvitixDataAccessComponent sComponent;

        private static IIxvitixDataAccessComponent Component
        {
            get
            {
                lock (sLock)
                {
                    if (sComponent == null)
                    {
                        IIxvitixDataContextFactory factory = new IxvitixSingleDatabaseUserAuthenticator().Authenticate(IxvitixDataAccessProperties.Instance.Configuration);
                        sComponent = factory.CreateDataAccessComponent();
                    }
                    return sComponent;
                }
            }
        }

        /// <summary>
        /// Saves the objects in one committed transaction of a fresh context; gives the id of the last.
        /// </summary>
        public static object Save(params object[] objects)
        {
            object id = null;
            InContext(true, delegate(ISession session)
            {
                foreach (object o in objects)
                {
                    id = session.Save(o);
                }
            });
            return id;
        }

        /// <summary>
        /// Runs the work in a transaction of a fresh context that is rolled back, so that nothing it
        /// does is written.
        /// </summary>
        public static void Read(Action<ISession> work)
        {
            InContext(false, work);
        }

        private static void InContext(bool commit, Action<ISession> work)
        {
            IIxvitixDataContext context = Component.CurrentContext;
            try
            {
                IxvitixTransaction transaction = context.BeginTransaction();
                work(((IxvitixDataContextImpl)context).Session);
                if (commit)
                {
                    transaction.Commit();
                }
                else
                {
                    transaction.Rollback();
                }
            }
            finally
            {
                context.Close();
            }
        }
    }
}
