using System;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception
{
    /// <summary>
    /// Thrown when a transaction cannot be begun, committed or rolled back.
    /// </summary>
    [Serializable]
    public class IxvitixTransactionException : System.Exception
    {
        public IxvitixTransactionException(string message) : base(message)
        {
        }

        public IxvitixTransactionException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }
}
