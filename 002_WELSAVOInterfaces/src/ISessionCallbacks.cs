/*
 * Lets the network session report upload speed, bytes sent, connectivity, proxy authentication and
 * server time back to its host, and ask the host for tokens, limits and renewal.
 */
using System.Net;
using System.Net.Sockets;

namespace WELSAVO.Interfaces
{
    public interface ISessionCallbacks
    {
        void UpdateUploadSpeed(float speed);
        void UpdateBytesSent(long bytes);
        RestartStatus SessionIdExpired(string oldSid);
        void LostConnectionToTheInternet();
        void ReportProxyAuthenticationRequired();
        void EstablishedConnectionToTheInternet();
        void SetServerTime(System.DateTime serverTime);
        void BeforeSendingRequest(WebHeaderCollection webHeaderCollection);
        void WaitForRenewal();
        /// <summary>
        /// This value is nullable; null means no limit value is given.
        /// </summary>
        int? SyncDownloadLimit { get; }
        int? SyncUploadLimit { get; }

        string GetToken();
        void CaughtSocketException(SocketException socketException);
    }
}
