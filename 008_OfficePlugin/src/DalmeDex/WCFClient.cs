/*
 * Keeps a single process-wide WCF channel to a local named-pipe service that receives document
 * notifications. The channel factory is created on first use. The CommonWCFServer getter reuses
 * the current channel while it is Opened or Opening and creates a new one otherwise. Setting the
 * property to null makes the next get build a fresh channel.
 */
using System.ServiceModel;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex
{
    [System.Runtime.InteropServices.ComVisible(false)]
    class WCFClient
    {
        static ICommonWCFServer m_NotificationsWCFServer;
        static ChannelFactory<ICommonWCFServer> m_pipeFactory;

        /// <summary>
        /// Lazily builds the factory without its own lock; in the code shown it is only reached
        /// inside the CommonWCFServer lock.
        /// </summary>
        static ChannelFactory<ICommonWCFServer> PipeFactory
        {
            get
            {
                if (m_pipeFactory == null)
                {
                    m_pipeFactory = new ChannelFactory<ICommonWCFServer>(new NetNamedPipeBinding(), new EndpointAddress("net.pipe://localhost/{8BE2A056-125B-4FFF-823F-7CF77174BAE6}/OfficeAddinWCFServer"));
                }
                return m_pipeFactory;
            }
        }

        protected static object m_CommonWCFServerLock = new object();
        public static ICommonWCFServer CommonWCFServer
        {
            get
            {
                lock (m_CommonWCFServerLock)
                {
                    if (m_NotificationsWCFServer == null)
                    {
                        m_NotificationsWCFServer = PipeFactory.CreateChannel();
                    }
                    else
                    {
                        // A channel that is Faulted, Closed or still in the Created state is
                        // replaced rather than reused.
                        CommunicationState state = ((ICommunicationObject)m_NotificationsWCFServer).State;
                        if ((state == CommunicationState.Opened) || (state == CommunicationState.Opening))
                        {
                            // it is ok
                        }
                        else
                        {
                            m_NotificationsWCFServer = PipeFactory.CreateChannel();
                        }
                    }
                    return m_NotificationsWCFServer;
                }
            }
            // Callers set null after a failed send to force the getter to create a new channel.
            set
            {
                m_NotificationsWCFServer = value;
            }
        }
    }
}
