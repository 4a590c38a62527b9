/*
 * Checks how IxvitixDatabaseType maps a dialect class name to one of its shared instances. It also
 * checks how the strict and the optional parser differ on a name they do not know, and on null.
 */
using System;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Db;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Dialect;
using Xunit;

namespace Intuit.Jalrato.Foundations.Tests.Plain
{
    /// <summary>
    /// The database type from a dialect name.
    /// </summary>
    public sealed class DatabaseTypeTests
    {
        [Fact]
        public void ParseTypeFromString_TellsTheTypeOfEachSupportedDialect()
        {
            // Assert.Same shows the parser returns the shared instances, so database types can be
            // compared by reference.
            Assert.Same(IxvitixDatabaseType.Oracle, IxvitixDatabaseType.ParseTypeFromString("NHibernate.Dialect.Oracle10gDialect"));
            // Leading and trailing spaces around the dialect name are tolerated.
            Assert.Same(IxvitixDatabaseType.MySql, IxvitixDatabaseType.ParseTypeFromString(" NHibernate.Dialect.MySQLDialect "));
            // The full name of the Sybase Anywhere dialect class in this code maps to SqlAnywhere.
            Assert.Same(IxvitixDatabaseType.SqlAnywhere, IxvitixDatabaseType.ParseOptionalTypeFromString(typeof(IxvitixSybaseAnywhereDialect).FullName));
            Assert.Equal("SqlAnywhere", IxvitixDatabaseType.SqlAnywhere.DatabaseTypeName);
        }

        [Fact]
        public void ParseTypeFromString_RefusesAnUnknownOrMissingDialect()
        {
            const string unknown = "NHibernate.Dialect.MsSql2008Dialect";
            // For an unknown dialect the optional parser gives null, while the strict parser
            // throws with the dialect name in its message; both throw ArgumentNullException on
            // null.
            Assert.Null(IxvitixDatabaseType.ParseOptionalTypeFromString(unknown));
            IxvitixUnsupportedDatabaseException e = Assert.Throws<IxvitixUnsupportedDatabaseException>(() => IxvitixDatabaseType.ParseTypeFromString(unknown));
            Assert.Contains(unknown, e.Message);
            Assert.Throws<ArgumentNullException>(() => IxvitixDatabaseType.ParseTypeFromString(null));
            Assert.Throws<ArgumentNullException>(() => IxvitixDatabaseType.ParseOptionalTypeFromString(null));
        }
    }
}
