namespace Intuit.Jalrato.Foundations.Portability.Text
{
    /// <summary>
    /// Helpers for strings.
    /// </summary>
    public sealed class IxvitixStringUtil
    {
        private IxvitixStringUtil()
        {
        }

        /// <summary>
        /// The bytes of the string in the given encoding, without a byte order mark.
        /// </summary>
        public static byte[] GetBytes(string value, IxvitixEncoding encoding)
        {
            IxvitixParamValidator.CheckIsNotNull(value, "value");
            IxvitixParamValidator.CheckIsNotNull(encoding, "encoding");
            return encoding.ToSpecific().GetBytes(value);
        }
    }
}
