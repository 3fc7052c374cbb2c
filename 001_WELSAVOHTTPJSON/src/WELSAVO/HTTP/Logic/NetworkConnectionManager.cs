using System;
using System.Net;
using System.Net.NetworkInformation;

namespace WELSAVO.HTTP.Logic
{
    using WELSAVO.Interfaces;

    /// <summary>
    /// The connection to one server: its addresses, the proxy that reaches it and a test of both.
    /// The server address keeps the scheme and port it was given. Proxy settings are kept in the
    /// WELSAVO.SrvCalls user settings, so every connection made later reads the saved ones back.
    /// </summary>
    public class NetworkConnectionManager : IConnection
    {
        private const string SETTINGS_SECTION = "WELSAVO.SrvCalls.Settings";
        private const string API_PATH = "/api";
        // Answered without a session, so any HTTP answer shows that the server was reached.
        private const string TEST_CONNECTION_PATH = "/systemProperties";
        private const int TEST_CONNECTION_TIMEOUT = 30000;

        private string m_ServerUrl;
        private string m_ServerHostName;
        private string m_SubdomainHostName;

        private ProxyType m_ProxyType = ProxyType.AutoDetect;
        private string m_ProxyAddress = string.Empty;
        private string m_ProxyUsername = string.Empty;
        private string m_ProxyPassword = string.Empty;
        private int m_ProxyPort;
        private bool m_UseCredentials;

        private ConnectionError m_LastTestResult = ConnectionError.NoError;

        public NetworkConnectionManager(string serverUrl, string subDomainHost)
        {
            ServerUrl = serverUrl;
            m_SubdomainHostName = subDomainHost;
            LoadProxySettings();
        }

        /// <summary>
        /// scheme://host[:port] of the server. A value with no http(s) scheme is kept as given.
        /// </summary>
        public string ServerUrl
        {
            get { return m_ServerUrl; }
            set
            {
                Uri uri;
                if (TryGetServerUri(value, out uri))
                {
                    m_ServerUrl = uri.GetLeftPart(UriPartial.Authority);
                    m_ServerHostName = uri.Authority;
                }
                else
                {
                    m_ServerUrl = value;
                    m_ServerHostName = value;
                }
            }
        }

