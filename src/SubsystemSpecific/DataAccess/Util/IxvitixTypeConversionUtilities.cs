using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;
using Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util.Collection;
using Iesi.Collections.Generic;

namespace Intuit.Jalrato.Foundations.SubsystemSpecific.DataAccess.Util
{
    /// <summary>
    /// Converts the portable types to and from the types of the platform and of NHibernate. A null
    /// value converts to null.
    /// </summary>
    public sealed class IxvitixTypeConversionUtilities
    {
        private IxvitixTypeConversionUtilities()
        {
        }

        #region Unique ids

        public static IxvitixUniqueId ConvertStringToUniqueId(string value)
        {
            return value == null ? null : IxvitixUniqueId.CreateInstance(value);
        }

        public static string ConvertUniqueIdToString(IxvitixUniqueId value)
        {
            return value == null ? null : value.ToString();
        }

        #endregion

        #region Dates

        /// <summary>
        /// The current time in UTC.
        /// </summary>
        public static DateTime Now
        {
            get { return DateTime.UtcNow; }
        }

        /// <summary>
        /// The calendar for the time; a time of unspecified kind is taken as UTC.
        /// </summary>
        public static IxvitixCalendar ConvertDateTimeToIxvitixCalendar(DateTime value)
        {
            return IxvitixCalendar.CreateInstance(value);
        }

        /// <summary>
        /// The calendar's time in UTC.
        /// </summary>
        public static DateTime ConvertIxvitixCalendarToDateTime(IxvitixCalendar value)
        {
            IxvitixParamValidator.CheckIsNotNull(value, "value", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            return value.UtcDateTime;
        }

        #endregion

        #region Sets

        /// <summary>
        /// The Iesi set behind the data set, an IxvitixDataSetImpl as IxvitixDataSetFactory and
        /// ConvertSetToDataSet make it.
        /// </summary>
        public static ISet<T> ConvertDataSetToSet<T>(IIxvitixDataSet<T> dataSet)
        {
            return dataSet == null ? null : ((IxvitixDataSetImpl<T>)dataSet).ToSpecific();
        }

        /// <summary>
        /// A data set over the Iesi set.
        /// </summary>
        public static IIxvitixDataSet<T> ConvertSetToDataSet<T>(ISet<T> set)
        {
            return set == null ? null : new IxvitixDataSetImpl<T>(set);
        }

        #endregion
    }
}
