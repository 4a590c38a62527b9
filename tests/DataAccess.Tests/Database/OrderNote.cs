using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Tests.Database
{
    /// <summary>
    /// A test entity whose mapping lacks CreatedDate, which the entity interceptor refuses.
    /// </summary>
    public class OrderNote : IxvitixEntity
    {
        public virtual string Text { get; set; }
    }
}
