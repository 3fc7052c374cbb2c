namespace LeanManagedUtils
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A thread-safe cache of CacheItem values by key. Reading a key that is not there gives
    /// default(TValue).
    /// </summary>
    public class CacheItemDictionary<TKey, TValue> : IDisposable
    {
        private readonly Dictionary<TKey, CacheItem<TValue>> m_items = new Dictionary<TKey, CacheItem<TValue>>();
        private readonly object m_lock = new object();

        public TValue this[TKey key]
        {
            get
            {
                TValue value;
                TryGetValue(key, out value);
                return value;
            }
            set
            {
                lock (m_lock)
                {
                    m_items[key] = new CacheItem<TValue>(value);
                }
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (m_lock)
            {
                CacheItem<TValue> item;
                if (m_items.TryGetValue(key, out item))
                {
                    value = item.Value;
                    return true;
                }
            }
            value = default(TValue);
            return false;
        }

        public bool Remove(TKey key)
        {
            lock (m_lock)
            {
                return m_items.Remove(key);
            }
        }

        public void Clear()
        {
            lock (m_lock)
            {
                m_items.Clear();
            }
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
