/*
 * Entry point that registers the PDF connector COM class, signals a named "PDFConnectorReady"
 * event, and then runs a Windows Forms message loop with no form. The loop lasts until
 * Application.Exit is called, as PDFConnector.Exit does, after which the COM registration is
 * removed. Any exception is logged and Main returns normally.
 */
namespace DalmeDex.PDF.Connector
{
    using System;
    using System.Windows.Forms;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Security.AccessControl;
    using LeanManagedUtils;
    
    [ComVisible(false)]
    public class Program
    {
        private const string SD_STR_PDF_CONNECTOR_READY = "PDFConnectorReady";

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                Logger.Log.Debug("PDF Connector started with args: " + String.Join(" ", args));

                COMServer comServer = new COMServer();
                // The COM class is registered before the ready event is signalled, so a process
                // waiting on the event can create the object as soon as it wakes.
                comServer.Run();

                Logger.Log.Debug("PDF Connector ComServer was run successfully");

                EventWaitHandle pdfConnectorReadyEvent;
                // On XP the event is created with explicit access rules granting the current
                // domain user modify, synchronize and full control; elsewhere the default security
                // is used.
                if (!InstallInfo.IsXP)
                {
                    pdfConnectorReadyEvent = new EventWaitHandle(false, EventResetMode.AutoReset, SD_STR_PDF_CONNECTOR_READY);
                }
                else
                {
                    var user = Environment.UserDomainName + "\\" + Environment.UserName;
                    var eventWaitHandleSecurity = new EventWaitHandleSecurity();
                    eventWaitHandleSecurity.AddAccessRule(new EventWaitHandleAccessRule(user, EventWaitHandleRights.Modify | EventWaitHandleRights.Synchronize, AccessControlType.Allow));
                    eventWaitHandleSecurity.AddAccessRule(new EventWaitHandleAccessRule(user, EventWaitHandleRights.FullControl, AccessControlType.Allow));
                    bool bCreatedEvent;
                    pdfConnectorReadyEvent = new EventWaitHandle(false, EventResetMode.AutoReset, SD_STR_PDF_CONNECTOR_READY, out bCreatedEvent, eventWaitHandleSecurity);                    
                }

                Logger.Log.Debug("PDF Connector SD_STR_PDF_CONNECTOR_READY was set successfully");
  
                // The event is auto-reset, so setting it releases one waiting thread and then
                // clears, or stays signalled until the first wait if nobody is waiting yet.
                pdfConnectorReadyEvent.Set();
        
                // Blocks this STA thread in a message loop, which lets the registered COM object
                // be called, until Application.Exit is invoked.
                Application.Run();

                comServer.Stop();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("PDF Connector Threw an exception.", ex);
            }
        }
    }
}
