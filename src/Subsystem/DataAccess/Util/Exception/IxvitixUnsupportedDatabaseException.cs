using System;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception
{
    /// <summary>
    /// Thrown when a database type name names no supported database.
    /// </summary>
    [Serializable]
    public class IxvitixUnsupportedDatabaseException : System.Exception
    {
        public IxvitixUnsupportedDatabaseException(string databaseName) : base("Unsupported database: " + databaseName)
        {
        }
    }
}
