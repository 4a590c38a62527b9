/*
 * A test entity with a name, the customer an order refers to.
 */
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    public class OrderCustomer : IxvitixEntity
    {
        public virtual string Name { get; set; }
    }
}
