using System;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception
{
    /// <summary>
    /// Thrown when a mapping of persistent classes cannot be read or used.
    /// </summary>
    [Serializable]
    public class IxvitixMappingException : System.Exception
    {
        public IxvitixMappingException(string message, System.Exception cause) : base(message, cause)
        {
        }
    }
}
