/*
 * Callbacks through which a session reports upload speed, bytes sent, internet and proxy state,
 * server time and socket errors, lets the host edit headers before a request, and obtains a token
 * and sync limits.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace GallaVia.Workspaces.Core
{
    public interface ISessionCallbacks
    {
        void UpdateUploadSpeed(float speed);

        void UpdateBytesSent(long bytes);

        /// <summary>
        /// Returns a RestartStatus, so the host tells the session whether renewal succeeded, failed
        /// or is pending.
        /// </summary>
        RestartStatus SessionIdExpired(string oldSid);

        void LostConnectionToTheInternet();

        void ReportProxyAuthenticationRequired();

        void EstablishedConnectionToTheInternet();

        void SetServerTime(DateTime serverTime);

        void BeforeSendingRequest(WebHeaderCollection webHeaderCollection);

        void WaitForRenewal();

        int? SyncDownloadLimit { get; }

        int? SyncUploadLimit { get; }

        string GetToken();

        void CaughtSocketException(SocketException socketException);
    }
}
