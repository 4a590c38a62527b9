using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Tests.DynamicEntity
{
    /// <summary>
    /// An entity class with custom fields, mapped in CustomWidget.hbm.xml. Part is not mapped: it
    /// gives RestoreDynamicValues an entity to reach.
    /// </summary>
    public class CustomWidget : IxvitixEntity
    {
        public virtual string Name { get; set; }

        public virtual CustomWidget Part { get; set; }
    }
}
