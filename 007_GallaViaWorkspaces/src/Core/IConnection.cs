/*
 * Contract for the server connection. It exposes the server address with its host name and API
 * URL, stores proxy settings with the password held as a SecureString, and tests reachability
 * either with the saved settings or with candidate values passed as arguments.
 */
using System.Net;
using System.Security;

namespace GallaVia.Workspaces.Core
{
    public interface IConnection
    {
        string ServerUrl { get; set; }

        string ServerHostName { get; }

        string ServerApiUrl { get; }

        ProxyType ProxyType { get; }

        bool UseCredentials { get; }

        string SubdomainHostName { get; }

        void SaveProxySettings(ProxyType proxyType, string addr, string usr, SecureString pass, int port, bool useCredentials);

        bool ShouldAskUserForConnectionSettings();

        bool ShouldAskUserForProxyCredentials();

        /// <summary>
        /// The request is passed by ref, so an implementation may replace the request object
        /// itself, not only set its proxy.
        /// </summary>
        void ApplyProxySettings(ref HttpWebRequest request);

        ConnectionError TestConnectionSettings();

        ConnectionError TestConnectionSettings(ProxyType proxyType, bool useProxyAuthentication, string proxyUrl, string usr, SecureString pass, int port);

        ConnectionError TestConnectionSettings(string serverUrl, ProxyType proxyType, bool useProxyAuthentication, string proxyUrl, string usr, SecureString pass, int port);

        bool IsConnectedToInternet();

        bool IsConnectedToInternet2();
    }
}
