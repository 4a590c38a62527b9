using System;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Primary
{
    /// <summary>
    /// A decimal that remembers the value it was built with while its current value changes.
    /// </summary>
    [Serializable]
    public sealed class IxvitixItemizableDecimal
    {
        private readonly IxvitixDecimal mOriginalValue;
        private IxvitixDecimal mValue;

        public IxvitixItemizableDecimal(IxvitixDecimal value)
        {
            mOriginalValue = value;
            mValue = value;
        }

        /// <summary>
        /// The value this was built with.
        /// </summary>
        public IxvitixDecimal OriginalValue
        {
            get { return mOriginalValue; }
        }

        /// <summary>
        /// The current value.
        /// </summary>
        public IxvitixDecimal Value
        {
            get { return mValue; }
            set { mValue = value; }
        }
    }
}
