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
                    configuration = Read(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".xml"));
                    mConfigurations[name] = configuration;
                }
                return configuration;
            }
        }

        private static IIxvitixConfiguration Read(string path)
        {
            IxvitixReader reader = IxvitixReader.CreateInstance(new IxvitixMemoryStream(File.ReadAllBytes(path)));
            IxvitixXmlReader xmlReader = IxvitixXmlReader.CreateInstance(new IxvitixXmlReaderSettings(), reader);
            return (IIxvitixConfiguration)IxvitixXmlBinder.CreateInstance().Deserialize(xmlReader, null, IxvitixXmlDefaultNamespaceResolver.CreateInstance());
        }
    }
}
