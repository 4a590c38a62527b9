/*
 * Wraps a platform XmlReader built over a text reader with the given settings; the binder reaches
 * it through ToSpecific.
 */
using System.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// Reads XML from a text reader.
    /// </summary>
    public sealed class IxvitixXmlReader
    {
        private readonly XmlReader mReader;

        private IxvitixXmlReader(XmlReader reader)
        {
            mReader = reader;
        }

        public static IxvitixXmlReader CreateInstance(IxvitixXmlReaderSettings settings, IxvitixReader reader)
        {
            IxvitixParamValidator.CheckIsNotNull(settings, "settings");
            IxvitixParamValidator.CheckIsNotNull(reader, "reader");
            // The settings skip comments, processing instructions and white space, so the binder
            // meets only elements, text and end tags.
            return new IxvitixXmlReader(XmlReader.Create(reader.ToSpecific(), settings.ToSpecific()));
        }

        internal XmlReader ToSpecific()
        {
            return mReader;
        }
    }
}
