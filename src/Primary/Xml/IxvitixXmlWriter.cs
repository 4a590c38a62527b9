using System.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// Writes XML into a string builder. The settings may be changed until the first write, when
    /// the writer of the platform is made with them.
    /// </summary>
    public sealed class IxvitixXmlWriter
    {
        private readonly IxvitixStringBuilder mBuilder;
        private readonly IxvitixXmlWriterSettings mSettings = new IxvitixXmlWriterSettings();
        private XmlWriter mWriter;

        private IxvitixXmlWriter(IxvitixStringBuilder builder)
        {
            mBuilder = builder;
        }

        public static IxvitixXmlWriter CreateInstance(IxvitixStringBuilder builder)
        {
            IxvitixParamValidator.CheckIsNotNull(builder, "builder");
            return new IxvitixXmlWriter(builder);
        }

        public IxvitixXmlWriterSettings Settings
        {
            get { return mSettings; }
        }

        /// <summary>
        /// The writer of the platform, made on the first call with the settings and with or without
        /// the XML declaration.
        /// </summary>
        internal XmlWriter ToSpecific(bool omitDeclaration)
        {
            if (mWriter == null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = mSettings.Indented;
                settings.OmitXmlDeclaration = omitDeclaration;
                mWriter = XmlWriter.Create(mBuilder.ToSpecific(), settings);
            }
            return mWriter;
        }
    }
}
