namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.EntityServices
{
    /// <summary>
    /// Makes typed arrays of entities.
    /// </summary>
    public abstract class IxvitixEntityArrayConstructor
    {
        /// <summary>
        /// A new array of the size, with every element at its default.
        /// </summary>
        public abstract T[] DoConstructArrayOfEntities<T>(int size);
    }
}
