/*
 * Maps IxvitixUniqueId properties to a single string column, converting in both directions through
 * IxvitixTypeConversionUtilities. A read returns null for DBNull and otherwise converts the
 * column's string. A write converts an IxvitixUniqueId to its string form, passes a string
 * through, and binds DBNull for null. The type reports itself as mutable, so NHibernate snapshots
 * values through DeepCopy, which here hands back the same IxvitixUniqueId reference.
 */
using System;
using System.Data;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util;
using log4net;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Id;
using NHibernate.SqlTypes;
using NHibernate.Type;
using NHibernate.UserTypes;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.ObjectServices.Hibernate {
    public sealed class IxvitixUniqueIdUserType : IUserType {
        /// <summary>
        /// The column is declared as a single DbType.String value.
        /// </summary>
        private static readonly SqlType[] sSqlTypes = new SqlType[]{new SqlType(DbType.String)};

        private static ILog sHibernateLog {
            get { return LogManager.GetLogger("NHibernate.Type"); }
        }

        public SqlType[] SqlTypes {
            get { return sSqlTypes; }
        }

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
            get { return true; }
        }

        public Type ReturnedType {
            get { return typeof(IxvitixUniqueId); }
        }

        public object DeepCopy(object value) {
            if (value == null) {
                return null;
            }

            if (value.Equals(DBNull.Value)) {
                return (value);
            }

            // A string is converted to an IxvitixUniqueId, and an existing IxvitixUniqueId is
            // returned as the same reference. Any other type throws HibernateException.
            if (typeof(string).IsAssignableFrom(value.GetType())) {
                return IxvitixTypeConversionUtilities.ConvertStringToUniqueId((string)value);
            } else if (typeof(IxvitixUniqueId).IsAssignableFrom(value.GetType())) {
                return value;
            }
            
            throw new HibernateException("Unsupported value type: " + value.GetType());
        }

        public object NullSafeGet(IDataReader rs, string[] names, object owner) {
            // Only the first column name is used. A non-null value is cast to string, so the
            // column must come back as text.
            int index = rs.GetOrdinal(names[0]);

            object o = rs[index];

            if (o.Equals(DBNull.Value)) {
                return null;
            }

            return IxvitixTypeConversionUtilities.ConvertStringToUniqueId((string) o);
        }

        public void NullSafeSet(IDbCommand cmd, object value, int index) {
            IDataParameter parameter = (cmd.Parameters[index] as IDataParameter);

            if (value == null) {
                parameter.Value = DBNull.Value;
            } else {
                // A value of any other type leaves the parameter's existing value in place.
                if (typeof(IxvitixUniqueId).IsAssignableFrom(value.GetType())) {
                    parameter.Value = IxvitixTypeConversionUtilities.ConvertUniqueIdToString((IxvitixUniqueId)value);
                } else if (typeof(string).IsAssignableFrom(value.GetType())) {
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
