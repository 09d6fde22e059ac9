// Stand-in for the OblaLio CAD host: collection helpers and extension methods (OblaLio.Collections). Not the real host.
namespace OblaLio.Collections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class CollectionHelper
    {
        /// <summary>
        /// Adds the item when the collection does not hold it yet; returns true when added.
        /// </summary>
        public static bool AddUnique<T>(this ICollection<T> collection, T item)
        {
            if (collection.Contains(item))
            {
                return false;
            }

            collection.Add(item);
            return true;
        }

        /// <summary>
        /// Adds each item the collection does not hold yet; returns the number added.
        /// </summary>
        public static int AddUnique<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (items == null)
            {
                return 0;
            }

            int added = 0;
            foreach (T item in items.ToList())
            {
                if (AddUnique(collection, item))
                {
                    added++;
                }
            }

            return added;
        }

        /// <summary>
        /// Adds an item that is expected not to be there yet (a second add of the same item is ignored).
        /// </summary>
        public static void AddAssertUnique<T>(this ICollection<T> collection, T item)
        {
            if (!collection.Contains(item))
            {
                collection.Add(item);
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            foreach (T item in items.ToList())
            {
                collection.Add(item);
            }
        }

        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// The first member, or the default value for an empty collection.
        /// </summary>
        public static T GetFirstMember<T>(this IEnumerable<T> items)
        {
            return items == null ? default(T) : items.FirstOrDefault();
        }
    }

    /// <summary>
    /// An unordered set of unique items.
    /// </summary>
    public class Set<T> : ICollection<T>
    {
        private readonly HashSet<T> _items;

        public Set()
        {
            _items = new HashSet<T>();
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(T item)
        {
            _items.Add(item);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return _items.Remove(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A dictionary holding a collection of values per key.
    /// </summary>
    public class MultiValueDictionary<TKey, TValue> : IEnumerable<KeyValuePair<TKey, ICollection<TValue>>>
    {
        private readonly Dictionary<TKey, ICollection<TValue>> _items = new Dictionary<TKey, ICollection<TValue>>();

        public MultiValueDictionary()
        {
        }

        public MultiValueDictionary(MultiValueDictionary<TKey, TValue> other)
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in other._items)
            {
                _items.Add(pair.Key, new List<TValue>(pair.Value));
            }
        }

        public ICollection<TKey> Keys
        {
            get { return _items.Keys; }
        }

        public void AddRange(TKey key, IEnumerable<TValue> values)
        {
            ICollection<TValue> existing;
            if (!_items.TryGetValue(key, out existing))
            {
                existing = new List<TValue>();
                _items.Add(key, existing);
            }

            if (values != null)
            {
                foreach (TValue value in values)
                {
                    existing.Add(value);
                }
            }
        }

        public void AddRange(MultiValueDictionary<TKey, TValue> other)
        {
            foreach (KeyValuePair<TKey, ICollection<TValue>> pair in other._items)
            {
                AddRange(pair.Key, pair.Value);
            }
        }

        public bool TryGetValues(TKey key, out ICollection<TValue> values)
        {
            return _items.TryGetValue(key, out values);
        }

        public void Clear()
        {
            _items.Clear();
        }

        public IEnumerator<KeyValuePair<TKey, ICollection<TValue>>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
