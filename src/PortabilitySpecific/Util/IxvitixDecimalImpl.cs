using System;
using System.Globalization;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
    /// <summary>
    /// The decimal of the platform. A value made from a string that is no number keeps that string
    /// and reports IsNumber() false.
    /// </summary>
    [Serializable]
    public sealed class IxvitixDecimalImpl : IxvitixDecimal
    {
        private readonly decimal mValue;
        private readonly bool mIsNumber;
        private readonly string mText;

        public IxvitixDecimalImpl(decimal value)
        {
            mValue = value;
            mIsNumber = true;
        }

        /// <summary>
        /// Parses the string with the invariant culture; its decimals give the scale.
        /// </summary>
        public IxvitixDecimalImpl(string value)
        {
            mIsNumber = value != null && decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out mValue);
            if (!mIsNumber)
            {
                mText = value;
            }
        }

        public bool IsNumber()
        {
            return mIsNumber;
        }

        /// <summary>
        /// The platform decimal; only for a value that IsNumber().
        /// </summary>
        public decimal ToSpecific()
        {
            if (!mIsNumber)
            {
                throw new InvalidOperationException("'" + mText + "' is not a number.");
            }
            return mValue;
        }

        public override IxvitixDecimal SetScale(int scale)
        {
            if (!mIsNumber)
            {
                return this;
            }
            string rounded = decimal.Round(mValue, scale, MidpointRounding.AwayFromZero).ToString("F" + scale, CultureInfo.InvariantCulture);
            return new IxvitixDecimalImpl(decimal.Parse(rounded, NumberStyles.Number, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Equal when both are the same number (whatever their scales) or both hold the same text.
        /// </summary>
        public override bool Equals(object obj)
        {
            IxvitixDecimalImpl other = obj as IxvitixDecimalImpl;
            if (other == null || other.mIsNumber != mIsNumber)
            {
                return false;
            }
            return mIsNumber ? mValue == other.mValue : String.Equals(mText, other.mText);
        }

        public override int GetHashCode()
        {
            return mIsNumber ? mValue.GetHashCode() : (mText == null ? 0 : mText.GetHashCode());
        }

        /// <summary>
        /// The number in the invariant culture with all the decimals of its scale, e.g. "12.50".
        /// </summary>
        public override string ToString()
        {
            return mIsNumber ? mValue.ToString(CultureInfo.InvariantCulture) : mText;
        }
    }
}
