/*
 * Maps IxvitixMoney properties to a single decimal column. A read wraps the column's decimal in
 * IxvitixDecimalImpl and then IxvitixMoney. A write unwraps a money value back to decimal, passes
 * a plain decimal through, and binds DBNull for null. DeepCopy also turns decimals into money, so
 * Replace yields money values. The type reports itself as immutable.
 */
using System;
using System.Data;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using log4net;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Id;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate {
	public sealed class IxvitixMoneyUserType : IUserType {
		/// <summary>
		/// Looked up from log4net by name on each access and shared with NHibernate's own type
		/// logging.
		/// </summary>
		private static ILog sHibernateLog {
			get { return LogManager.GetLogger("NHibernate.Type"); }
		}

		public SqlType[] SqlTypes {
			get { return sSqlTypes; }
		}
		private static readonly SqlType[] sSqlTypes = new SqlType[] {SqlTypeFactory.Decimal};

		/// <summary>
		/// Null-aware comparison in which two nulls are equal and a null is never equal to a
		/// non-null.
		/// </summary>
		public new bool Equals(object x, object y) {
			if (x != null) {
				return x.Equals(y);
			}
			return (y == null);
		}

		public int GetHashCode(object obj) {
			return obj.GetHashCode();
		}

		public bool IsMutable {
			get { return false; }
		}

		public Type ReturnedType {
			get { return typeof (IxvitixMoney); }
		}

		public object DeepCopy(object value) {
			if (value == null) {
				return null;
			}

			// DBNull is passed through unchanged rather than converted.
			if (value.Equals(DBNull.Value)) {
				return (value);
			}

			// For example, the boxed decimal 12.34 becomes a new IxvitixMoney wrapping 12.34, and
			// an existing IxvitixMoney is returned as the same reference. Any other type throws
			// HibernateException.
			if (typeof (decimal).IsAssignableFrom(value.GetType())) {
				IxvitixDecimalImpl impl = new IxvitixDecimalImpl((decimal) value);
				IxvitixMoney money = new IxvitixMoney(impl);
				return money;
			}
			if (typeof (IxvitixMoney).IsAssignableFrom(value.GetType())) {
				return value;
			}
			throw new HibernateException("Unsupported value type: " + value.GetType());

		}

		public object NullSafeGet(IDataReader rs, string[] names, object owner) {
			// Only the first column name is used. A non-null value is cast straight to decimal, so
			// a provider returning another numeric type would throw InvalidCastException.
			int index = rs.GetOrdinal(names[0]);
			object o = rs[index];

			if (o.Equals(DBNull.Value)) {
				return null;
			}

			IxvitixDecimalImpl impl = new IxvitixDecimalImpl((decimal) o);
			IxvitixMoney money = new IxvitixMoney(impl);

			if (sHibernateLog.IsDebugEnabled) {
				sHibernateLog.Debug(GetType() + " - Unbinding '" + o + "' to parameter: " + index);
			}

			return money;
		}

		public void NullSafeSet(IDbCommand cmd, object value, int index) {
			IDataParameter parameter = (cmd.Parameters[index] as IDataParameter);

			if (value == null) {
				parameter.Value = DBNull.Value;
			}
			else {
				if (typeof (IxvitixMoney).IsAssignableFrom(value.GetType())) {
					IxvitixMoney money = (IxvitixMoney) value;
					// The cast assumes every money value is backed by IxvitixDecimalImpl.
					IxvitixDecimalImpl impl = (IxvitixDecimalImpl) money.ToImpl();

					// A money value whose implementation is not a number is refused instead of
					// being bound.
					if (impl.IsNumber()) {
						decimal val = impl.ToSpecific();
						parameter.Value = val;
					}
					else {
						throw new HibernateException(
							"The value being set is not a valid Money(13.2) range");
					}
				}
				else if (typeof (decimal).IsAssignableFrom(value.GetType())) {
					parameter.Value = value;
				}

			}

			if (sHibernateLog.IsDebugEnabled) {
				sHibernateLog.Debug(GetType() + " - binding '" + parameter.Value + "' to parameter: " + index);
			}
		}

		public object Assemble(object cached, object owner) {
			return null;
		}

		public object Disassemble(object value) {
			return null;
		}

		/// <summary>
		/// The target is ignored, and the result is a conversion of the original through DeepCopy.
		/// </summary>
		public object Replace(object original, object target, object owner) {
			return DeepCopy(original);
		}
	}
}