        private static bool TryGetServerUri(string serverUrl, out Uri uri)
        {
            return Uri.TryCreate(serverUrl, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// host[:port] without the scheme.
        /// </summary>
        public string ServerHostName
        {
            get { return m_ServerHostName; }
        }

        public string ServerApiUrl
        {
            get { return m_ServerUrl + API_PATH; }
        }

        public string SubdomainHostName
        {
            get { return m_SubdomainHostName; }
        }

        public string LastFoundProxyAddress
        {
            get { return m_ProxyAddress; }
        }

        public ProxyType ProxyType
        {
            get { return m_ProxyType; }
        }

        public bool UseCredentials
        {
            get { return m_UseCredentials; }
        }

        public void SaveProxySettings(ProxyType proxyType, string addr, string usr, string pass, int port, bool useCredentials)
        {
            m_ProxyType = proxyType;
            m_ProxyAddress = addr ?? string.Empty;
            m_ProxyUsername = usr ?? string.Empty;
            m_ProxyPassword = pass ?? string.Empty;
            m_ProxyPort = port;
            m_UseCredentials = useCredentials;

            try
            {
                PortableSettings settings = new PortableSettings(SETTINGS_SECTION);
                settings["UseProxy"] = m_ProxyType.ToString();
                settings["ProxyAddress"] = m_ProxyAddress;
                settings["ProxyUsername"] = m_ProxyUsername;
                settings["ProxyPassword"] = m_ProxyPassword;
                settings["ProxyPort"] = m_ProxyPort;
                settings["UseProxyCredentials"] = m_UseCredentials;
                settings.Save();
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Failed to save the proxy settings", ex);
            }
        }

        private void LoadProxySettings()
        {
            PortableSettings settings = new PortableSettings(SETTINGS_SECTION);
            ProxyType proxyType;
            if (Enum.TryParse(settings.GetStringSafe("UseProxy", m_ProxyType.ToString()), true, out proxyType))
                m_ProxyType = proxyType;
            m_ProxyAddress = settings.GetStringSafe("ProxyAddress", string.Empty);
            m_ProxyUsername = settings.GetStringSafe("ProxyUsername", string.Empty);
            m_ProxyPassword = settings.GetStringSafe("ProxyPassword", string.Empty);
            m_ProxyPort = settings.GetIntSafe("ProxyPort", 0);
            m_UseCredentials = settings.GetBoolSafe("UseProxyCredentials", false);
        }

        public bool ShouldAskUserForConnectionSettings()
        {
            return m_LastTestResult == ConnectionError.ProxyAuthenticationRequired;
        }

        public bool ShouldAskUserForProxyCredentials()
        {
            return m_LastTestResult == ConnectionError.ProxyAuthenticationRequired;
        }

        public void ApplyProxySettings(ref HttpWebRequest request)
        {
            request.Proxy = CreateProxy(m_ProxyType, m_UseCredentials, m_ProxyAddress, m_ProxyUsername, m_ProxyPassword, m_ProxyPort);
        }

        /// <summary>
        /// None: no proxy. AutoDetect: the system proxy. Explicit: the given host and port (a host
        /// given as an absolute URI takes the port too); with no host, no proxy.
        /// </summary>
        private static IWebProxy CreateProxy(ProxyType proxyType, bool useCredentials, string address, string usr, string pass, int port)
        {
            IWebProxy proxy;
            switch (proxyType)
            {
                case ProxyType.None:
                    return null;
                case ProxyType.Explicit:
                    {
                        if (string.IsNullOrEmpty(address))
                            return null;
                        Uri proxyUri;
                        if (Uri.TryCreate(address, UriKind.Absolute, out proxyUri) && !string.IsNullOrEmpty(proxyUri.Host))
                        {
                            UriBuilder builder = new UriBuilder(proxyUri);
                            if (port > 0)
                                builder.Port = port;
                            proxy = new WebProxy(builder.Uri);
                        }
                        else
                        {
                            proxy = port > 0 ? new WebProxy(address, port) : new WebProxy(address);
                        }
                        break;
                    }
                default:
                    proxy = WebRequest.GetSystemWebProxy();
                    break;
            }

            proxy.Credentials = useCredentials ? new NetworkCredential(usr, pass) : CredentialCache.DefaultCredentials;
            return proxy;
        }

        public ConnectionError TestConnectionSettings()
        {
            return TestConnectionSettings(m_ServerUrl, m_ProxyType, m_UseCredentials, m_ProxyAddress, m_ProxyUsername, m_ProxyPassword, m_ProxyPort);
        }

        public ConnectionError TestConnectionSettings(ProxyType proxyType, bool useProxyAuthentication, string proxyUrl, string usr, string pass, int port)
        {
            return TestConnectionSettings(m_ServerUrl, proxyType, useProxyAuthentication, proxyUrl, usr, pass, port);
        }

        /// <summary>
        /// Sends an unauthenticated GET of the system properties through the given proxy settings.
        /// Any HTTP answer but a 407 means the server was reached.
        /// </summary>
        public ConnectionError TestConnectionSettings(string serverUrl, ProxyType proxyType, bool useProxyAuthentication, string proxyUrl, string usr, string pass, int port)
        {
            ConnectionError result;
            bool viaProxy = false;
            try
            {
                // As ApiSession does, a server given without a scheme is reached over https.
                if (!serverUrl.Contains("http://") && !serverUrl.Contains("https://"))
                    serverUrl = "https://" + serverUrl;
                Uri serverUri;
                string apiUrl = (TryGetServerUri(serverUrl, out serverUri) ? serverUri.GetLeftPart(UriPartial.Authority) : serverUrl) + API_PATH;
                Uri uri = new Uri(apiUrl + "/2.0" + TEST_CONNECTION_PATH);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "GET";
                request.Timeout = TEST_CONNECTION_TIMEOUT;
                request.UserAgent = "WELSAVO_WINDOWS_" + DalmeDexRequest.DLL_VERSION;
                request.Proxy = CreateProxy(proxyType, useProxyAuthentication, proxyUrl, usr, pass, port);
                viaProxy = request.Proxy != null && !request.Proxy.IsBypassed(uri);

                using (request.GetResponse())
                {
                }
                result = ConnectionError.NoError;
            }
            catch (UriFormatException ex)
            {
                Logger.Log.WarnException("Connection test: invalid server address " + serverUrl, ex);
                result = ConnectionError.InvalidURI;
            }
            catch (WebException ex)
            {
                result = GetConnectionError(ex, viaProxy);
                Logger.Log.Warn("Connection test to {0} failed: {1} ({2})", serverUrl, result, ex.Status);
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Connection test to " + serverUrl + " failed", ex);
                result = ConnectionError.UnknownError;
            }

            m_LastTestResult = result;
            return result;
        }

        private static ConnectionError GetConnectionError(WebException ex, bool viaProxy)
        {
            HttpWebResponse response = ex.Response as HttpWebResponse;
            if (response != null)
            {
                using (response)
                {
                    return response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired
                        ? ConnectionError.ProxyAuthenticationRequired
                        : ConnectionError.NoError;
                }
            }

            switch (ex.Status)
            {
                case WebExceptionStatus.ProxyNameResolutionFailure:
                    return ConnectionError.ProxyServerNotFound;
                case WebExceptionStatus.NameResolutionFailure:
                case WebExceptionStatus.ConnectFailure:
                case WebExceptionStatus.Timeout:
                    return viaProxy ? ConnectionError.ApplicationServerNotFoundViaProxy : ConnectionError.ApplicationServerNotFound;
                case WebExceptionStatus.TrustFailure:
                case WebExceptionStatus.SecureChannelFailure:
                    return ConnectionError.UntrustedServer;
                default:
                    return ConnectionError.UnknownError;
            }
        }

        public bool IsConnectedToInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        public bool IsConnectedToInternet2()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
