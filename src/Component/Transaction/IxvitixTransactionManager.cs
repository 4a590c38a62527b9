namespace Intuit.Jalrato.Foundations.Component.Transaction
{
    /// <summary>
    /// Begins, commits and rolls back the transaction of the calling thread, and tells the
    /// observers added to it once that transaction is committed.
    /// </summary>
    public abstract class IxvitixTransactionManager
    {
        public abstract void Begin();

        public abstract void Commit();

        public abstract void Rollback();

        /// <summary>
        /// The transaction of the calling thread; null when there is none.
        /// </summary>
        public abstract IxvitixTransaction Transaction { get; }

        public abstract IxvitixTransactionStatus Status { get; }

        /// <summary>
        /// Adds an observer to be told after the next commit of the outermost transaction.
        /// </summary>
        public abstract void AddObserver(IIxvitixTransactionManagerPostCommitObserver observer);
    }
}
