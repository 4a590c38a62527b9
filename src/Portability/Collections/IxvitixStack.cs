using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// A last-in, first-out stack.
    /// </summary>
    public class IxvitixStack<T>
    {
        private readonly Stack<T> mItems = new Stack<T>();

        private IxvitixStack()
        {
        }

        /// <summary>
        /// A new empty stack.
        /// </summary>
        public static IxvitixStack<U> CreateInstance<U>()
        {
            return new IxvitixStack<U>();
        }

        public void Push(T item)
        {
            mItems.Push(item);
        }

        /// <summary>
        /// Takes the item pushed last; an InvalidOperationException when the stack is empty.
        /// </summary>
        public T Pop()
        {
            return mItems.Pop();
        }

        public int Size
        {
            get { return mItems.Count; }
        }

        public void Clear()
        {
            mItems.Clear();
        }
    }
}
