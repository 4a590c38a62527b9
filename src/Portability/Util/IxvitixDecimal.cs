using System;

namespace Intuit.Jalrato.Foundations.Portability.Util
{
    /// <summary>
    /// A decimal number with a scale: the number of decimals it shows.
    /// </summary>
    [Serializable]
    public abstract class IxvitixDecimal
    {
        /// <summary>
        /// A new value rounded half away from zero to the given number of decimals, showing exactly
        /// that many decimals.
        /// </summary>
        public abstract IxvitixDecimal SetScale(int scale);
    }
}
