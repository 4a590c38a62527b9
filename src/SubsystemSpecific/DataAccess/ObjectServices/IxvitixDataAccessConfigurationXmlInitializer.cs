/*
 * Lets configuration be supplied as lists and dictionaries assigned to write-style properties.
 * Each setter walks its collection and passes every item to the matching base-class method:
 * AddComponent, AddClass, AddXml or AddProperty. The getters return null, so values cannot be read
 * back through these properties. Assigning null to any of them throws once the setter starts
 * enumerating.
 */
using System;
using System.Collections;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;



namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices
{
    /// <summary>
    /// XML based implementation of the DataAccessConfiguration.
    /// </summary>
    /// <remarks>
    /// This is used by IxvitixDataAccessProperties.Instance so that any of the DataAccessConfiguration's features
    /// may be configured through an XML configuration file.
    /// </remarks>        
    public class IxvitixDataAccessConfigurationXmlInitializer : IxvitixDataAccessConfiguration
    {
        public IxvitixDataAccessConfigurationXmlInitializer()
        {
        }

        public IList AsComponents {
            get {
                return null;
            }

            set {
                foreach (IxvitixComponentInfo component in value) {
                    AddComponent(component);
                }
            }
        }

        public IList AsComponentStrings {
            get {
                return null;
            }
            set {
                foreach (string componentString in value) {
                    AddComponent(new IxvitixComponentInfo(componentString));
                }
            }
        }

        public IList AsClasses {
            get {
                return null;
            }

            set {
                foreach (string classString in value) {
                    // Each entry must contain a comma, and both parts are trimmed. The text after
                    // the first comma becomes the first argument to IxvitixClass.GetType and the
                    // text before it the second, so "A.B, Lib" yields GetType("Lib", "A.B"). A
                    // string with no comma throws IndexOutOfRangeException, and text after a
                    // second comma is ignored.
                    string[] pieces = classString.Split(new char[] { ',' });
                    AddClass(IxvitixClass.GetType(pieces[1].Trim(), pieces[0].Trim()));
                }
            }
        }

        public IList AsXmls {
            get {
                return null;
            }

            set {
                foreach (string xml in value) {
                    AddXml(xml);
                }
            }
        }

        public IDictionary AsProperties {
            get {
                return null;
            }

            set {
                IDictionaryEnumerator properties = value.GetEnumerator();

                while (properties.MoveNext()) {
                    DictionaryEntry entry = (DictionaryEntry)properties.Current;
                    // Keys and values must both be strings; any other type throws
                    // InvalidCastException.
                    AddProperty((string)entry.Key, (string)entry.Value);
                }
            }
        }
    }
}
