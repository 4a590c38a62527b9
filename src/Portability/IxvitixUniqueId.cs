/*
 * Holds an id string that is checked for null when the factory creates it, and bases equality and
 * hashing on that string.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// A unique identifier held as its string; two ids with the same string are equal.
    /// </summary>
    [Serializable]
    public sealed class IxvitixUniqueId
    {
        private readonly string mValue;

        private IxvitixUniqueId(string value)
        {
            mValue = value;
        }

        public static IxvitixUniqueId CreateInstance(string value)
        {
            // A null value throws ArgumentNullException carrying the DataAccess module id, 1.
            IxvitixParamValidator.CheckIsNotNull(value, "value", 0, 0, IxvitixArchitectureModuleEnum.DataAccess.Id);
            return new IxvitixUniqueId(value);
        }

        public override bool Equals(object obj)
        {
            IxvitixUniqueId other = obj as IxvitixUniqueId;
            // The ordinal comparison makes case count, so "ab" and "AB" are different ids.
            return other != null && String.Equals(mValue, other.mValue, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            return mValue.GetHashCode();
        }

        public override string ToString()
        {
            return mValue;
        }
    }
}
