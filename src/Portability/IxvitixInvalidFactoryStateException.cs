using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Thrown when a factory cannot create what it was asked for.
    /// </summary>
    [Serializable]
    public class IxvitixInvalidFactoryStateException : InvalidOperationException
    {
        public IxvitixInvalidFactoryStateException(string message, Exception innerException, int code, int subCode, int moduleId)
            : base(message, innerException)
        {
        }
    }
}
