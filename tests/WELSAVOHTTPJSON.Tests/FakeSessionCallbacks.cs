using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using WELSAVO.Interfaces;

namespace WELSAVOHTTPJSON.Tests
{
    /// <summary>
    /// Records what the wire layer reports to its session. SessionIdExpired answers RestartAnswer
    /// and, on success, makes NewToken the token handed out next (as a re-sign-in does).
    /// </summary>
    internal sealed class FakeSessionCallbacks : ISessionCallbacks
    {
        public string Token;
        public string NewToken = "user=alice%40example.com&sid=renewed";
        public RestartStatus RestartAnswer = RestartStatus.Success;
        public readonly List<string> Calls = new List<string>();
        public DateTime? ServerTime;

        public FakeSessionCallbacks(string token) { Token = token; }

        public RestartStatus SessionIdExpired(string oldSid)
        {
            Calls.Add("SessionIdExpired:" + oldSid);
            if (RestartAnswer == RestartStatus.Success)
                Token = NewToken;
            return RestartAnswer;
        }

        public string GetToken() { return Token; }
        public void SetServerTime(DateTime serverTime) { ServerTime = serverTime; }
        public void LostConnectionToTheInternet() { Calls.Add("LostConnection"); }
        public void ReportProxyAuthenticationRequired() { Calls.Add("ProxyAuthenticationRequired"); }
        public void EstablishedConnectionToTheInternet() { Calls.Add("Established"); }
        public void CaughtSocketException(SocketException socketException) { Calls.Add("SocketException"); }
        public void UpdateUploadSpeed(float speed) { }
        public void UpdateBytesSent(long bytes) { }
        public void BeforeSendingRequest(WebHeaderCollection webHeaderCollection) { }
        public void WaitForRenewal() { }
        public int? SyncDownloadLimit { get { return null; } }
        public int? SyncUploadLimit { get { return null; } }
    }

    internal sealed class FakeProgress : IProgressChanged
    {
        public long Reported;
        public void OnProgressChanged(IFileRequestData fileRequestData, long totalBytes, int sentBytes) { Reported += sentBytes; }
        public bool Kill { get; set; }
        public string Hash { get; set; }
    }
}
