using System;
using System.Collections;
using System.Collections.Generic;

namespace DradaRex.PrintModule.Core
{
    internal abstract class ItemCollection<T> : IEnumerable<T>, IItemCollection
    {
        private List<T> _items;

        protected ItemCollection()
        {
            Items = new List<T>();
        }

        public Type ItemType => typeof(T);

        protected List<T> Items { get => _items; set => _items = value; }

        public virtual IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void IItemCollection.Add(object item)
        {
            Add((T)item);
        }

        void IItemCollection.Remove(object item)
        {
            Remove((T)item);
        }

        public virtual void Add(T item)
        {
            Items.Add(item);
        }

        public virtual void AddRange(IEnumerable<T> items)
        {
            Items.AddRange(items);
        }

        public virtual void Remove(T item)
        {
            Items.Remove(item);
        }
    }
}
