/*
 * Caches one value per key and reuses it. Find builds a value through the subclass's Create only
 * on the first lookup. Remove and CleanUp drop entries, so the next Find for that key calls Create
 * again.
 */
using System.Collections.Generic;

namespace MediaServerChannelController
{
    public abstract class FlyweightPool<TKey, TValue> where TValue : class
    {
        private Dictionary<TKey, TValue> objects = new Dictionary<TKey, TValue>();

        protected abstract TValue Create(TKey key);

        public TValue Find(TKey key)
        {
            TValue result;

            // A null returned by Create is stored as well, so later Finds return the cached null
            // without calling Create until the key is removed.
            if (!objects.TryGetValue(key, out result))
            {
                result = Create(key);
                objects[key] = result;
            }

            return result;
        }

        public void Remove(TKey key)
        {
            objects.Remove(key);
        }

        public void CleanUp()
        {
            this.objects.Clear();
        }

        /// <summary>
        /// Values are yielded lazily from the live dictionary, so a Find that adds a key, or a
        /// Remove or CleanUp, during enumeration makes the enumeration throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<TValue> ValueList
        {
            get
            {
                if (this.objects.Count > 0)
                {
                    foreach (KeyValuePair<TKey, TValue> pair in this.objects)
                    {
                        yield return pair.Value;
                    }
                }
            }
        }
    }
}
