namespace Intuit.Jalrato.Foundations.Component.Transaction
{
    /// <summary>
    /// Told by a transaction manager when its outermost transaction has been committed.
    /// </summary>
    public interface IIxvitixTransactionManagerPostCommitObserver
    {
        void ObserveTransactionManagerPostCommit();
    }
}
