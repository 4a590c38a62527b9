namespace Intuit.Jalrato.Foundations.Component.Transaction
{
    /// <summary>
    /// A transaction that is ended by a commit or a rollback.
    /// </summary>
    public abstract class IxvitixTransaction
    {
        public abstract void Commit();

        public abstract void Rollback();
    }
}
