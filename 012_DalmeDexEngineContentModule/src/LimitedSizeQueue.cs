using System;
using System.Collections.Generic;
using System.Linq;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>A very simple thread-safe limited-size queue</summary>
    internal class LimitedSizeQueue<T>
        where T: IEquatable<T>
    {
        #region Members

        private int m_Limit;
        private List<T> m_queue = new List<T>();
        private readonly object m_Lock = new object();

        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of LimitedSizeQueue</summary>
        /// <param name="limit">The Limit.</param>
        public LimitedSizeQueue(int limit)
        {
            m_Limit = limit;
        }

        #endregion

        #region Public Methods

        /// <summary>Enqueues the specified item.</summary>
        /// <param name="t">The item.</param>
        public void Enqueue(T t)
        {
            lock (m_Lock)
            {
                // A duplicate is moved rather than added again, so the count stays the same and
                // nothing is dropped. Equality comes from IEquatable<T>.
                if (m_queue.Contains(t))
                { 
                    //move item to the last position 
                    m_queue.Remove(t);
                    m_queue.Add(t);
                    return;
                }

                m_queue.Add(t);
                // Only one item is added per call, so removing a single item keeps Count at or
                // below the limit. With a limit of 3, adding a fourth item drops the oldest one.
                if (m_queue.Count > m_Limit)
                {
                    m_queue.RemoveAt(0);
                }
            }
        }

        /// <summary>Dequeues an item.</summary>
        /// <returns>The oldest item in the queue.</returns>
        public T Dequeue()
        {
            lock (m_Lock)
            {
                // An empty queue throws ArgumentOutOfRangeException here rather than returning a
                // default value.
                var t = m_queue[0];
                m_queue.RemoveAt(0);
                return t;
            }
        }

        /// <summary>Returns the underlying array.</summary>
        public T[] ToArray()
        {
            lock (m_Lock)
            {
                // Returns a copy taken under the lock, so callers can iterate it while other
                // threads enqueue.
                return m_queue.ToArray();
            }
        }

        #endregion
    }
}
