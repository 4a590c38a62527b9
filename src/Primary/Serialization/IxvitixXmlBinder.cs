/*
 * Turns an object graph into XML through reflection and rebuilds it from that XML. Writing walks
 * the public read-write properties: WriteObject opens an element for an object, WriteContent
 * chooses by the property's declared type between text, Entry elements, one element per list item
 * and a nested object, and WriteLoose writes a dictionary key or value. Reading mirrors each step
 * with ReadObject, ReadContent, ReadEntry and ReadLoose. IsSimple, ToText and FromText decide
 * which values are plain text and how they are formatted and parsed.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Primary.Xml;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util;

namespace Intuit.Jalrato.Foundations.Primary.Serialization
{
    /// <summary>
    /// Binds objects to XML and back. An object is an element named after its class, in the XML
    /// namespace that the resolver gives its CLR namespace. Each public property with a public getter
    /// and setter whose value is not null is a child element named after the property, in the same
    /// namespace: a string, number, bool or enum as invariant text, a DateTime in ISO 8601 form with
    /// its kind, an IxvitixDecimal, IxvitixMoney, IxvitixCalendar or IxvitixUniqueId as its text, read
    /// back through IxvitixDynamicEntityDataConversionUtilities, an IList as one element per item,
    /// an IDictionary as Entry elements with a Key and a Value (a string as text, anything else as its
    /// element), any other object as its element. A string or number standing alone (a list item,
    /// an object held in a property of type object) is an element of its own, e.g. String in the
    /// namespace of System. Reading creates objects through their parameterless constructors, public
    /// or not, and sets the properties through their setters; an IList gets an ArrayList and an
    /// IDictionary a Hashtable.
    /// </summary>
    public sealed class IxvitixXmlBinder
    {
        private const string EntryName = "Entry";
        private const string KeyName = "Key";
        private const string ValueName = "Value";
        /// <summary>
        /// The o pattern writes seven fractional digits, then Z for UTC, an offset for local time
        /// or nothing for an unspecified kind, so ParseExact with RoundtripKind restores both the
        /// value and its Kind.
        /// </summary>
        private const string DateTimeFormat = "o";

        private IxvitixXmlBinder()
        {
        }

        public static IxvitixXmlBinder CreateInstance()
        {
            return new IxvitixXmlBinder();
        }

        #region Writing

        /// <summary>
        /// Writes the object as the root element, named elementName or, when that is null, after
        /// its class; with omitDeclaration the XML declaration is left out.
        /// </summary>
        public void Serialize(IxvitixXmlWriter writer, object value, string elementName, IxvitixXmlDefaultNamespaceResolver resolver, bool omitDeclaration)
        {
            IxvitixParamValidator.CheckIsNotNull(writer, "writer");
            IxvitixParamValidator.CheckIsNotNull(value, "value");
            IxvitixParamValidator.CheckIsNotNull(resolver, "resolver");

            // IxvitixXmlWriter makes the platform writer on its first ToSpecific call, so
            // omitDeclaration only shapes that writer on the first Serialize; later calls reuse
            // it.
            XmlWriter xml = writer.ToSpecific(omitDeclaration);
            if (!omitDeclaration)
            {
                xml.WriteStartDocument();
            }
            WriteObject(xml, value, elementName, resolver);
            if (!omitDeclaration)
            {
                xml.WriteEndDocument();
            }
            // The writer is flushed but not closed, so the text reaches the string builder now
            // while the same writer stays usable.
            xml.Flush();
        }

        private static void WriteObject(XmlWriter xml, object value, string elementName, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            // Name and namespace come from the runtime class, not the declared type, so a subclass
            // held in a base-class property is written, and later resolved, as the subclass.
            Type type = value.GetType();
            string ns = resolver.GetXmlNamespace(type);
            xml.WriteStartElement(elementName ?? type.Name, ns);
            if (IsSimple(type))
            {
                xml.WriteString(ToText(value));
            }
            else
            {
                foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // IsBound is checked before GetValue, so getter-only and indexed properties
                    // are never read; a null value writes nothing, and on reading that property
                    // keeps what the constructor gave it.
                    object propertyValue = IsBound(property) ? property.GetValue(value, null) : null;
                    if (propertyValue != null)
                    {
                        xml.WriteStartElement(property.Name, ns);
                        // The declared type decides the form: an int property writes bare text,
                        // while the same int in a property of type object writes a nested Int32
                        // element.
                        WriteContent(xml, property.PropertyType, propertyValue, ns, resolver);
                        xml.WriteEndElement();
                    }
                }
            }
            xml.WriteEndElement();
        }

        private static void WriteContent(XmlWriter xml, Type declaredType, object value, string ns, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            if (IsSimple(declaredType))
            {
                xml.WriteString(ToText(value));
            }
            else if (typeof(IDictionary).IsAssignableFrom(declaredType))
            {
                // Each entry gets a Key and, unless its value is null, a Value; ReadEntry starts
                // the value at null, so a missing Value reads back as null.
                foreach (DictionaryEntry entry in (IDictionary)value)
                {
                    xml.WriteStartElement(EntryName, ns);
                    WriteLoose(xml, KeyName, entry.Key, ns, resolver);
                    if (entry.Value != null)
                    {
                        WriteLoose(xml, ValueName, entry.Value, ns, resolver);
                    }
                    xml.WriteEndElement();
                }
            }
            else if (typeof(IList).IsAssignableFrom(declaredType))
            {
                // Null items are dropped, so a list of a, null, b reads back with two items; each
                // item names its own class, so items of different classes can share a list.
                foreach (object item in (IList)value)
                {
                    if (item != null)
                    {
                        WriteObject(xml, item, null, resolver);
                    }
                }
            }
            else
            {
                WriteObject(xml, value, null, resolver);
            }
        }

        private static void WriteLoose(XmlWriter xml, string elementName, object value, string ns, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            xml.WriteStartElement(elementName, ns);
            // A string is the bare text of the element, e.g. the key abc is the Key's text, while
            // the int key 5 becomes a Key holding an Int32 element; ReadLoose tells them apart by
            // whether a child element follows.
            if (value is string)
            {
                xml.WriteString((string)value);
            }
            else
            {
                WriteObject(xml, value, null, resolver);
            }
            xml.WriteEndElement();
        }

        #endregion

        #region Reading

        /// <summary>
        /// Reads the object of the root element: of the given type or, when that is null, of the
        /// class that the root element names.
        /// </summary>
        public object Deserialize(IxvitixXmlReader reader, Type type, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            IxvitixParamValidator.CheckIsNotNull(reader, "reader");
            IxvitixParamValidator.CheckIsNotNull(resolver, "resolver");

            XmlReader xml = reader.ToSpecific();
            if (xml.MoveToContent() != XmlNodeType.Element)
            {
                throw new XmlException("The XML holds no element.");
            }
            return ReadObject(xml, type, resolver);
        }

        private static object ReadObject(XmlReader xml, Type type, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            if (type == null)
            {
                // With no type given, the namespace and local name pick the class, e.g. String in
                // urn:System resolves to System.String.
                type = resolver.ResolveType(xml.NamespaceURI, xml.LocalName);
            }
            if (IsSimple(type))
            {
                // ReadElementContentAsString also moves past the end tag, leaving the reader on
                // the next sibling as the callers' loops expect.
                return FromText(type, xml.ReadElementContentAsString());
            }

            // The true argument allows a non-public parameterless constructor; a class without one
            // fails here.
            object value = Activator.CreateInstance(type, true);
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return value;
            }
            xml.ReadStartElement();
            // The loop ends at the parent's end tag, where MoveToContent returns EndElement; every
            // child read leaves the reader past its own end tag.
            while (xml.MoveToContent() == XmlNodeType.Element)
            {
                // Properties are matched by local name, case-sensitively; the child's namespace is
                // not checked.
                PropertyInfo property = type.GetProperty(xml.LocalName, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !IsBound(property))
                {
                    throw new XmlException("Class '" + type.FullName + "' has no public property '" + xml.LocalName + "' with a getter and a setter.");
                }
                property.SetValue(value, ReadContent(xml, property.PropertyType, resolver), null);
            }
            xml.ReadEndElement();
            return value;
        }

        private static object ReadContent(XmlReader xml, Type declaredType, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            if (IsSimple(declaredType))
            {
                return FromText(declaredType, xml.ReadElementContentAsString());
            }

            bool isDictionary = typeof(IDictionary).IsAssignableFrom(declaredType);
            bool isList = !isDictionary && typeof(IList).IsAssignableFrom(declaredType);
            // The declared collection type is not created: a dictionary always reads into a
            // Hashtable and a list into an ArrayList, which SetValue then assigns to the property.
            object result = isDictionary ? (object)new Hashtable() : (isList ? new ArrayList() : null);
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return result;
            }
            xml.ReadStartElement();
            while (xml.MoveToContent() == XmlNodeType.Element)
            {
                if (isDictionary)
                {
                    ReadEntry(xml, (IDictionary)result, resolver);
                }
                else if (isList)
                {
                    ((IList)result).Add(ReadObject(xml, null, resolver));
                }
                else
                {
                    // For any other object the child element names its class, so the runtime type
                    // may differ from the declared one.
                    result = ReadObject(xml, null, resolver);
                }
            }
            xml.ReadEndElement();
            return result;
        }

        private static void ReadEntry(XmlReader xml, IDictionary dictionary, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            if (xml.LocalName != EntryName || xml.IsEmptyElement)
            {
                throw new XmlException("Expected an Entry with a Key, found '" + xml.LocalName + "'.");
            }
            object key = null;
            object value = null;
            xml.ReadStartElement();
            while (xml.MoveToContent() == XmlNodeType.Element)
            {
                // Key and Value may come in either order; a repeated one overwrites the earlier.
                if (xml.LocalName == KeyName)
                {
                    key = ReadLoose(xml, resolver);
                }
                else if (xml.LocalName == ValueName)
                {
                    value = ReadLoose(xml, resolver);
                }
                else
                {
                    throw new XmlException("An Entry holds only a Key and a Value, found '" + xml.LocalName + "'.");
                }
            }
            xml.ReadEndElement();
            if (key == null)
            {
                throw new XmlException("An Entry has no Key.");
            }
            // The indexer replaces an existing key, so a duplicate key in the XML keeps the later
            // entry's value.
            dictionary[key] = value;
        }

        private static object ReadLoose(XmlReader xml, IxvitixXmlDefaultNamespaceResolver resolver)
        {
            // An empty Key or Value element reads as the empty string, never null.
            if (xml.IsEmptyElement)
            {
                xml.Read();
                return String.Empty;
            }
            xml.ReadStartElement();
            object value;
            if (xml.MoveToContent() == XmlNodeType.Element)
            {
                value = ReadObject(xml, null, resolver);
            }
            else
            {
                value = xml.ReadContentAsString();
            }
            // MoveToContent lands on the end tag, also after a nested object, so ReadEndElement
            // can close the Key or Value.
            xml.MoveToContent();
            xml.ReadEndElement();
            return value;
        }

        #endregion

        #region Values

        private static bool IsBound(PropertyInfo property)
        {
            // GetGetMethod and GetSetMethod without arguments return only public accessors, so a
            // property with a private setter is skipped in both directions.
            return property.GetGetMethod() != null && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0;
        }

        private static bool IsSimple(Type type)
        {
            return type == typeof(string) || type.IsPrimitive || type == typeof(decimal) || type.IsEnum || type == typeof(DateTime) || IsPortable(type);
        }

        private static bool IsPortable(Type type)
        {
            return typeof(IxvitixDecimal).IsAssignableFrom(type) || type == typeof(IxvitixMoney) || type == typeof(IxvitixCalendar) || type == typeof(IxvitixUniqueId);
        }

        private static string ToText(object value)
        {
            if (value is bool)
            {
                // Lowercase matches the XML boolean form; Convert.ToString would give True, and
                // Convert.ChangeType reads either back.
                return (bool)value ? "true" : "false";
            }
            if (value is double || value is float)
            {
                // The R format gives digits that parse back to the same double or float, where a
                // shorter format could round.
                return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(DateTimeFormat, CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(Type type, string text)
        {
            if (type.IsEnum)
            {
                // Enum.Parse is case-sensitive and also accepts a comma-separated flags list or a
                // number.
                return Enum.Parse(type, text);
            }
            if (type == typeof(DateTime))
            {
                return DateTime.ParseExact(text, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            }
            if (IsPortable(type))
            {
                return IxvitixDynamicEntityDataConversionUtilities.ConvertValueFromString(type, text);
            }
            // Everything else goes through Convert.ChangeType with the invariant culture; an empty
            // string for a number throws a FormatException.
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
