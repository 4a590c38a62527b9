#region Using

using Intuit.Jalrato.Foundations.Component.Transaction;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using NHibernate;

#endregion

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// A data context over one NHibernate session.
    /// </summary>
    public sealed class IxvitixDataContextImpl : IIxvitixDataContext
    {
        private readonly ISession mSession;

        public IxvitixDataContextImpl(ISessionFactory sessionFactory)
        {
            mSession = sessionFactory.OpenSession();
        }

        /// <summary>
        /// The session of this context, for code that works with NHibernate directly.
        /// </summary>
        public ISession Session
        {
            get { return mSession; }
        }

        /// <summary>
        /// False once the context is closed.
        /// </summary>
        public bool IsOpen
        {
            get { return mSession.IsOpen; }
        }

        public IxvitixTransaction BeginTransaction()
        {
            try
            {
                return new IxvitixTransactionImpl(mSession.BeginTransaction());
            }
            catch (HibernateException e)
            {
                throw new IxvitixDatabaseException("Problem starting transaction: ", e);
            }
        }

        public void Close()
        {
            if (mSession.IsOpen)
            {
                mSession.Close();
            }
        }
    }
}
