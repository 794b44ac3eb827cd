using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Ordered list of transaction items
    /// </summary>
    internal abstract class TransactionItemCollection : IEnumerable<TransactionItem>, IItemCollection
    {
        private readonly LinkedList<TransactionItem> _items;

        protected TransactionItemCollection()
        {
            _items = new LinkedList<TransactionItem>();
        }

        public int Count => _items.Count;

        public TransactionItem First => _items.First != null ? _items.First.Value : null;

        public TransactionItem Last => _items.Last != null ? _items.Last.Value : null;

        public IEnumerator<TransactionItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void IItemCollection.Add(object item)
        {
            Add((TransactionItem)item);
        }

        void IItemCollection.Remove(object item)
        {
            Remove((TransactionItem)item);
        }

        public bool Contains(TransactionItem item)
        {
            return _items.Contains(item);
        }

        /// <summary>
        /// Returns the nearest item of the given type placed before the item
        /// </summary>
        public T FindPrevious<T>(TransactionItem item) where T : TransactionItem
        {
            var node = _items.Find(item);
            while (node != null && node.Previous != null)
            {
                var found = node.Previous.Value as T;
                if (found != null)
                    return found;
                node = node.Previous;
            }
            return default(T);
        }

        /// <summary>
        /// Returns the nearest item of the given type placed after the item
        /// </summary>
        public T FindNext<T>(TransactionItem item) where T : TransactionItem
        {
            var node = _items.Find(item);
            while (node != null && node.Next != null)
            {
                var found = node.Next.Value as T;
                if (found != null)
                    return found;
                node = node.Next;
            }
            return default(T);
        }

        public TransactionItem GetPrevious(TransactionItem item)
        {
            var node = _items.Find(item);
            if (node != null && node.Previous != null)
                return node.Previous.Value;
            return null;
        }

        public TransactionItem GetNext(TransactionItem item)
        {
            var node = _items.Find(item);
            if (node != null && node.Next != null)
                return node.Next.Value;
            return null;
        }

        public T FirstOfType<T>()
        {
            return _items.OfType<T>().FirstOrDefault();
        }

        public T LastOfType<T>()
        {
            return _items.OfType<T>().LastOrDefault();
        }

        public virtual void Add(TransactionItem item)
        {
            if (_items.Contains(item))
                throw new ArgumentException("The item is already in the collection.");
            _items.AddLast(item);
        }

        public virtual void Remove(TransactionItem item)
        {
            _items.Remove(item);
        }

        public virtual void Clear()
        {
            _items.Clear();
        }
    }
}
