/*
 * Extends NHibernate's SQL Anywhere 9 dialect with its own table of column types and defaults for
 * the driver class and prepare_sql. Each DbType gets a default type name, and string, binary and
 * decimal types also get entries capped by length. NHibernate uses the entry with the smallest
 * capacity that fits the requested length and substitutes the length for $l. It falls back to the
 * default when no capped entry is large enough.
 */
using System.Data;
using NHibernate.Dialect;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Dialect {
    public class IxvitixSybaseAnywhereDialect : SybaseASA9Dialect {
		public IxvitixSybaseAnywhereDialect() {
			// Worked example for the string rules that follow: length 100 gives VARCHAR(100) from
			// the 255 entry, length 1000 gives TEXT from the 65535 entry, and a length above
			// 16777215 matches no cap and gets the default VARCHAR(255).
			RegisterColumnType(DbType.AnsiStringFixedLength, "CHAR(255)");
			RegisterColumnType(DbType.AnsiStringFixedLength, 255, "CHAR($l)");
			RegisterColumnType(DbType.AnsiStringFixedLength, 65535, "TEXT");
			RegisterColumnType(DbType.AnsiStringFixedLength, 16777215, "MEDIUMTEXT");
			RegisterColumnType(DbType.AnsiString, "VARCHAR(255)");
			RegisterColumnType(DbType.AnsiString, 255, "VARCHAR($l)");
			RegisterColumnType(DbType.AnsiString, 65535, "TEXT");
			RegisterColumnType(DbType.AnsiString, 16777215, "MEDIUMTEXT");
			RegisterColumnType(DbType.Binary, "LONGBLOB");
			RegisterColumnType(DbType.Binary, 127, "TINYBLOB");
			RegisterColumnType(DbType.Binary, 65535, "BLOB");
			RegisterColumnType(DbType.Binary, 16777215, "MEDIUMBLOB");
			RegisterColumnType(DbType.Boolean, "BIT");
			RegisterColumnType(DbType.Byte, "TINYINT UNSIGNED");
			RegisterColumnType(DbType.Currency, "MONEY");
			RegisterColumnType(DbType.Date, "DATE");
			RegisterColumnType(DbType.DateTime, "DATETIME");
			RegisterColumnType(DbType.Decimal, "NUMERIC(19,5)");
			RegisterColumnType(DbType.Decimal, 19, "NUMERIC(19, $1)");
			RegisterColumnType(DbType.Double, "DOUBLE");
			// Guids are stored as text rather than a native identifier type.
			RegisterColumnType(DbType.Guid, "VARCHAR(40)");
			RegisterColumnType(DbType.Int16, "SMALLINT");
			RegisterColumnType(DbType.Int32, "INTEGER");
			RegisterColumnType(DbType.Int64, "BIGINT");
			RegisterColumnType(DbType.Single, "FLOAT");
			RegisterColumnType(DbType.StringFixedLength, "CHAR(255)");
			RegisterColumnType(DbType.StringFixedLength, 255, "CHAR($l)");
			RegisterColumnType(DbType.StringFixedLength, 65535, "TEXT");
			RegisterColumnType(DbType.StringFixedLength, 16777215, "MEDIUMTEXT");
			RegisterColumnType(DbType.String, "VARCHAR(255)");
			RegisterColumnType(DbType.String, 255, "VARCHAR($l)");
			RegisterColumnType(DbType.String, 65535, "TEXT");
			RegisterColumnType(DbType.String, 16777215, "MEDIUMTEXT");
			RegisterColumnType(DbType.Time, "TIME");

			// The default driver is named by its assembly-qualified type name, so NHibernate
			// resolves it through that assembly at run time.
			DefaultProperties["connection.driver_class"] =
				"Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Driver.IxvitixSqlAnywhereClientDriver, Intuit.Jalrato.Foundations.DataAccess";
			DefaultProperties["prepare_sql"] = "false";
		}
	}
}
