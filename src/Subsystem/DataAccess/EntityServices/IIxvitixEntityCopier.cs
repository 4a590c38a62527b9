using Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices
{
    /// <summary>
    /// Copies entities property by property.
    /// </summary>
    public interface IIxvitixEntityCopier
    {
        /// <summary>
        /// Copies the value of a property of the source entity to a property of the target entity,
        /// converting it to the target property's type and limits.
        /// </summary>
        void CopyProperty(IxvitixEntity fromEntity, IxvitixAbstractPropertyDefinition fromDefinition, object fromValue, IxvitixEntity toEntity, IxvitixAbstractPropertyDefinition toDefinition, bool identical);

        /// <summary>
        /// The property of the target type that a property of the source type has no counterpart for.
        /// </summary>
        IxvitixAbstractPropertyDefinition FindMissingProperty(IxvitixAbstractPropertyDefinition fromDefinition, IxvitixAbstractEntityType toEntityType);

        /// <summary>
        /// A new entity of the type.
        /// </summary>
        IxvitixEntity CreateEntity(IxvitixAbstractEntityType et);
    }
}
