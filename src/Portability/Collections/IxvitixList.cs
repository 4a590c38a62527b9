/*
 * Keeps items in a platform List in the order Add puts them. Its iterator reads that shared list
 * by index and moves one step per Next.
 */
using System;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// A list that keeps its items in the order they were added.
    /// </summary>
    public class IxvitixList<T>
    {
        #region Iterator

        private sealed class IxvitixListIterator : IIxvitixIterator<T>
        {
            private readonly List<T> mItems;
            private int mIndex;

            internal IxvitixListIterator(List<T> items)
            {
                mItems = items;
            }

            public bool HasNext()
            {
                return mIndex < mItems.Count;
            }

            /// <summary>
            /// Next throws once the index reaches Count; for items [a, b], the calls give a, then
            /// b, then the exception.
            /// </summary>
            public T Next()
            {
                if (!HasNext())
                {
                    throw new InvalidOperationException("The iterator has no more items.");
                }
                return mItems[mIndex++];
            }
        }

        #endregion

        private readonly List<T> mItems = new List<T>();

        public IxvitixList()
        {
        }

        public void Add(T item)
        {
            mItems.Add(item);
        }

        /// <summary>
        /// A new iterator over the items, from the first.
        /// </summary>
        public IIxvitixIterator<T> Iterator
        {
            // Each read gives a new iterator at index 0 over the live list, not a copy, so items
            // added later are still reached.
            get { return new IxvitixListIterator(mItems); }
        }

        public override string ToString()
        {
            return "[" + String.Join(", ", mItems) + "]";
        }
    }
}
