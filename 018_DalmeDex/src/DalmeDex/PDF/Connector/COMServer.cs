using System;
using System.Runtime.InteropServices;

namespace DalmeDex.PDF.Connector
{
    [ComVisible(false)]
    public class COMServer
    {
        RegistrationServices m_RegServices = new RegistrationServices();
        int m_Cookie;

        public void Run()
        {
            // COM class registration exists only on Windows (Mono throws NotImplementedException),
            // so elsewhere the connector runs its message loop without it.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            // MultipleUse lets one running process serve all clients. The cookie must be kept,
            // because Stop needs it to revoke this registration.
            m_Cookie = m_RegServices.RegisterTypeForComClients(typeof(PDFConnector),  RegistrationClassContext.LocalServer | RegistrationClassContext.RemoteServer, RegistrationConnectionType.MultipleUse);
        }

        public void Stop()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            m_RegServices.UnregisterTypeForComClients(m_Cookie);
        }
    }
}
