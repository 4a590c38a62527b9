using System;

namespace Intuit.Jalrato.Foundations.Portability.Util
{
    /// <summary>
    /// A point in time, held in UTC. Two calendars for the same instant are equal.
    /// </summary>
    [Serializable]
    public sealed class IxvitixCalendar
    {
        private readonly DateTime mUtcDateTime;

        private IxvitixCalendar(DateTime utcDateTime)
        {
            mUtcDateTime = utcDateTime;
        }

        /// <summary>
        /// The calendar for the given time: a local time is turned into UTC, a time of unspecified
        /// kind is taken as UTC.
        /// </summary>
        public static IxvitixCalendar CreateInstance(DateTime dateTime)
        {
            if (dateTime.Kind == DateTimeKind.Local)
            {
                return new IxvitixCalendar(dateTime.ToUniversalTime());
            }
            return new IxvitixCalendar(DateTime.SpecifyKind(dateTime, DateTimeKind.Utc));
        }

        /// <summary>
        /// The point in time as a DateTime of kind UTC.
        /// </summary>
        public DateTime UtcDateTime
        {
            get { return mUtcDateTime; }
        }

        public override bool Equals(object obj)
        {
            IxvitixCalendar other = obj as IxvitixCalendar;
            return other != null && mUtcDateTime == other.mUtcDateTime;
        }

        public override int GetHashCode()
        {
            return mUtcDateTime.GetHashCode();
        }

        /// <summary>
        /// The time in ISO 8601 form, e.g. 2024-05-01T10:15:30.0000000Z.
        /// </summary>
        public override string ToString()
        {
            return mUtcDateTime.ToString("o", System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
