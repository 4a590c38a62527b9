/*
 * An NHibernate IUserType that stores IxvitixCalendar values in one DateTime column. Reads pass
 * the column value through Convert.ToDateTime and IxvitixTypeConversionUtilities to get a
 * calendar; writes turn a calendar back into a DateTime for the command parameter. A raw DateTime
 * is also accepted by DeepCopy and NullSafeSet. The type reports itself as immutable, and
 * Assemble, Disassemble and Replace all go through DeepCopy.
 */
using System;
using System.Data;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util;
using log4net;
using NHibernate;
using NHibernate.SqlTypes;
using NHibernate.UserTypes;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate {
    /// <summary>
    /// Maps an IxvitixCalendar, a point in time in UTC, to a DATETIME column holding the UTC time;
    /// a time read without a kind is taken as UTC.
    /// </summary>
    public sealed class IxvitixCalendarUserType : IUserType {
        /// <summary>
        /// A single column, which is why NullSafeGet reads only the first of the given names.
        /// </summary>
        private static readonly SqlType[] sSqlTypes = new SqlType[] { SqlTypeFactory.DateTime };

        private static ILog sHibernateLog {
            // Looked up under the NHibernate.Type logger name on each use, so the debug output
            // follows that logger's level.
            get { return LogManager.GetLogger("NHibernate.Type"); }
        }

        public SqlType[] SqlTypes {
            get { return sSqlTypes; }
        }

        /// <summary>
        /// Two nulls are equal; otherwise the first value's own Equals decides.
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
            // Reported as immutable, which is why DeepCopy can return a calendar unchanged.
            get { return false; }
        }

        public Type ReturnedType {
            get { return typeof(IxvitixCalendar); }
        }

        public object DeepCopy(object value) {
            if (value == null) {
                return null;
            }

            // DBNull.Value is passed through unchanged.
            if (value.Equals(DBNull.Value)) {
                return (value);
            }

            if (typeof(DateTime).IsAssignableFrom(value.GetType())) {
                // A DateTime is turned into a calendar, so the copy is always of the returned
                // type.
                return IxvitixTypeConversionUtilities.ConvertDateTimeToIxvitixCalendar((DateTime)value);
            }
            if (typeof(IxvitixCalendar).IsAssignableFrom(value.GetType())) {
                return value;
            }
            // Any other type, such as a string, is rejected.
            throw new HibernateException("Unsupported value type: " + value.GetType());
        }

        public object NullSafeGet(IDataReader rs, string[] names, object owner) {
            int index = rs.GetOrdinal(names[0]);
            object o = rs[index];

            // A database NULL becomes a null calendar.
            if (o.Equals(DBNull.Value)) {
                return null;
            }

            // Convert.ToDateTime accepts a DateTime column value as it is, and parses a string
            // with the current culture.
            IxvitixCalendar calendar = IxvitixTypeConversionUtilities.ConvertDateTimeToIxvitixCalendar(Convert.ToDateTime(o));

            if (sHibernateLog.IsDebugEnabled) {
                sHibernateLog.Debug(GetType() + " - Unbinding '" + o + "' to parameter: " + index);
            }

            return calendar;
        }

        public void NullSafeSet(IDbCommand cmd, object value, int index) {
            IDataParameter parameter = (cmd.Parameters[index] as IDataParameter);

            if (value == null) {
                // An ADO.NET parameter needs DBNull.Value, not null, to send SQL NULL.
                parameter.Value = DBNull.Value;
            } else if (typeof(IxvitixCalendar).IsAssignableFrom(value.GetType())) {
                parameter.Value = IxvitixTypeConversionUtilities.ConvertIxvitixCalendarToDateTime((IxvitixCalendar)value);
            } else if (typeof(DateTime).IsAssignableFrom(value.GetType())) {
                // A DateTime is bound as it is, with no conversion.
                parameter.Value = value;
            } else {
                throw new HibernateException("Unsupported value type: " + value.GetType());
            }

            if (sHibernateLog.IsDebugEnabled) {
                sHibernateLog.Debug(GetType() + " - binding '" + parameter.Value + "' to parameter: " + index);
            }
        }

        public object Assemble(object cached, object owner) {
            // The cache holds values in the same form as the entity, so assembling and
            // disassembling are both just DeepCopy.
            return DeepCopy(cached);
        }

        public object Disassemble(object value) {
            return DeepCopy(value);
        }

        public object Replace(object original, object target, object owner) {
            return DeepCopy(original);
        }
    }
}
