using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Creates the portable collections.
    /// </summary>
    public sealed class IxvitixFactory
    {
        private static readonly IxvitixFactory sInstance = new IxvitixFactory();

        private IxvitixFactory()
        {
        }

        public static IxvitixFactory Instance
        {
            get { return sInstance; }
        }

        /// <summary>
        /// A new empty list that keeps its items in the order they were added.
        /// </summary>
        public IxvitixList<T> CreateArrayList<T>()
        {
            return new IxvitixList<T>();
        }

        /// <summary>
        /// A new empty map.
        /// </summary>
        public IxvitixMap<K, V> CreateHashMap<K, V>()
        {
            return new IxvitixMap<K, V>();
        }
    }
}
