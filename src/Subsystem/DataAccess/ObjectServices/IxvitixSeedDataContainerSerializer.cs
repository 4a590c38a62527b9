#region Using

using Intuit.Jalrato.Foundations.Primary.Xml;
using Intuit.Jalrato.Foundations.Primary.Serialization;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Text;



#endregion

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices
{
    /// <summary>
    /// Serializer for the IxvitixSeedData feature.
    /// </summary>
    public class IxvitixSeedDataContainerSerializer
    {

        /// <summary>
        /// Serializes a IxvitixSeedDataContainer into its respective XML string representation.
        /// </summary>
        /// <param name="container">The container to be serialized.</param>
        /// <returns>The XML string representing the IxvitixSeedDataContainer.</returns>
        public static string Serialize(IxvitixSeedDataContainer container)
        {
            IxvitixXmlBinder binder = IxvitixXmlBinder.CreateInstance();

            IxvitixStringBuilder builder = IxvitixStringBuilder.CreateInstance();
            IxvitixXmlWriter writer = IxvitixXmlWriter.CreateInstance(builder);
            writer.Settings.Indented = true;

            // passing 'true' for 'omitDeclaration' to avoid duplicating of Xml declaration
            // which would always be printed by the binder
            binder.Serialize(writer, container, null, IxvitixXmlDefaultNamespaceResolver.CreateInstance(), true);

            return builder.ToString();
        }

        /// <summary>
        /// Deserializes the supplied XML string into a IxvitixSeedDataContainer.
        /// </summary>
        /// <param name="xml">The XML string to be deserialized.</param>
        /// <returns>The deserialized IxvitixSeedDataContainer.</returns>
        public static IxvitixSeedDataContainer Deserialize(string xml)
        {

            return Deserialize(new IxvitixMemoryStream(IxvitixStringUtil.GetBytes(xml, IxvitixEncoding.Utf8)));
        }

        /// <summary>
        /// Deserializes the XML read from the supplied stream into a IxvitixSeedDataContainer.
        /// </summary>
        /// <param name="xmlStream">The IxvitixStream from which to read the XML representation of a IxvitixSeedDataContainer.</param>
        /// <returns>The deserialized IxvitixSeedDataContainer.</returns>
        public static IxvitixSeedDataContainer Deserialize(IxvitixStream xmlStream)
        {
            IxvitixReader reader = IxvitixReader.CreateInstance(xmlStream);
            IxvitixXmlReader xmlReader = IxvitixXmlReader.CreateInstance(new IxvitixXmlReaderSettings(), reader);
            IxvitixXmlBinder binder = IxvitixXmlBinder.CreateInstance();
            return (IxvitixSeedDataContainer)binder.Deserialize(xmlReader, null, IxvitixXmlDefaultNamespaceResolver.CreateInstance());
        }

    }

}
