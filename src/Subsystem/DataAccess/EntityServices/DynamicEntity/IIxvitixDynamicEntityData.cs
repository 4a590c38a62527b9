using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;
using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices.DynamicEntity
{
    /// <summary>
    /// The field values of one dynamic entity, with the entity data that depends on it or is
    /// associated with it and the rows of its data lists, as far as its kind holds them.
    /// </summary>
    public interface IIxvitixDynamicEntityData : IIxvitixDynamicValues
    {
        /// <summary>
        /// Gets a value indicating whether this object has associations
        /// </summary>
        bool HasAssociations { get; }

        /// <summary>
        /// Gets a value indicating whether this object has dependents
        /// </summary>
        bool HasDependents { get; }

        /// <summary>
        /// Gets a value indicating whether this object has data lists
        /// </summary>
        bool HasDataLists { get; }

        /// <summary>
        /// Gets or sets the dependant entity data.
        /// </summary>
        IIxvitixDataSet<IIxvitixDynamicEntityData> DependentEntityData { get; set; }

        /// <summary>
        /// Gets or sets the associated entity data.
        /// </summary>
        IIxvitixDataSet<IIxvitixDynamicEntityData> AssociatedEntityData { get; set; }

        /// <summary>
        /// Gets or sets the entity list values.
        /// </summary>
        IIxvitixDataSet<IxvitixDynamicEntityDataList> EntityDataLists { get; set; }
    }
}
