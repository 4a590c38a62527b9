using System.Xml;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// How an IxvitixXmlReader reads: comments, processing instructions and white space between
    /// elements are skipped.
    /// </summary>
    public sealed class IxvitixXmlReaderSettings
    {
        public IxvitixXmlReaderSettings()
        {
        }

        internal XmlReaderSettings ToSpecific()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;
            return settings;
        }
    }
}
