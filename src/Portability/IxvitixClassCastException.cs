using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Thrown when a value is not of the type it was taken for.
    /// </summary>
    [Serializable]
    public class IxvitixClassCastException : InvalidCastException
    {
        public IxvitixClassCastException(string message, Exception innerException, int code, int subCode, int moduleId)
            : base(message, innerException)
        {
        }
    }
}
