using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Checks the parameters handed to a method and throws the matching argument exception,
    /// naming the parameter, when a check fails.
    /// </summary>
    public sealed class IxvitixParamValidator
    {
        private IxvitixParamValidator()
        {
        }

        #region Null checks

        public static void CheckIsNotNull(object value, string name)
        {
            CheckIsNotNull(value, name, 0, 0, 0);
        }

        /// <summary>
        /// Throws an ArgumentNullException naming the parameter when the value is null; the codes
        /// and the module id go with the message.
        /// </summary>
        public static void CheckIsNotNull(object value, string name, int code, int subCode, int moduleId)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name, "Parameter '" + name + "' must not be null (module " + moduleId + ", code " + code + "." + subCode + ").");
            }
        }

        #endregion

        #region String checks

        public static void CheckIsNotNullOrBlankString(string value, string name)
        {
            CheckIsNotNullOrBlankString(value, name, 0, 0, 0);
        }

        /// <summary>
        /// Throws an ArgumentNullException when the value is null and an ArgumentException when it
        /// holds only white space.
        /// </summary>
        public static void CheckIsNotNullOrBlankString(string value, string name, int code, int subCode, int moduleId)
        {
            CheckIsNotNull(value, name, code, subCode, moduleId);
            if (value.Trim().Length == 0)
            {
                throw new ArgumentException("Parameter '" + name + "' must not be blank (module " + moduleId + ", code " + code + "." + subCode + ").", name);
            }
        }

        #endregion
    }
}
