using System;
using System.Collections.Generic;
using System.IO;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Primary.Serialization;
using Intuit.Jalrato.Foundations.Primary.Xml;

namespace Intuit.Jalrato.Foundations.Primary.Config
{
    /// <summary>
    /// Hands out the named configurations. The configuration called name is read once, with the
    /// XML binder, from the file name.xml in the application's base folder.
    /// </summary>
    public sealed class IxvitixConfigurationManager
    {
        private static readonly IxvitixConfigurationManager sInstance = new IxvitixConfigurationManager();

        private readonly Dictionary<string, IIxvitixConfiguration> mConfigurations = new Dictionary<string, IIxvitixConfiguration>();

        private IxvitixConfigurationManager()
        {
        }

        public static IxvitixConfigurationManager Instance
        {
            get { return sInstance; }
        }

        public IIxvitixConfiguration GetConfiguration(string name)
        {
            IxvitixParamValidator.CheckIsNotNullOrBlankString(name, "name");
            lock (mConfigurations)
            {
                IIxvitixConfiguration configuration;
                if (!mConfigurations.TryGetValue(name, out configuration))
                {
                    configuration = (IIxvitixConfiguration)Read(name + ".xml", null);
                    mConfigurations[name] = configuration;
                }
                return configuration;
            }
        }

        /// <summary>
        /// Reads the object of the file in the application's base folder with the XML binder: of the
        /// given type or, when that is null, of the class that the root element names.
        /// </summary>
        internal static object Read(string fileName, Type type)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            IxvitixReader reader = IxvitixReader.CreateInstance(new IxvitixMemoryStream(File.ReadAllBytes(path)));
            IxvitixXmlReader xmlReader = IxvitixXmlReader.CreateInstance(new IxvitixXmlReaderSettings(), reader);
            return IxvitixXmlBinder.CreateInstance().Deserialize(xmlReader, type, IxvitixXmlDefaultNamespaceResolver.CreateInstance());
        }
    }
}
