using System.IO;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    /// <summary>
    /// A stream that reads the bytes it is given.
    /// </summary>
    public class IxvitixMemoryStream : IxvitixStream
    {
        public IxvitixMemoryStream(byte[] buffer)
            : base(new MemoryStream(buffer, false))
        {
        }
    }
}
