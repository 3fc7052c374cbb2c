/*
 * Lazily created singleton that hosts two named-pipe WCF services: CommonWCFServer under the
 * OfficeAddinWCFServer endpoint, and an Exchange service at the Consts pipe address. The Instance
 * getter registers the new object with Sessions, and CloseServer clears that reference. A later
 * Instance read does not restore the reference, because registration only happens on creation.
 * StartServer sets m_Started and CloseServer resets it, so repeated StartServer calls do nothing
 * between closes.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex.WCFUtils;

namespace TelbeTro
{
    public class NotificationsWCFServer : INotificationsWCFServer
    {
        /// <summary>
        /// Created on the first Instance read and never set back to null.
        /// </summary>
        private static NotificationsWCFServer m_Instance;

        private ServiceHost m_NotificationsServerHost;

        // The Outlook add-in's Exchange service, on the same pipe address.
        private ServiceHost m_ExchangeServiceHost;

        /// <summary>
        /// Set before the hosts open, so a start that throws still leaves it true until CloseServer
        /// runs.
        /// </summary>
        private bool m_Started;


        private NotificationsWCFServer()
        {
        }

        public static NotificationsWCFServer Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new NotificationsWCFServer();
                    // Runs only on first creation; this is the one place Sessions is given the
                    // reference.
                    Sessions.Instance.TheNotificationsWCFServer = m_Instance;
                }

                return m_Instance;
            }
        }

        public void Init()
        {
        }

        public void StartServer()
        {
            Logger.Log.Info("Entering WCF Notifications StartServer");
            if (m_Started)
            {
                Logger.Log.Info("WCF Notifications StartServer - m_Started == true. returning");
                return;
            }

            m_Started = true;


            if (m_NotificationsServerHost == null)
                Logger.Log.Info("WCF Notifications StartServer - m_NotificationsServerHost == null");
            else
                Logger.Log.Info("WCF Notifications StartServer - m_NotificationsServerHost.State = " + m_NotificationsServerHost.State);


            // A host still Opened is reused, and a host in any other state (Closed, Faulted or
            // never built) is replaced with a new one.
            if (m_NotificationsServerHost == null || m_NotificationsServerHost.State != CommunicationState.Opened)
            {
                try
                {
                    Logger.Log.Info(string.Format("Starting service: {0}", "OfficeAddinWCFServer"));

                    m_NotificationsServerHost = new ServiceHost(typeof(CommonWCFServer), new Uri("net.pipe://localhost/{8BE2A056-125B-4FFF-823F-7CF77174BAE6}"));

                    // Makes faults sent to clients carry exception details, whether or not the
                    // description already has a debug behavior.
                    var debug = m_NotificationsServerHost.Description.Behaviors.Find<ServiceDebugBehavior>();

                    if (debug == null)
                    {
                        m_NotificationsServerHost.Description.Behaviors.Add(new ServiceDebugBehavior { IncludeExceptionDetailInFaults = true });
                    }
                    else
                    {
                        if (!debug.IncludeExceptionDetailInFaults)
                        {
                            debug.IncludeExceptionDetailInFaults = true;
                        }
                    }

                    // ServiceHost.Close() doesn't wait until all the sessions are closed.
                    // In this situation, trying to open an already opened service might result in an exception
                    // ServiceHost.State = Opened, until all the sessions are closed or not. 
                    m_NotificationsServerHost.AddServiceEndpoint(typeof(ICommonWCFServer), new CustomNamedPipeBinding(), "OfficeAddinWCFServer"); 

                    // The first host is opened before the Exchange host is built. If the Exchange
                    // host then fails, the first host stays open and the exception is logged and
                    // rethrown.
                    m_NotificationsServerHost.Open();

                    // Rebuilt on every start that reaches this point, without checking its earlier
                    // state.
                    m_ExchangeServiceHost = new ServiceHost(typeof(GarriRex.Exchange.ExchangeService), new Uri(Consts.OFFICE_ADDIN_PIPE_LOCALHOST));
                    m_ExchangeServiceHost.AddServiceEndpoint(typeof(ExchangeAPI.Interfaces.IExchangeService), new CustomNamedPipeBinding(), Consts.EXCHANGE_SERVICE_SUFFIX);
                    m_ExchangeServiceHost.Open();

                    Logger.Log.Info("Notifications WCF Service started");
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Notifications WCF Service start failed.", ex);
                    throw;
                }
            }
        }

        public void CloseServer()
        {
            Logger.Log.Info(string.Format("Stopping service: {0}", "OfficeAddinWCFServer"));

            // Cleared before the hosts close, so Sessions drops the reference even if a Close call
            // throws.
            Sessions.Instance.TheNotificationsWCFServer = null;

            if (m_NotificationsServerHost != null && m_NotificationsServerHost.State == CommunicationState.Opened)
            {
                m_NotificationsServerHost.Close();
                ((IDisposable)m_NotificationsServerHost).Dispose();
            }
            if (m_ExchangeServiceHost != null && m_ExchangeServiceHost.State == CommunicationState.Opened)
            {
                m_ExchangeServiceHost.Close();
            }
            // Reset so that the next StartServer goes through the full start sequence again.
            m_Started = false;

            Logger.Log.Info("Services stopped");
        }
    }
}
