using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Primary;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    /// <summary>
    /// A test entity: an order with money, a customer (many-to-one) and lines (a collection).
    /// </summary>
    public class OrderHeader : IxvitixEntity
    {
        public virtual string Number { get; set; }
        public virtual IxvitixMoney Total { get; set; }
        public virtual OrderCustomer Customer { get; set; }
        public virtual IList<OrderLine> Lines { get; set; } = new List<OrderLine>();
    }
}
