/*
 * Supplies the single WCF channel to a local named-pipe service that every PDFConnector method
 * calls through. The getter, under a lock, returns the current channel while it is opened or
 * opening and otherwise creates a new one from a lazily built ChannelFactory. Callers reset the
 * channel by assigning null after a failure, which forces the next get to create a fresh channel.
 */
namespace DalmeDex.PDF.Connector
{
    using System.ServiceModel;
    using System.Xml;
    using DalmeDex.Engine.ManagedInterfaces;
    using System.Resources;
    using MelreVan.Properties;
    using System.Runtime.InteropServices;
    
    [ComVisible(false)]
    class WCFClient
    {
        private static ICommonWCFServer m_CommonWCFServer;
        protected static object m_CommonWCFServerLock = new object();
        
        private static ChannelFactory<ICommonWCFServer> m_pipeFactory;
        /// <summary>
        /// Built once on first use and then reused; it is only reached from the CommonWCFServer
        /// getter, under that getter's lock.
        /// </summary>
        private static ChannelFactory<ICommonWCFServer> PipeFactory
        {
            get
            {
                if (m_pipeFactory == null)
                {
                    var binding = new NetNamedPipeBinding();
                    // Size limits and reader quotas are raised to int.MaxValue so that large
                    // license strings and decrypted PDF byte arrays fit in a single message.
                    binding.MaxBufferPoolSize = 0;
                    binding.MaxBufferSize = int.MaxValue;
                    binding.MaxReceivedMessageSize = int.MaxValue;
                    var quotas = new XmlDictionaryReaderQuotas();
                    quotas.MaxStringContentLength = int.MaxValue;
                    quotas.MaxArrayLength = int.MaxValue;
                    quotas.MaxBytesPerRead = int.MaxValue;
                    quotas.MaxDepth = int.MaxValue;
                    quotas.MaxNameTableCharCount = int.MaxValue;
                    // The reader quotas are assigned through reflection on the binding's
                    // ReaderQuotas property rather than by a direct property set.
                    binding.GetType().GetProperty("ReaderQuotas").SetValue(binding, quotas, null);

                    m_pipeFactory = new ChannelFactory<ICommonWCFServer>(binding, new EndpointAddress("net.pipe://localhost/{ECA180DD-F573-4D83-975A-79B989F92478}/PDFWCFServer"));
                }

                return m_pipeFactory;
            }
        }

        public static ICommonWCFServer CommonWCFServer
        {
            get
            {
                lock (m_CommonWCFServerLock)
                {
                    if (m_CommonWCFServer == null)
                    {
                        m_CommonWCFServer = PipeFactory.CreateChannel();
                    }
                    else
                    {
                        CommunicationState commonWCFServerState = ((ICommunicationObject)(m_CommonWCFServer)).State;
                        // Any other state, including Created, Faulted and Closed, falls through
                        // and is replaced by a new channel.
                        if (commonWCFServerState == CommunicationState.Opened || commonWCFServerState == CommunicationState.Opening)
                        {
                            return m_CommonWCFServer;
                        }

                        m_CommonWCFServer = PipeFactory.CreateChannel();
                    }

                    return m_CommonWCFServer;
                }
            }
            // The setter does not take the lock; assigning null makes the next get build a new
            // channel.
            set
            {
                m_CommonWCFServer = value;
            }
        }
    }
}
