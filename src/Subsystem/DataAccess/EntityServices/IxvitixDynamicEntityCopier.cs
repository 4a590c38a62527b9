/*
 * Copies one property value from a source entity to a target entity, converting it when needed and
 * fitting it to the target field's limits. CopyProperty drives the work. It first calls CopyValue,
 * which round-trips the value through a string so source and target types can differ. It then
 * calls ApplyConstraints, which rescales decimals and trims strings, and sets the result on the
 * target by lookup name. The conversion steps are virtual so a subclass can change them.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices
{
    /// <summary> Copies dynamic entities.</summary>
    public class IxvitixDynamicEntityCopier : IIxvitixEntityCopier
    {
        public IxvitixDynamicEntityCopier()
        {
        }

        public virtual void CopyProperty(IxvitixEntity fromEntity, IxvitixAbstractPropertyDefinition fromDefinition, System.Object fromValue, IxvitixEntity toEntity, IxvitixAbstractPropertyDefinition toDefinition, bool identical)
        {
            System.Object toValue = fromValue;
            // Conversion is skipped only when the definitions are identical and the source type is
            // in the immutable list; then the target receives the very same object.
            // IxvitixItemizableDecimal is not in that list, so it is always converted.
            if (!identical || !IsImmutableType(fromDefinition.ActualType))
            {
                toValue = CopyValue(fromDefinition, fromValue, toDefinition);
            }
            // A null result skips the constraints, which cast the value, and null is still set on
            // the target.
            if (toValue != null)
            {
                toValue = ApplyConstraints(fromDefinition, toDefinition, toValue);
            }
            toEntity.SetProperty(toDefinition.LookupName, toValue);
        }


        /// <summary> Converts a value from one type to another. 
        /// 
        /// </summary>
        /// <param name="fromDefinition">
        /// </param>
        /// <param name="fromValue">
        /// </param>
        /// <param name="toDefinition">
        /// </param>
        /// <returns>
        /// </returns>
        protected virtual System.Object CopyValue(IxvitixAbstractPropertyDefinition fromDefinition, System.Object fromValue, IxvitixAbstractPropertyDefinition toDefinition)
        {
            // Going through a string lets the source and target types differ; the result is
            // whatever the target type's parse gives for that text.
            String stringValue = IxvitixDynamicEntityDataConversionUtilities.ConvertValueToString(fromDefinition.ActualType, fromValue);
            System.Object toValue = IxvitixDynamicEntityDataConversionUtilities.ConvertValueFromString(toDefinition.ActualType, stringValue);
            return toValue;
        }

        /// <summary> Apply constraints to new values and return them.</summary>
        protected virtual System.Object ApplyConstraints(IxvitixAbstractPropertyDefinition fromDefinition, IxvitixAbstractPropertyDefinition toDefinition, System.Object toValue)
        {
            System.Type toClass = toDefinition.ActualType;
            // The scales compared are the ones on the two definitions, not the value's own scale.
            if (toClass == typeof(IxvitixDecimal) && fromDefinition.Scale != toDefinition.Scale)
            {
                toValue = ((IxvitixDecimal)toValue).SetScale(toDefinition.Scale);
            }

            IxvitixDecimal fromDecimalValue;
            if (toClass == typeof(IxvitixItemizableDecimal))
            {
                // The original value is rescaled and written to Value on the same object, so
                // OriginalValue is left as it was.
                fromDecimalValue = ((IxvitixItemizableDecimal)toValue).OriginalValue;
                fromDecimalValue = HandleDecimalValue(fromDefinition, toDefinition, fromDecimalValue);
                ((IxvitixItemizableDecimal)toValue).Value = fromDecimalValue;
            }


            System.Object resultingToValue = toValue;
            if (toClass == typeof(System.String))
            {
                int toLength = toDefinition.Length;
                int strLen = ((System.String)toValue).Length;
                // A limit of 0 or less means no trimming. For example, "ABCDEFG" with Length 5
                // becomes "ABCDE", and with Length 0 it stays whole.
                if (strLen > toLength && toLength > 0)
                {
                    resultingToValue = ((System.String)toValue).Substring(0, toLength);
                }
            }
            return resultingToValue;
        }

        protected virtual IxvitixDecimal HandleDecimalValue(IxvitixAbstractPropertyDefinition fromDefinition, IxvitixAbstractPropertyDefinition toDefinition, IxvitixDecimal fromValue)
        {
            IxvitixDecimal subs = fromValue;

            if (fromDefinition.Scale != toDefinition.Scale)
            {
                subs = fromValue.SetScale(toDefinition.Scale);
            }
            return subs;
        }

        protected virtual bool IsImmutableType(System.Type type)
        {
            bool immutable = false;
            // Any type not listed here, including IxvitixItemizableDecimal, goes through the string
            // conversion even for identical definitions.
            if (type == typeof(string) || type == typeof(int) || type == typeof(long) || type == typeof(double) || type == typeof(float) || type == typeof(bool) || type == typeof(IxvitixDecimal) || type == typeof(IxvitixMoney))
            {
                immutable = true;
            }
            return immutable;
        }

        /// <summary> Tests whether or not a property can be copied from the source
        /// to the target entity type.
        /// 
        /// </summary>
        /// <param name="fromDefinition">
        /// </param>
        /// <param name="toEntityType">
        /// </param>
        /// <returns>
        /// 
        /// </returns>
        public virtual IxvitixAbstractPropertyDefinition FindMissingProperty(IxvitixAbstractPropertyDefinition fromDefinition, IxvitixAbstractEntityType toEntityType)
        {
            return null;
        }


        public virtual IxvitixEntity CreateEntity(IxvitixAbstractEntityType et)
        {
            // The cast throws InvalidCastException when et is not a IxvitixDynamicEntityType.
            return new IxvitixEntity((IxvitixDynamicEntityType)et);
        }
    }
}
