// Stand-in for AddinExpress.MSO.ADXAddinModule (Add-in Express), not the vendor's code: the members
// the add-ins call, plus host-side methods (OnConnection, OnStartupComplete, ...; also through
// Extensibility.IDTExtensibility2, DeliverPostedMessages) through which a test or example plays
// the Office host that loads the module.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Extensibility;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);

    public delegate void ADXRibbonBeforeLoad_EventHandler(object sender, ADXRibbonBeforeLoadEventArgs e);

    public delegate void ADXSendMessage_EventHandler(object sender, ADXSendMessageEventArgs e);

    [Flags]
    public enum ADXOfficeHostApp
    {
        ohaOutlook = 1,
        ohaWord = 2,
        ohaExcel = 4,
        ohaPowerPoint = 8
    }

    /// <summary>A message the module posted to itself with SendMessage, delivered later by the host.</summary>
    public class ADXSendMessageEventArgs : EventArgs
    {
        public ADXSendMessageEventArgs(int message)
        {
            Message = message;
        }

        public int Message { get; private set; }
    }

    public class ADXRibbonBeforeLoadEventArgs : EventArgs
    {
        public ADXRibbonBeforeLoadEventArgs(string xml)
        {
            Xml = xml;
        }

        /// <summary>Ribbon XML handed to the host; handlers may replace it.</summary>
        public string Xml { get; set; }
    }

    public class ADXAddinModule : Component, IDTExtensibility2
    {
        private readonly Queue<int> m_PostedMessages = new Queue<int>();

        /// <summary>The module most recently created in this process (the one the host loaded).</summary>
        public static ADXAddinModule CurrentInstance { get; private set; }

        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public object HostApplication { get; private set; }
        public string AddinName { get; set; }
        public bool RegisterForAllUsers { get; set; }
        public string PageTitle { get; set; }
        public string PageType { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinBeginShutdown;
        public event ADXEvents_EventHandler AddinFinalize;
        public event ADXRibbonBeforeLoad_EventHandler OnRibbonBeforeLoad;
        public event ADXSendMessage_EventHandler OnSendMessage;

        /// <summary>Posts a message to the module; OnSendMessage raises it once the host gets to it (DeliverPostedMessages).</summary>
        public void SendMessage(int message)
        {
            lock (m_PostedMessages)
            {
                m_PostedMessages.Enqueue(message);
            }
        }

        public virtual IContainer GetContainer()
        {
            return null;
        }

        public virtual void UninstallControls()
        {
        }

        /// <summary>COM registration is the Office installer's job; the stand-in has no registry of add-ins.</summary>
        public static void ADXRegister(Type t)
        {
            throw new NotSupportedException("COM registration of " + t + " is not available in the stand-in host");
        }

        public static void ADXUnregister(Type t)
        {
            throw new NotSupportedException("COM unregistration of " + t + " is not available in the stand-in host");
        }

        // ---- host side: what the Office application does to a loaded add-in ----

        public void OnConnection(object application)
        {
            HostApplication = application;
            AddinInitialize?.Invoke(this, EventArgs.Empty);
        }

        public void OnStartupComplete()
        {
            AddinStartupComplete?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Asks the add-in for its ribbon XML, starting from <paramref name="xml"/>.</summary>
        public string RaiseRibbonBeforeLoad(string xml)
        {
            var args = new ADXRibbonBeforeLoadEventArgs(xml);
            OnRibbonBeforeLoad?.Invoke(this, args);
            return args.Xml;
        }

        /// <summary>Host side: the ribbon buttons the module placed in its container.</summary>
        public IEnumerable<ADXRibbonButton> RibbonButtons
        {
            get
            {
                var container = GetContainer();
                return container == null ? Enumerable.Empty<ADXRibbonButton>() : container.Components.OfType<ADXRibbonButton>().ToList();
            }
        }

        public void OnBeginShutdown()
        {
            AddinBeginShutdown?.Invoke(this, EventArgs.Empty);
        }

        public void OnDisconnection()
        {
            AddinFinalize?.Invoke(this, EventArgs.Empty);
            HostApplication = null;
        }

        /// <summary>Host side: the host's message loop reaches the messages posted with SendMessage.</summary>
        public void DeliverPostedMessages()
        {
            while (true)
            {
                int message;
                lock (m_PostedMessages)
                {
                    if (m_PostedMessages.Count == 0)
                    {
                        return;
                    }
                    message = m_PostedMessages.Dequeue();
                }
                OnSendMessage?.Invoke(this, new ADXSendMessageEventArgs(message));
            }
        }

        // ---- host side through the COM add-in interface ----

        void IDTExtensibility2.OnConnection(object Application, ext_ConnectMode ConnectMode, object AddInInst, ref Array custom)
        {
            OnConnection(Application);
        }

        void IDTExtensibility2.OnDisconnection(ext_DisconnectMode RemoveMode, ref Array custom)
        {
            OnDisconnection();
        }

        void IDTExtensibility2.OnAddInsUpdate(ref Array custom)
        {
        }

        void IDTExtensibility2.OnStartupComplete(ref Array custom)
        {
            OnStartupComplete();
        }

        void IDTExtensibility2.OnBeginShutdown(ref Array custom)
        {
            OnBeginShutdown();
        }
    }
}
