namespace Intuit.Jalrato.Foundations.Component.Transaction
{
    /// <summary>
    /// Where the transaction of a transaction manager stands.
    /// </summary>
    public enum IxvitixTransactionStatus
    {
        STATUS_NO_TRANSACTION,
        STATUS_ACTIVE,
        STATUS_COMMITTING,
        STATUS_UNKNOWN
    }
}
