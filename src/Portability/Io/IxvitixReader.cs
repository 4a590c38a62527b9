using System.IO;
using System.Text;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    /// <summary>
    /// Reads a stream as UTF-8 text (a byte order mark, when present, names the encoding).
    /// </summary>
    public sealed class IxvitixReader
    {
        private readonly TextReader mReader;

        private IxvitixReader(TextReader reader)
        {
            mReader = reader;
        }

        public static IxvitixReader CreateInstance(IxvitixStream stream)
        {
            IxvitixParamValidator.CheckIsNotNull(stream, "stream");
            return new IxvitixReader(new StreamReader(stream.ToSpecific(), Encoding.UTF8, true));
        }

        internal TextReader ToSpecific()
        {
            return mReader;
        }
    }
}
