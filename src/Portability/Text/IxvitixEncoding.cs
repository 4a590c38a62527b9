using System.Text;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
    /// <summary>
    /// The character encodings that text is turned into bytes with.
    /// </summary>
    public sealed class IxvitixEncoding
    {
        public static readonly IxvitixEncoding Utf8 = new IxvitixEncoding(new UTF8Encoding(false));

        private readonly Encoding mEncoding;

        private IxvitixEncoding(Encoding encoding)
        {
            mEncoding = encoding;
        }

        internal Encoding ToSpecific()
        {
            return mEncoding;
        }
    }
}
