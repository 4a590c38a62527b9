/*
 * Wraps a platform Stream that a subclass hands to the constructor; ToSpecific gives that same
 * Stream back to this assembly's readers.
 */
using System.IO;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    /// <summary>
    /// A stream of bytes.
    /// </summary>
    public abstract class IxvitixStream
    {
        private readonly Stream mStream;

        protected IxvitixStream(Stream stream)
        {
            mStream = stream;
        }

        internal Stream ToSpecific()
        {
            return mStream;
        }
    }
}
