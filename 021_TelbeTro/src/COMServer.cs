/*
 * Registers the SollaNo type as a multiple-use COM class object for local and remote server
 * activation on Windows, and revokes it in Stop. Run must come before Stop, because Stop passes
 * back the cookie that Run stored.
 */
using System;
using System.Runtime.InteropServices;

namespace TelbeTro
{
    public class COMServer
    {
        private RegistrationServices m_RegServices = new RegistrationServices();
        /// <summary>
        /// Registration cookie; it stays 0 until Run registers on Windows.
        /// </summary>
        private int m_Cookie;

        public void Run()
        {
            // COM class registration does not exist off Windows (Mono throws); the engine goes on
            // without it.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            // MultipleUse lets one registered class object serve every client that connects.
            m_Cookie = m_RegServices.RegisterTypeForComClients(typeof(TelbeTro.SollaNo), RegistrationClassContext.LocalServer | RegistrationClassContext.RemoteServer , RegistrationConnectionType.MultipleUse);
        }

        public void Stop()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            m_RegServices.UnregisterTypeForComClients(m_Cookie);
        }

    }


}
