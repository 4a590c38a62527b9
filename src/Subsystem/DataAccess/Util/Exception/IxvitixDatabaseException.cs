using System;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception
{
    /// <summary>
    /// Thrown when the database or its session fails.
    /// </summary>
    [Serializable]
    public class IxvitixDatabaseException : System.Exception
    {
        public IxvitixDatabaseException(string message) : base(message)
        {
        }

        public IxvitixDatabaseException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }
}
