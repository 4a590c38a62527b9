/*
 * Adapts an NHibernate ITransaction to IxvitixTransaction. Commit and Rollback go straight
 * through, so any exception that NHibernate throws reaches the caller without being wrapped.
 */
#region Using

using Intuit.Jalrato.Foundations.Component.Transaction;
using NHibernate;

#endregion

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate
{
    /// <summary>
    /// A transaction over an NHibernate transaction.
    /// </summary>
    public sealed class IxvitixTransactionImpl : IxvitixTransaction
    {
        private readonly ITransaction mTransaction;

        public IxvitixTransactionImpl(ITransaction transaction)
        {
            mTransaction = transaction;
        }

        public override void Commit()
        {
            mTransaction.Commit();
        }

        public override void Rollback()
        {
            mTransaction.Rollback();
        }
    }
}
