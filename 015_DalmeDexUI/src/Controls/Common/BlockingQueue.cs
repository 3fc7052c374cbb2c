using System;
using System.Collections.Generic;
using System.Threading;

namespace DalmeDex.UI.Controls.Common
{
    /// <summary>
    /// A queue whose Dequeue waits for an item. After Stop, Dequeue returns default(T) (null) once
    /// the queue is empty; after Dispose it throws ObjectDisposedException.
    /// </summary>
    public class BlockingQueue<T> : IDisposable
    {
        private readonly Queue<T> m_Queue = new Queue<T>();
        private readonly object m_Lock = new object();
        private bool m_Disposed;

        public bool Stopped { get; private set; }

        public void Enqueue(T item)
        {
            lock (m_Lock)
            {
                ThrowIfDisposed();
                m_Queue.Enqueue(item);
                Monitor.PulseAll(m_Lock);
            }
        }

        public T Dequeue()
        {
            lock (m_Lock)
            {
                while (true)
                {
                    ThrowIfDisposed();
                    if (m_Queue.Count > 0)
                    {
                        return m_Queue.Dequeue();
                    }
                    if (Stopped)
                    {
                        return default(T);
                    }
                    Monitor.Wait(m_Lock);
                }
            }
        }

        public void Stop()
        {
            lock (m_Lock)
            {
                Stopped = true;
                Monitor.PulseAll(m_Lock);
            }
        }

        public void Dispose()
        {
            lock (m_Lock)
            {
                m_Disposed = true;
                m_Queue.Clear();
                Monitor.PulseAll(m_Lock);
            }
        }

        private void ThrowIfDisposed()
        {
            if (m_Disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }
    }
}
