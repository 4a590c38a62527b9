using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Example
{
    /// <summary>
    /// The entity of the example: an order number and its total.
    /// </summary>
    public class ExampleOrder : IxvitixEntity
    {
        private string mNumber;
        private IxvitixMoney mTotal;

        public virtual string Number
        {
            get { return mNumber; }
            set { mNumber = value; }
        }

        public virtual IxvitixMoney Total
        {
            get { return mTotal; }
            set { mTotal = value; }
        }
    }
}
