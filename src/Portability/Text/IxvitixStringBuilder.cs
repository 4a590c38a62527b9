using System.Text;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
    /// <summary>
    /// A growing text buffer.
    /// </summary>
    public sealed class IxvitixStringBuilder
    {
        private readonly StringBuilder mBuilder = new StringBuilder();

        private IxvitixStringBuilder()
        {
        }

        public static IxvitixStringBuilder CreateInstance()
        {
            return new IxvitixStringBuilder();
        }

        /// <summary>
        /// The platform buffer, for the writers that fill it.
        /// </summary>
        internal StringBuilder ToSpecific()
        {
            return mBuilder;
        }

        public override string ToString()
        {
            return mBuilder.ToString();
        }
    }
}
