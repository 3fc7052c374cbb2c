/*
 * Lazily created singleton that hosts one named-pipe WCF service, CommonWCFServer under the
 * PDFWCFServer endpoint. It uses the same start and close sequence as NotificationsWCFServer. The
 * Instance getter registers the object with Sessions only on first creation, and CloseServer
 * clears that reference again. m_Started makes repeated StartServer calls do nothing until
 * CloseServer resets it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex.WCFUtils;

namespace TelbeTro
{
    public class PDFWCFServer : IPDFWCFServer
    {
        private static PDFWCFServer m_Instance;

        private ServiceHost m_PDFServerHost;

        /// <summary>
        /// Set before the host opens, so a failed start leaves it true and blocks retries until
        /// CloseServer.
        /// </summary>
        private bool m_Started;


        private PDFWCFServer()
        {
        }

        public static PDFWCFServer Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new PDFWCFServer();
                    // Only first creation registers with Sessions, so after CloseServer the
                    // reference stays null.
                    Sessions.Instance.ThePDFWCFServer = m_Instance;
                }

                return m_Instance;
            }
        }

        public void Init()
        {
        }

        public void StartServer()
        {
            Logger.Log.Info("Entering WCF PDF StartServer");
            if (m_Started)
            {
                Logger.Log.Info("WCF PDF StartServer - m_Started == true. returning");
                return;
            }

            m_Started = true;


            if (m_PDFServerHost == null)
                Logger.Log.Info("WCF PDF StartServer - m_PDFServerHost == null");
            else
                Logger.Log.Info("WCF PDF StartServer - m_PDFServerHost.State = " + m_PDFServerHost.State);


            // An already Opened host is reused, and any other state gets a newly built host.
            if (m_PDFServerHost == null || m_PDFServerHost.State != CommunicationState.Opened)
            {
                try
                {
                    Logger.Log.Info(string.Format("Starting service: {0}", "PDFWCFServer"));

                    m_PDFServerHost = new ServiceHost(typeof(CommonWCFServer), new Uri("net.pipe://localhost/{ECA180DD-F573-4D83-975A-79B989F92478}"));

                    // Adds a debug behavior, or updates the existing one, so faults carry
                    // exception details back to clients.
                    var debug = m_PDFServerHost.Description.Behaviors.Find<ServiceDebugBehavior>();

                    if (debug == null)
                    {
                        m_PDFServerHost.Description.Behaviors.Add(new ServiceDebugBehavior { IncludeExceptionDetailInFaults = true });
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

                    var binding = new CustomNamedPipeBinding() { ReceiveTimeout = TimeSpan.MaxValue };

                    // The binding's ReceiveTimeout is TimeSpan.MaxValue, so WCF does not drop an
                    // idle session for lack of incoming messages. The notifications host does not
                    // set this timeout.
                    m_PDFServerHost.AddServiceEndpoint(typeof(ICommonWCFServer), binding, "PDFWCFServer");

                    m_PDFServerHost.Open();

                    Logger.Log.Info("PDF WCF Service started");
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("PDF WCF Service start failed.", ex);
                    throw;
                }
            }
        }

        public void CloseServer()
        {
            Logger.Log.Info(string.Format("Stopping service: {0}", "PDFWCFServer"));

            // Cleared before closing, so Sessions drops the reference even if Close throws.
            Sessions.Instance.ThePDFWCFServer = null;

            if (m_PDFServerHost != null && m_PDFServerHost.State == CommunicationState.Opened)
            {
                m_PDFServerHost.Close();
                ((IDisposable)m_PDFServerHost).Dispose();
            }
            // Reset so that the next StartServer rebuilds or reuses the host again.
            m_Started = false;

            Logger.Log.Info("Services stopped");
        }
    }
}
