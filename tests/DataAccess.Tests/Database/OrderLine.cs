/*
 * A test entity: a product line that refers back to its order.
 */
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    public class OrderLine : IxvitixEntity
    {
        public virtual string Product { get; set; }
        public virtual OrderHeader Header { get; set; }
    }
}
