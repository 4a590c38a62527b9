using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Subsystem.DataAccess.Util.Collection
{
    /// <summary>
    /// A set of persistent objects: each object is held once.
    /// </summary>
    public interface IIxvitixDataSet<T> : IEnumerable<T>
    {
        /// <summary>
        /// Adds the object; false when the set held it already.
        /// </summary>
        bool Add(T item);

        /// <summary>
        /// The number of objects in the set.
        /// </summary>
        int Size { get; }
    }
}
