using System;
using System.Collections.Generic;

namespace Devices
{
    /// <summary>
    /// A first-in first-out queue shared between the thread that adds work and a pump thread that
    /// takes it. AddItem is raised after each Add so the pump thread can wake up.
    /// </summary>
    public class ItemQueue<T>
    {
        public delegate void ItemQueueEventHandler(object sender, EventArgs e);

        public event ItemQueueEventHandler AddItem;

        private readonly Queue<T> items = new Queue<T>();

        public void Add(T item)
        {
            lock (items)
            {
                items.Enqueue(item);
            }
            if (AddItem != null)
            {
                AddItem(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Takes the oldest item off the queue; false (and a default item) when it is empty.
        /// </summary>
        public bool GetFirstItem(out T item)
        {
            lock (items)
            {
                if (items.Count > 0)
                {
                    item = items.Dequeue();
                    return true;
                }
            }
            item = default(T);
            return false;
        }

        public bool Contains(T item)
        {
            lock (items)
            {
                return items.Contains(item);
            }
        }

        public void Clear()
        {
            lock (items)
            {
                items.Clear();
            }
        }
    }
}
