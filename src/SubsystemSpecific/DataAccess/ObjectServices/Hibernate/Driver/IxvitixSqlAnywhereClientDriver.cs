/*
 * Loads the SQL Anywhere ADO.NET provider by reflection from the given assembly and its connection
 * and command type names. It turns off named-parameter prefixes, so generated SQL uses positional
 * markers.
 */
using NHibernate.Driver;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate.Driver {
	public class IxvitixSqlAnywhereClientDriver : ReflectionBasedDriver {
		public IxvitixSqlAnywhereClientDriver() : base(
			"iAnywhere.Data.SQLAnywhere",
			"iAnywhere.Data.SQLAnywhere.SAConnection",
			"iAnywhere.Data.SQLAnywhere.SACommand") {}


		public override bool UseNamedPrefixInSql {
			get { return false; }
		}

		public override bool UseNamedPrefixInParameter {
			get { return false; }
		}

		public override string NamedPrefix {
			get { return string.Empty; }
		}
	}
}
