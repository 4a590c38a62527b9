/*
 * Checks the data-access settings read from DataAccessProperties.xml through the shared
 * IxvitixDataAccessProperties.Instance. It also checks an XML initializer that the Read helper
 * deserializes from a string, and IxvitixVpdHelperImpl, which follows the current dialect. The
 * last test changes the dialect on the shared instance and restores it in finally, so other tests
 * that read Instance still see the MySQL settings.
 */
using System;
using System.Reflection;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Primary.Serialization;
using Intuit.Jalrato.Foundations.Primary.Xml;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Db;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Plain
{
    /// <summary>
    /// Data access configured from DataAccessProperties.xml, and the VPD helper on it.
    /// </summary>
    public sealed class SettingsTests
    {
        [Fact]
        public void Instance_ReadsTheSettingsFile()
        {
            // Instance is cached: two reads return the same object.
            IxvitixDataAccessProperties properties = IxvitixDataAccessProperties.Instance;
            Assert.Same(properties, IxvitixDataAccessProperties.Instance);
            Assert.Equal("NHibernate.Dialect.MySQL5Dialect", properties.Dialect);
            Assert.Equal("NHibernate.Driver.MySqlDataDriver", properties.ConnectionDriver);
            Assert.Equal("NHibernate.Connection.DriverConnectionProvider", properties.ConnectionProvider);
            // DatabaseType follows the dialect setting, here the MySQL5 dialect parsed to MySql.
            Assert.Same(IxvitixDatabaseType.MySql, properties.DatabaseType);
            IxvitixDataAccessConfiguration configuration = Assert.IsType<IxvitixDataAccessConfigurationXmlInitializer>(properties.Configuration);
            // Components prints as a bracketed list of the two configured assemblies.
            Assert.Equal("[Intuit.Jalrato.Foundations.DataAccess.dll, Intuit.Jalrato.Foundations.DataAccess.Tests.dll]", configuration.Components.ToString());
            // The hbm2ddl.auto value "create" has NHibernate create the schema when the session
            // factory is built.
            Assert.Equal("create", configuration.Properties.GetItem("hbm2ddl.auto"));
        }

        [Fact]
        public void XmlInitializer_TakesComponentsClassesAndXmls_AndRefusesAnUnknownClass()
        {
            // Each As element is one section: component infos, class names turned into types, and
            // mapping XML carried as escaped text.
            IxvitixDataAccessConfiguration configuration = Read(
                "<AsComponents><IxvitixComponentInfo xmlns=\"urn:Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices\"><Pathname>Orders.dll</Pathname></IxvitixComponentInfo></AsComponents>"
                + "<AsClasses><s:String>" + typeof(IxvitixEntity).FullName + ", Intuit.Jalrato.Foundations.DataAccess</s:String></AsClasses>"
                + "<AsXmls><s:String>&lt;hibernate-mapping /&gt;</s:String></AsXmls>").Configuration;
            Assert.Equal("[Orders.dll]", configuration.Components.ToString());
            // The class name has been resolved to the Type itself, not kept as a string.
            Assert.Same(typeof(IxvitixEntity), configuration.Classes.Iterator.Next());
            Assert.Equal("<hibernate-mapping />", configuration.Xmls.Iterator.Next());

            // An unknown class name fails during deserialization, and the TypeLoadException
            // arrives wrapped in TargetInvocationException because the binder reaches the setter
            // through reflection.
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Read("<AsClasses><s:String>NoSuchEntity, Intuit.Jalrato.Foundations.DataAccess</s:String></AsClasses>"));
            Assert.IsType<TypeLoadException>(e.InnerException);
        }

        /// <summary>
        /// Wraps the initializer content in the properties and configuration elements with the
        /// namespaces the binder needs, and binds the s prefix for the s:String items, then
        /// deserializes from a UTF-8 memory stream.
        /// </summary>
        private static IxvitixDataAccessProperties Read(string initializerContent)
        {
            string xml = "<IxvitixDataAccessProperties xmlns=\"urn:Intuit.Jalrato.Foundations.Subsystem.DataAccess.ObjectServices\" xmlns:s=\"urn:System\">"
                + "<Configuration><IxvitixDataAccessConfigurationXmlInitializer xmlns=\"urn:Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices\">"
                + initializerContent + "</IxvitixDataAccessConfigurationXmlInitializer></Configuration></IxvitixDataAccessProperties>";
            IxvitixReader reader = IxvitixReader.CreateInstance(new IxvitixMemoryStream(IxvitixStringUtil.GetBytes(xml, IxvitixEncoding.Utf8)));
            return (IxvitixDataAccessProperties)IxvitixXmlBinder.CreateInstance().Deserialize(IxvitixXmlReader.CreateInstance(new IxvitixXmlReaderSettings(), reader),
                typeof(IxvitixDataAccessProperties), IxvitixXmlDefaultNamespaceResolver.CreateInstance());
        }

        [Fact]
        public void VpdHelper_OnTheMySqlSettings_IsNeitherOracleNorVpd()
        {
            // On the MySQL settings the helper reports neither Oracle nor VPD.
            IIxvitixVpdHelper helper = IxvitixVpdHelperImpl.Instance;
            Assert.False(helper.IsOracle());
            Assert.False(helper.IsVpdEnabled());
        }

        [Fact]
        public void VpdHelper_FollowsTheDialect_AndRefusesAnUnknownOne()
        {
            IxvitixDataAccessProperties properties = IxvitixDataAccessProperties.Instance;
            // The dialect is kept here because it is about to be changed on the shared Instance,
            // which other tests read.
            string dialect = properties.Dialect;
            try
            {
                properties.Dialect = "NHibernate.Dialect.Oracle10gDialect";
                // Instance reads the dialect every time it is used: after the switch it reports
                // Oracle, and an unknown dialect makes the next read throw.
                IIxvitixVpdHelper helper = IxvitixVpdHelperImpl.Instance;
                Assert.True(helper.IsOracle());
                // An Oracle dialect alone does not turn VPD on.
                Assert.False(helper.IsVpdEnabled());
                properties.Dialect = "NHibernate.Dialect.MsSql2008Dialect";
                Assert.Throws<IxvitixUnsupportedDatabaseException>(() => IxvitixVpdHelperImpl.Instance);
            }
            finally
            {
                // Puts the MySQL dialect back even if an assertion failed.
                properties.Dialect = dialect;
            }
        }
    }
}
