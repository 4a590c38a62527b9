/*
 * Runs NHibernate end to end against a SQL Anywhere database file in a fresh temporary folder,
 * using the inline mapping of the nested entity. The test first exports the schema, both capturing
 * the DDL text and running it, and checks the column types the dialect produced. It then saves one
 * entity in a committed transaction and reloads it in a second session to compare every mapped
 * value. The folder is removed afterwards whether or not an assertion fails.
 */
using System;
using System.IO;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Dialect;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.SqlAnywhere
{
    /// <summary>
    /// NHibernate on SQL Anywhere through the dialect and the driver it names (the stand-in in stubs/ serves them).
    /// </summary>
    public class IxvitixSqlAnywhereTests
    {
        /// <summary>
        /// Members are virtual so NHibernate can proxy the class; the mapping's assigned generator
        /// means Id must be set before saving.
        /// </summary>
        public class Item
        {
            public virtual long Id { get; set; }
            public virtual string Name { get; set; }
            public virtual decimal Amount { get; set; }
            public virtual char Code { get; set; }
            public virtual bool Active { get; set; }
            public virtual DateTime Created { get; set; }
        }

        // Given inline so that the MariaDB configuration, which maps the test assembly's *.hbm.xml, never sees it.
        private const string Mapping =
            "<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2'>" +
            "<class name='Intuit.Jalrato.Foundations.Tests.SqlAnywhere.IxvitixSqlAnywhereTests+Item, Intuit.Jalrato.Foundations.DataAccess.Tests' table='asa_item'>" +
            "<id name='Id' column='id'><generator class='assigned'/></id>" +
            "<property name='Name' column='name' length='60'/>" +
            "<property name='Amount' column='amount'/>" +
            "<property name='Code' column='code'/>" +
            "<property name='Active' column='active'/>" +
            "<property name='Created' column='created'/>" +
            "</class></hibernate-mapping>";

        [Fact]
        public void SchemaAndEntityGoThroughDialectAndDriver()
        {
            // A new GUID per run ("N" gives 32 hex digits, no hyphens) keeps runs from sharing a
            // database file.
            string folder = Path.Combine(Path.GetTempPath(), "asa-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // No driver property is set, so the driver the factory ends up using is whatever
                // the configuration derives, and the assertion below checks it.
                Configuration configuration = new Configuration()
                    .SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(IxvitixSybaseAnywhereDialect).AssemblyQualifiedName)
                    .SetProperty(NHibernate.Cfg.Environment.ConnectionString, "Data Source=" + Path.Combine(folder, "asa.db"))
                    .AddXml(Mapping);
                StringWriter script = new StringWriter();
                // Passing true executes the DDL as well as sending each statement to the writer,
                // so the table exists before the save.
                new SchemaExport(configuration).Create(line => script.WriteLine(line), true);
                // The mapping gives a length only for name, so every other type string comes from
                // the dialect; the checks are substring matches, so column order does not matter.
                foreach (string column in new[] { "id BIGINT", "name VARCHAR(60)", "amount NUMERIC(19,5)", "code CHAR(1)", "active BIT", "created DATETIME" })
                {
                    Assert.Contains(column, script.ToString());
                }

                // Created has no sub-second part, so the round-trip comparison does not depend on
                // fractional-second storage.
                Item item = new Item { Id = 7, Name = "Anywhere", Amount = 12.34m, Code = 'Q', Active = true, Created = new DateTime(2020, 5, 6, 7, 8, 9) };
                using (ISessionFactory factory = configuration.BuildSessionFactory())
                {
                    // Only the simple type name is compared, so the driver's namespace is not
                    // checked.
                    Assert.Equal("IxvitixSqlAnywhereClientDriver", ((NHibernate.Engine.ISessionFactoryImplementor)factory).ConnectionProvider.Driver.GetType().Name);
                    using (ISession session = factory.OpenSession())
                    using (ITransaction transaction = session.BeginTransaction())
                    {
                        // Commit flushes the insert; with an assigned id, Save alone need not
                        // reach the database.
                        session.Save(item);
                        transaction.Commit();
                    }
                    // A second session has an empty cache, so Get must read the row, which NotSame
                    // confirms.
                    using (ISession session = factory.OpenSession())
                    {
                        Item loaded = session.Get<Item>(7L);
                        Assert.NotSame(item, loaded);
                        // Elements compare with Equals, so a decimal read back as 12.34000 still
                        // equals 12.34m.
                        Assert.Equal(new object[] { item.Name, item.Amount, item.Code, item.Active, item.Created },
                            new object[] { loaded.Name, loaded.Amount, loaded.Code, loaded.Active, loaded.Created });
                    }
                }
            }
            finally
            {
                // The using blocks have already closed the sessions and factory, so only the
                // folder and its database file remain to delete.
                Directory.Delete(folder, true);
            }
        }
    }
}
