using System;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception
{
    /// <summary>
    /// Thrown when the values of a dynamic entity are reached beyond what its data holds.
    /// </summary>
    [Serializable]
    public class IxvitixDynamicEntityDataException : System.Exception
    {
        public IxvitixDynamicEntityDataException(string message) : base(message)
        {
        }
    }
}
