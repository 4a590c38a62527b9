/*
 * Turns the values of dynamic properties into strings and back, choosing the conversion by the
 * declared property type, not by the runtime type of the value. Both directions check the type for
 * null first, pass a null value straight through as null, and throw
 * IxvitixDynamicEntityDataException for a type outside the supported set. A type added to one
 * method needs matching handling in the other, or its values will not read back.
 */
using System;
using System.Globalization;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Exception;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util
{
    /// <summary>
    /// Converts the values of dynamic properties to and from the strings that dynamic values hold.
    /// Numbers, dates and decimals are written in the invariant culture; null stays null.
    /// </summary>
    public sealed class IxvitixDynamicEntityDataConversionUtilities
    {
        /// <summary>
        /// The standard round-trip date and time pattern; ConvertValueFromString parses with this
        /// same pattern, so the two must stay in step.
        /// </summary>
        private const string CalendarFormat = "o";

        private IxvitixDynamicEntityDataConversionUtilities()
        {
        }

        /// <summary>
        /// The value of a property of the type as a string.
        /// </summary>
        public static string ConvertValueToString(Type type, object value)
        {
            // The type is checked before the value, so a null type fails even when the value is
            // null.
            IxvitixParamValidator.CheckIsNotNull(type, "type", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            if (value == null)
            {
                return null;
            }
            // These types go through Convert.ToString; any subtype of IxvitixDecimal is also taken
            // here, through IsAssignableFrom. A bool comes out as True or False, which bool.Parse
            // reads back.
            if (type == typeof(string) || type == typeof(int) || type == typeof(long) || type == typeof(bool)
                || typeof(IxvitixDecimal).IsAssignableFrom(type) || type == typeof(IxvitixMoney) || type == typeof(IxvitixUniqueId))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type == typeof(double))
            {
                // The R format writes enough digits that double.Parse gives back exactly the same
                // double.
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            }
            if (type == typeof(float))
            {
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            }
            if (type == typeof(IxvitixItemizableDecimal))
            {
                // Only the Value of the itemizable decimal is written; when it is null the result
                // is null, which reads back as null, not as an itemizable decimal.
                IxvitixDecimal itemizedValue = ((IxvitixItemizableDecimal)value).Value;
                return (itemizedValue == null ? null : itemizedValue.ToString());
            }
            if (type == typeof(IxvitixCalendar))
            {
                // The calendar is written from its UtcDateTime property in the round-trip pattern.
                return ((IxvitixCalendar)value).UtcDateTime.ToString(CalendarFormat, CultureInfo.InvariantCulture);
            }
            throw new IxvitixDynamicEntityDataException("Unsupported type of dynamic property: " + type);
        }

        /// <summary>
        /// The value of a property of the type from its string.
        /// </summary>
        public static object ConvertValueFromString(Type type, string valueString)
        {
            IxvitixParamValidator.CheckIsNotNull(type, "type", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            if (valueString == null)
            {
                return null;
            }
            if (type == typeof(string))
            {
                return valueString;
            }
            if (type == typeof(int))
            {
                // NumberStyles.Integer allows surrounding white space and a leading sign, but no
                // decimal point or thousands separator, so "12.0" throws a FormatException.
                return int.Parse(valueString, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
            if (type == typeof(long))
            {
                return long.Parse(valueString, NumberStyles.Integer, CultureInfo.InvariantCulture);
            }
            if (type == typeof(double))
            {
                // NumberStyles.Float also allows a decimal point and an exponent, such as
                // "1.5E-05", but no thousands separator.
                return double.Parse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type == typeof(float))
            {
                return float.Parse(valueString, NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                // bool.Parse ignores case and surrounding white space, so "true" and "TRUE" both
                // read as true.
                return bool.Parse(valueString);
            }
            if (typeof(IxvitixDecimal).IsAssignableFrom(type))
            {
                // Whatever subtype was asked for, an IxvitixDecimalImpl comes back.
                return new IxvitixDecimalImpl(valueString);
            }
            if (type == typeof(IxvitixMoney))
            {
                return new IxvitixMoney(new IxvitixDecimalImpl(valueString));
            }
            if (type == typeof(IxvitixItemizableDecimal))
            {
                return new IxvitixItemizableDecimal(new IxvitixDecimalImpl(valueString));
            }
            if (type == typeof(IxvitixUniqueId))
            {
                return IxvitixUniqueId.CreateInstance(valueString);
            }
            if (type == typeof(IxvitixCalendar))
            {
                // RoundtripKind keeps the kind that the pattern wrote, so a string ending in Z
                // parses to a DateTime of kind UTC instead of being shifted to local time.
                return IxvitixCalendar.CreateInstance(DateTime.ParseExact(valueString, CalendarFormat, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
            }
            throw new IxvitixDynamicEntityDataException("Unsupported type of dynamic property: " + type);
        }
    }
}
