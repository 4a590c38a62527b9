namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Entity
{
    /// <summary>
    /// The dynamic values that an entity keeps for its custom fields.
    /// </summary>
    public interface IIxvitixEntityDynamicValues : IIxvitixDynamicValues
    {
        /// <summary>
        /// Keeps the values of the slots that the entity's type uses and clears the others.
        /// </summary>
        void RestoreDynamicValues(IxvitixEntity entity);
    }
}
