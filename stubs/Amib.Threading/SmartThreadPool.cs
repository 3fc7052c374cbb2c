// Stand-in for SmartThreadPool (Amib.Threading), which NuGet does not serve. Only the members the
// product calls (017 ExchangeUploadManager, 012 DownloadManager/UploadManager/SyncMonitor), written
// from those callers: a work-item queue served by up to MaxThreads worker threads, which are made
// on demand and end after idleTimeout ms without work. Queued items run at once; Start() makes
// workers for whatever is still waiting.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Amib.Threading
{
    public delegate object WorkItemCallback(object state);

    public class SmartThreadPool
    {
        private const int DefaultIdleTimeout = 60 * 1000;
        private const int DefaultMaxThreads = 25;

        private readonly object m_Lock = new object();
        private readonly Queue<WorkItemCallback> m_Queue = new Queue<WorkItemCallback>();
        private readonly int m_IdleTimeout;
        private int m_MaxThreads;
        private int m_Threads;
        private int m_IdleThreads;

        public SmartThreadPool()
            : this(DefaultIdleTimeout, DefaultMaxThreads)
        {
        }

        public SmartThreadPool(int idleTimeout, int maxWorkerThreads)
        {
            if (maxWorkerThreads < 1)
                throw new ArgumentOutOfRangeException("maxWorkerThreads");
            m_IdleTimeout = idleTimeout;
            m_MaxThreads = maxWorkerThreads;
        }

        public int MaxThreads
        {
            get { lock (m_Lock) { return m_MaxThreads; } }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("value");
                lock (m_Lock)
                {
                    m_MaxThreads = value;
                    StartThreadsIfNeeded();
                }
            }
        }

        public void Start()
        {
            lock (m_Lock)
            {
                StartThreadsIfNeeded();
            }
        }

        public void QueueWorkItem(WorkItemCallback callback)
        {
            if (callback == null)
                throw new ArgumentNullException("callback");
            lock (m_Lock)
            {
                m_Queue.Enqueue(callback);
                if (m_IdleThreads > 0)
                    Monitor.Pulse(m_Lock);
                else
                    StartThreadsIfNeeded();
            }
        }

        // Called under m_Lock.
        private void StartThreadsIfNeeded()
        {
            while (m_Threads < m_MaxThreads && m_Queue.Count > m_IdleThreads)
            {
                m_Threads++;
                var thread = new Thread(WorkerLoop) { IsBackground = true, Name = "SmartThreadPool worker" };
                thread.Start();
            }
        }

        private void WorkerLoop()
        {
            while (true)
            {
                WorkItemCallback item;
                lock (m_Lock)
                {
                    while (m_Queue.Count == 0 || m_Threads > m_MaxThreads)
                    {
                        if (m_Threads > m_MaxThreads)
                        {
                            m_Threads--;
                            return;
                        }
                        m_IdleThreads++;
                        bool signalled = Monitor.Wait(m_Lock, m_IdleTimeout);
                        m_IdleThreads--;
                        if (!signalled && m_Queue.Count == 0)
                        {
                            m_Threads--;
                            return;
                        }
                    }
                    item = m_Queue.Dequeue();
                }

                try
                {
                    item(null);
                }
                catch (Exception)
                {
                    // A work item's exception stays with the work item; the worker goes on.
                }
            }
        }
    }
}
