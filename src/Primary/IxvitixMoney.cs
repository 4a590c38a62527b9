using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Primary
{
    /// <summary>
    /// An amount of money, held as a decimal. Two amounts with equal decimals are equal.
    /// </summary>
    [Serializable]
    public sealed class IxvitixMoney
    {
        private readonly IxvitixDecimal mAmount;

        public IxvitixMoney(IxvitixDecimal amount)
        {
            IxvitixParamValidator.CheckIsNotNull(amount, "amount");
            mAmount = amount;
        }

        /// <summary>
        /// The decimal that holds the amount.
        /// </summary>
        public IxvitixDecimal ToImpl()
        {
            return mAmount;
        }

        public override bool Equals(object obj)
        {
            IxvitixMoney other = obj as IxvitixMoney;
            return other != null && mAmount.Equals(other.mAmount);
        }

        public override int GetHashCode()
        {
            return mAmount.GetHashCode();
        }

        public override string ToString()
        {
            return mAmount.ToString();
        }
    }
}
