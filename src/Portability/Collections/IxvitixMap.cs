using System;
using System.Collections.Generic;
using System.Text;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// A map from keys to values; its keys are listed in the order they were first put.
    /// </summary>
    public class IxvitixMap<K, V>
    {
        private readonly Dictionary<K, V> mItems = new Dictionary<K, V>();
        private readonly List<K> mKeys = new List<K>();

        public IxvitixMap()
        {
        }

        /// <summary>
        /// Puts the value under the key, replacing the value that the key had.
        /// </summary>
        public void Put(K key, V value)
        {
            if (!mItems.ContainsKey(key))
            {
                mKeys.Add(key);
            }
            mItems[key] = value;
        }

        /// <summary>
        /// The value under the key, or the default value when the key is not in the map.
        /// </summary>
        public V GetItem(K key)
        {
            V value;
            mItems.TryGetValue(key, out value);
            return value;
        }

        public int Size
        {
            get { return mItems.Count; }
        }

        /// <summary>
        /// A new list of the keys.
        /// </summary>
        public IxvitixList<K> KeyList
        {
            get
            {
                IxvitixList<K> keys = new IxvitixList<K>();
                foreach (K key in mKeys)
                {
                    keys.Add(key);
                }
                return keys;
            }
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder("{");
            foreach (K key in mKeys)
            {
                text.Append(text.Length > 1 ? ", " : "").Append(key).Append('=').Append(mItems[key]);
            }
            return text.Append('}').ToString();
        }
    }
}
