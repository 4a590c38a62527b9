/*
 * Round-trips an IxvitixSeedDataContainer through IxvitixSeedDataContainerSerializer and checks
 * each kind of property value that comes back. The values include null, a nested seed data
 * reference, and this code's money, decimal, calendar and id types. The second test passes XML
 * with an unknown root element, XML with an unknown child element, and text that is not XML, and
 * expects an XmlException each time.
 */
using System;
using System.Xml;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Plain
{
    /// <summary>
    /// Seed data written as XML and read back.
    /// </summary>
    public sealed class SeedDataSerializerTests
    {
        /// <summary>
        /// The namespace is added to the hand-written XML so that only the element names differ
        /// from what the serializer accepts.
        /// </summary>
        private const string Ns = " xmlns=\"urn:Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices\"";

        [Fact]
        public void SerializeThenDeserialize_GivesBackTheSeedData()
        {
            IxvitixSeedData region = new IxvitixSeedData();
            region.EntityName = "Region";
            IxvitixSeedData customer = new IxvitixSeedData();
            customer.EntityName = "Customer";
            // The name contains &, < and >, so the round trip also checks XML escaping.
            customer.PropertyValues["Name"] = "Ada & Co <Ltd>";
            customer.PropertyValues["Visits"] = 7;
            customer.PropertyValues["Rate"] = 0.25m;
            customer.PropertyValues["Active"] = true;
            // A null entry has to come back as a key that is present with a null value, not as a
            // missing key.
            customer.PropertyValues["Note"] = null;
            // Region is also added to the container on its own, so it is both a top-level entry
            // and a value held by customer.
            customer.PropertyValues["Region"] = region;
            // The UTC kind is checked separately after the round trip, because DateTime equality
            // compares ticks only and would ignore a changed Kind.
            customer.PropertyValues["Visited"] = new DateTime(2019, 4, 1, 8, 30, 0, DateTimeKind.Utc);
            customer.PropertyValues["Credit"] = new IxvitixMoney(new IxvitixDecimalImpl(2500.50m));
            customer.PropertyValues["Discount"] = new IxvitixDecimalImpl(0.125m);
            customer.PropertyValues["Since"] = IxvitixCalendar.CreateInstance(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc));
            customer.PropertyValues["Id"] = IxvitixUniqueId.CreateInstance("00112233445566778899aabbccddeeff");
            IxvitixSeedDataContainer container = new IxvitixSeedDataContainer();
            container.SeedData.Add(customer);
            container.SeedData.Add(region);

            string xml = IxvitixSeedDataContainerSerializer.Serialize(container);
            // The root element is named after the container class.
            Assert.StartsWith("<IxvitixSeedDataContainer", xml);

            IxvitixSeedDataContainer back = IxvitixSeedDataContainerSerializer.Deserialize(xml);
            Assert.Equal(2, back.SeedData.Count);
            // The container keeps its order: customer first, region second.
            IxvitixSeedData backCustomer = (IxvitixSeedData)back.SeedData[0];
            Assert.Equal("Customer", backCustomer.EntityName);
            Assert.Equal("Ada & Co <Ltd>", backCustomer.PropertyValues["Name"]);
            // Plain values have to come back with their own CLR types, because a boxed int,
            // decimal or bool only equals a value of the same type.
            Assert.Equal(7, backCustomer.PropertyValues["Visits"]);
            Assert.Equal(0.25m, backCustomer.PropertyValues["Rate"]);
            Assert.Equal(true, backCustomer.PropertyValues["Active"]);
            Assert.True(backCustomer.PropertyValues.Contains("Note"));
            Assert.Null(backCustomer.PropertyValues["Note"]);
            Assert.Equal("Region", ((IxvitixSeedData)backCustomer.PropertyValues["Region"]).EntityName);
            Assert.Equal(DateTimeKind.Utc, ((DateTime)backCustomer.PropertyValues["Visited"]).Kind);
            foreach (string name in new string[] { "Visited", "Credit", "Discount", "Since", "Id" })
            {
                // These library types are compared with their own Equals.
                Assert.Equal(customer.PropertyValues[name], backCustomer.PropertyValues[name]);
            }
            // Region was given no properties, so its values are still empty after the round trip.
            Assert.Empty(((IxvitixSeedData)back.SeedData[1]).PropertyValues);
        }

        [Fact]
        public void Deserialize_RefusesXmlThatNamesNoKnownClassOrProperty()
        {
            // An unknown root, an unknown child of a known root, and plain text each throw
            // XmlException.
            Assert.Throws<XmlException>(() => IxvitixSeedDataContainerSerializer.Deserialize("<NoSuchContainer" + Ns + "/>"));
            Assert.Throws<XmlException>(() => IxvitixSeedDataContainerSerializer.Deserialize("<IxvitixSeedDataContainer" + Ns + "><Owner>x</Owner></IxvitixSeedDataContainer>"));
            Assert.Throws<XmlException>(() => IxvitixSeedDataContainerSerializer.Deserialize("seed data"));
        }
    }
}
