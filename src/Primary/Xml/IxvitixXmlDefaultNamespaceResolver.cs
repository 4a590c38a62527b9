using System;
using System.Collections.Generic;
using System.Reflection;

namespace Intuit.Jalrato.Foundations.Primary.Xml
{
    /// <summary>
    /// Maps a CLR namespace to the XML namespace "urn:" followed by the CLR namespace
    /// (System.String is the element String in "urn:System"), and finds the class that an
    /// element names by searching the assemblies loaded into the application domain.
    /// </summary>
    public sealed class IxvitixXmlDefaultNamespaceResolver
    {
        private const string Prefix = "urn:";

        private static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();

        private IxvitixXmlDefaultNamespaceResolver()
        {
        }

        public static IxvitixXmlDefaultNamespaceResolver CreateInstance()
        {
            return new IxvitixXmlDefaultNamespaceResolver();
        }

        /// <summary>
        /// The XML namespace of the class's CLR namespace.
        /// </summary>
        public string GetXmlNamespace(Type type)
        {
            return Prefix + type.Namespace;
        }

        /// <summary>
        /// The class that the element with the local name in the XML namespace stands for.
        /// An XmlException when the namespace is not one of this resolver or no loaded assembly
        /// holds the class.
        /// </summary>
        public Type ResolveType(string xmlNamespace, string localName)
        {
            if (xmlNamespace == null || !xmlNamespace.StartsWith(Prefix, StringComparison.Ordinal))
            {
                throw new System.Xml.XmlException("Element '" + localName + "' is in namespace '" + xmlNamespace + "', which names no CLR namespace.");
            }
            string fullName = xmlNamespace.Substring(Prefix.Length) + "." + localName;
            lock (sTypes)
            {
                Type type;
                if (!sTypes.TryGetValue(fullName, out type))
                {
                    foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    {
                        type = assembly.GetType(fullName, false);
                        if (type != null)
                        {
                            break;
                        }
                    }
                    if (type == null)
                    {
                        throw new System.Xml.XmlException("No loaded assembly holds the class '" + fullName + "'.");
                    }
                    sTypes[fullName] = type;
                }
                return type;
            }
        }
    }
}
