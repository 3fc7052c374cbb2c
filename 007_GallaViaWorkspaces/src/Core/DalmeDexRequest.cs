/*
 * Builds and sends HTTP requests to a versioned API through HttpWebRequest. It handles plain verb
 * requests with an optional UTF-8 body, and multipart/form-data POSTs built from a byte buffer, a
 * local file or an in-memory array sent in chunks. Each send method first waits for any session
 * renewal and takes the newest token from the callbacks. It then builds the request, inserting the
 * API version after "/api" and adding subdomain, session and device headers, sends it, records
 * server time and duration, and returns the body, a stream or the response. An unauthorized
 * response with an invalid-token signal triggers one session renewal and a recursive retry. Other
 * WebExceptions are reported to the callbacks and rethrown as ServerException, and any other
 * exception is wrapped in BaseException.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Cache;
using System.Net.Security;
using System.Reflection;
using System.Text;
using System.Web;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Logger;

namespace GallaVia.Workspaces.Core
{
    public class DalmeDexRequest
    {
        public const string CONTENT_TYPE_JSON = "application/json";
        /// <summary>
        /// Content type of the file part written by GetRequestMessage into every multipart upload
        /// built here.
        /// </summary>
        private const string CONTENT_TYPE_OCTET = "application/octet-stream";
        /// <summary>
        /// Hands the response's Date header to the callbacks' SetServerTime when it parses as a
        /// DateTime; a missing or unparsable header, or a null callback object, leaves the server
        /// time untouched.
        /// </summary>
        private void SaveServerTime(HttpWebResponse response)
        {
            if (response.Headers[@"Date"] != null && m_Callbacks != null)
            {
                DateTime serverTime;
                if (DateTime.TryParse(response.Headers[@"Date"], out serverTime))
                    m_Callbacks.SetServerTime(serverTime);
            }
        }
        /// <summary>
        /// With an sid and callbacks, every send refreshes the token before building the request,
        /// and an unauthorized answer can trigger a session renewal and a retry.
        /// </summary>
        public DalmeDexRequest(IConnection connection, string sid, ISessionCallbacks stats)
        {
            m_Connection = connection;
            m_SID = sid;
            m_Callbacks = stats;
        }

        /// <summary>
        /// The product version of the file behind the executing assembly, appended to a fixed
        /// prefix; FileVersionInfo reads it from disk on each access.
        /// </summary>
        public static string UserAgent
        {
            get { return "WELSAVO_WINDOWS_" + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion; }
        }

        /// <summary>
        /// Attached only to requests built by GetPlainWebRequest; the multipart requests from the
        /// private GetWebRequest are sent without it.
        /// </summary>
        public CookieContainer CookieContainer { get; set; }

        /// <summary>
        /// Defaults to false and, like CookieContainer, is copied only onto requests built by
        /// GetPlainWebRequest.
        /// </summary>
        public bool AllowAutoRedirect
        {
            get { return m_AllowAutoRedirect; }
            set { m_AllowAutoRedirect = value; }
        }

        private StringBuilder m_SyncObject = new StringBuilder();
        /// <summary>
        /// Sent as the session header; before each send it is replaced by any non-empty token the
        /// callbacks return, so a renewed token is used without rebuilding this object.
        /// </summary>
        private string m_SID;
        /// <summary>
        /// 256 KiB, used as both the read size and the write size when uploading a local file
        /// through UploadStream.
        /// </summary>
        private int m_UploadChunkSize = 256 * 1024;
        /// <summary>
        /// Smoothed upload speed in kibibytes per millisecond, kept across uploads made through
        /// this instance and pushed to the callbacks after every chunk.
        /// </summary>
        private float m_UploadSpeed;
        private const APIVersion m_DefaultVersion = APIVersion.v3_0;
        /// <summary>
        /// Required by every path: it supplies the subdomain header, applies proxy settings to each
        /// request and is asked to test the connection after a WebException. It is used without a
        /// null check.
        /// </summary>
        private IConnection m_Connection;
        /// <summary>
        /// Null with the two constructors that take no callbacks; every use here is null-checked,
        /// so those instances skip token refresh, renewal retries, throttling and all event
        /// reporting.
        /// </summary>
        private ISessionCallbacks m_Callbacks;
        /// <summary>
        /// Local clock time just before the response is requested; the difference to the response
        /// arrival gives m_RequestServerTimeSeconds.
        /// </summary>
        private DateTime m_RequestStartTime = DateTime.MinValue;
        private double m_RequestServerTimeSeconds = 0;
        /// <summary>
        /// Starts true and is set to false before the first renewal retry; nothing here sets it
        /// back. After that, an unauthorized answer on this instance is marked Failure without
        /// another renewal.
        /// </summary>
        private bool m_shouldRefreshSid = true;
        /// <summary>
        /// The request most recently built. The private multipart GetWebRequest also assigns it, so
        /// Abort can cancel an upload while its body is still being written.
        /// </summary>
        private HttpWebRequest m_InnerRequest;
        private bool m_AllowAutoRedirect;
        /// <summary>
        /// When true, each send replaces the process-wide
        /// ServicePointManager.ServerCertificateValidationCallback, so the setting also applies to
        /// every other HttpWebRequest in the application domain.
        /// </summary>
        private bool m_useServerCertificateValidationCallback = false;

        /// <summary>
        /// Without an sid the session header is never added, and without callbacks no renewal or
        /// connection events happen.
        /// </summary>
        public DalmeDexRequest(IConnection connection)
        {
            m_Connection = connection;
        }

        /// <summary>
        /// Same as the single-argument constructor, but may switch on the certificate callback that
        /// is installed before each send.
        /// </summary>
        public DalmeDexRequest(IConnection connection, bool useServerCertificateValidationCallback)
        {
            m_Connection = connection;
            m_useServerCertificateValidationCallback = useServerCertificateValidationCallback;
        }

        /// <summary>
        /// Full form: session token, callbacks and the certificate callback switch.
        /// </summary>
        public DalmeDexRequest(IConnection connection, string sid, ISessionCallbacks stats,
            bool useServerCertificateValidationCallback)
        {
            m_Connection = connection;
            m_SID = sid;
            m_Callbacks = stats;
            m_useServerCertificateValidationCallback = useServerCertificateValidationCallback;
        }

        /// <summary>
        /// Uploads buffer as a multipart POST and returns the response body as a string. On a
        /// renewal retry the same buffer is rebuilt into a new request.
        /// </summary>
        public async System.Threading.Tasks.Task<string> HttpGetWebResponse(string url, byte[] buffer,
            APIVersion version, string fileName)
        {
            try
            {
                // Refreshes the token only when an sid was given and callbacks exist. An empty
                // GetToken result keeps the current sid rather than clearing it.
                if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                {
                    WaitForSessionRenewal();
                    var newSid = m_Callbacks.GetToken();
                    if (!string.IsNullOrEmpty(newSid))
                        m_SID = newSid;
                }
                // The whole multipart body is written to the request stream inside this call. The
                // upload time therefore falls before m_RequestStartTime and is not part of the
                // logged duration.
                m_InnerRequest = await CreateUploadFileWebRequest(url, buffer, version, fileName);

                if (m_useServerCertificateValidationCallback)
                {
                    // Accepts a server certificate only when the platform reported no SSL policy
                    // errors at all.
                    ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                }
                
                m_RequestStartTime = DateTime.Now;
                if(m_Callbacks != null)
                    m_Callbacks.BeforeSendingRequest(m_InnerRequest.Headers);

                IPEndPoint remoteEP = new IPEndPoint(new IPAddress(0), 0);
                m_InnerRequest.ServicePoint.BindIPEndPointDelegate = delegate(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
                {
                    remoteEP = remoteEndPoint;
                    return null;
                };

                // EndGetResponse throws WebException for error status codes, so only successful
                // responses reach this block; the response is disposed once the body has been
                // read.
                using (var response = await GetAsyncResponse(m_InnerRequest))
                {
                    SaveServerTime(response);
                    // GetResponse returns once the headers arrive, so the body read is excluded.
                    // For example, a start at 10:00:00.000 and headers at 10:00:01.250 give 1.25
                    // seconds.
                    m_RequestServerTimeSeconds = (DateTime.Now - m_RequestStartTime).TotalSeconds;
                    WorkspacesLogger.Log.Trace("Request to URL: {0} from IP: {1} took {2} Sec", m_InnerRequest.RequestUri, remoteEP.Address.ToString(), m_RequestServerTimeSeconds);
                    // Shared by all instances because the field is static; here it keeps a
                    // response that the using block disposes right after the body is read.
                    m_LastWebResponse = response;
                    if (m_Callbacks != null)
                    {
                        m_Callbacks.EstablishedConnectionToTheInternet();
                    }
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        var res = reader.ReadToEnd();
                        WorkspacesLogger.Log.Info("Response for url: {0} content: {1}", url,
                            JsonConversion.GetJsonToLog(res));
                        return res;
                    }
                }
            }
            catch (WebException webEx)
            {
                // Aborting releases the connection held by the failed request before the error is
                // classified.
                if (m_InnerRequest != null) { m_InnerRequest.Abort(); }
                var serverEx = new ServerException(webEx);
                // Renewal needs a 401 with headers present and one of three signals. Either
                // WWW-Authenticate contains error="invalid_token" (compared after ToLower, so the
                // case is ignored), or the parsed server code is STATUS_UNAUTHORIZED or
                // INVALID_TOKEN. A missing header yields null, which is not == true.
                if (serverEx.WebExInfo.Headers != null && serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if ((serverEx.WebExInfo.Headers["WWW-Authenticate"]?.ToLower().Contains(@"error=""invalid_token"""))
                        == true || serverEx.ServerCode == ServerCodes.STATUS_UNAUTHORIZED || serverEx.ServerCode == ServerCodes.INVALID_TOKEN)
                    {
                        if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                        {
                            // On the first unauthorized answer the code is normalised to
                            // STATUS_UNAUTHORIZED and the callbacks renew the session. Success or
                            // Pending leads to a recursive retry, which fetches the new token at
                            // its top; any other result falls through and the exception is thrown.
                            if (m_shouldRefreshSid)
                            {
                                serverEx.ServerCode = ServerCodes.STATUS_UNAUTHORIZED;
                                serverEx.Restarted = m_Callbacks.SessionIdExpired(m_SID);
                                WorkspacesLogger.Log.Debug("Session expired - unauthorized status received");
                                if (serverEx.Restarted == RestartStatus.Success || serverEx.Restarted == RestartStatus.Pending)
                                {
                                    m_shouldRefreshSid = false;
                                    WorkspacesLogger.Log.Warn("Attempting to retry api call after session restart with status: {0}", serverEx.Restarted);
                                    // A failure in the retry propagates from inside this catch
                                    // clause as the retry's own ServerException or BaseException;
                                    // the sibling catch below does not wrap it again.
                                    return await HttpGetWebResponse(url, buffer, version, fileName);
                                }
                            }
                            else
                            {
                                // Renewal was already used on this instance, so the caller sees
                                // Failure instead of a new renewal attempt.
                                serverEx.Restarted = RestartStatus.Failure;
                            }

                        }


                    }
                }
                // The connection test runs after every WebException when callbacks exist, whatever
                // the status code. In this overload only NetworkFailure, not PartialFailure,
                // counts as a lost connection.
                if (m_Callbacks != null)
                {
                    if (m_Connection.TestConnectionSettings() != ConnectionError.NoError ||
                        serverEx.Restarted==RestartStatus.NetworkFailure)
                    {
                        m_Callbacks.LostConnectionToTheInternet();
                        // A socket-level cause, such as a refused or reset connection, is passed
                        // on as well, but only after a lost connection has been reported.
                        if (serverEx.WebExInfo.InnerException is System.Net.Sockets.SocketException &&
                            m_Callbacks != null)
                        {
                            m_Callbacks.CaughtSocketException(
                                serverEx.WebExInfo.InnerException as System.Net.Sockets.SocketException);
                        }
                    }
                    // A 407 is reported on its own, independent of the connection test result.
                    if (serverEx.WebExInfo.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        m_Callbacks.ReportProxyAuthenticationRequired();
                    }
                }
                // Thrown from a catch clause, so the following catch (Exception) does not rewrap
                // it; callers can read Restarted to see what the renewal attempt did.
                throw serverEx;
            }
            catch (Exception ex)
            {
                // Any other failure, including a NotSupportedException for an unknown API version
                // or an I/O error while building the body, is wrapped in BaseException after
                // aborting the request.
                if (m_InnerRequest != null) { m_InnerRequest.Abort(); }
                throw new BaseException(ex);
            }
        }

        /// <summary>
        /// Adapts the BeginGetResponse/EndGetResponse pair to a Task; a 4xx or 5xx status surfaces
        /// as a WebException when the task is awaited.
        /// </summary>
        private static System.Threading.Tasks.Task<HttpWebResponse> GetAsyncResponse(HttpWebRequest request)
        {
            return System.Threading.Tasks.Task.Factory.FromAsync(request.BeginGetResponse, asyncResult => (HttpWebResponse)request.EndGetResponse(asyncResult), null);
        }

        /// <summary>
        /// Same flow as the string overload, except that it returns the live response stream
        /// without reading it. The response is not disposed here, so the caller owns the stream and
        /// must close it to free the connection.
        /// </summary>
        public async System.Threading.Tasks.Task<Stream> HttpGetWebResponseStream(string url,byte[] buffer, APIVersion version, string filename)
        {
            try
            {
                if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                {
                    WaitForSessionRenewal();
                    var newSid = m_Callbacks.GetToken();
                    if (!string.IsNullOrEmpty(newSid))
                        m_SID = newSid;
                }
                m_InnerRequest = await CreateUploadFileWebRequest(url, buffer, version, filename);

                if (m_useServerCertificateValidationCallback)
                {
                    ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                }

                m_RequestStartTime = DateTime.Now;
                if (m_Callbacks != null)
                    m_Callbacks.BeforeSendingRequest(m_InnerRequest.Headers);

                IPEndPoint remoteEP = new IPEndPoint(new IPAddress(0), 0);
                m_InnerRequest.ServicePoint.BindIPEndPointDelegate = delegate(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
                {
                    remoteEP = remoteEndPoint;
                    return null;
                };

                // Not wrapped in using, unlike the string overload, because the returned stream
                // must stay open after this method returns.
                var response = await GetAsyncResponse(m_InnerRequest);
                SaveServerTime(response);
                m_RequestServerTimeSeconds = (DateTime.Now - m_RequestStartTime).TotalSeconds;
                WorkspacesLogger.Log.Debug("Request to URL: {0} from IP: {1} took {2} Sec", m_InnerRequest.RequestUri,
                    remoteEP.Address.ToString(), m_RequestServerTimeSeconds);
                m_LastWebResponse = response;
                if (m_Callbacks != null)
                {
                    m_Callbacks.EstablishedConnectionToTheInternet();
                }
                // A renewal retry returns the stream of the new response, and the failed response
                // was aborted in the catch clause.
                return response.GetResponseStream();
            }
            catch (WebException webEx)
            {
                if (m_InnerRequest != null) { m_InnerRequest.Abort(); }
                var serverEx = new ServerException(webEx);
                if (serverEx.WebExInfo.Headers != null && serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if ((serverEx.WebExInfo.Headers["WWW-Authenticate"]?.ToLower().Contains(@"error=""invalid_token"""))
                        == true || serverEx.ServerCode == ServerCodes.STATUS_UNAUTHORIZED || serverEx.ServerCode == ServerCodes.INVALID_TOKEN)
                    {
                        if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                        {
                            if (m_shouldRefreshSid)
                            {
                                serverEx.ServerCode = ServerCodes.STATUS_UNAUTHORIZED;
                                serverEx.Restarted = m_Callbacks.SessionIdExpired(m_SID);
                                WorkspacesLogger.Log.Debug("Session expired - unauthorized status received");
                                if (serverEx.Restarted == RestartStatus.Success || serverEx.Restarted == RestartStatus.Pending)
                                {
                                    m_shouldRefreshSid = false;
                                    WorkspacesLogger.Log.Warn("Attempting to retry api call after session restart with status: {0}", serverEx.Restarted);
                                    return await HttpGetWebResponseStream(url, buffer, version, filename);
                                }
                            }
                            else
                            {
                                serverEx.Restarted = RestartStatus.Failure;
                            }

                        }

                    }
                }
                if (m_Callbacks != null)
                {
                    // Here both NetworkFailure and PartialFailure from the renewal count as a lost
                    // connection, alongside a failed connection test.
                    if (m_Connection.TestConnectionSettings() != ConnectionError.NoError ||
                        serverEx.Restarted == RestartStatus.NetworkFailure || serverEx.Restarted == RestartStatus.PartialFailure)
                    {
                        m_Callbacks.LostConnectionToTheInternet();
                        if (serverEx.WebExInfo.InnerException is System.Net.Sockets.SocketException &&
                            m_Callbacks != null)
                        {
                            m_Callbacks.CaughtSocketException(
                                serverEx.WebExInfo.InnerException as System.Net.Sockets.SocketException);
                        }
                    }
                    if (serverEx.WebExInfo.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        m_Callbacks.ReportProxyAuthenticationRequired();
                    }
                }
                throw serverEx;
            }
            catch (Exception ex)
            {
                if (m_InnerRequest != null) { m_InnerRequest.Abort(); }
                throw new BaseException(ex);
            }
        }

        /// <summary>
        /// Builds a multipart POST in memory: preamble, an optional file part header, the raw
        /// buffer and the closing boundary. It then writes everything to the request stream in 256
        /// KiB slices and returns the request ready for GetResponse. A null buffer throws before
        /// anything is written.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpWebRequest> CreateUploadFileWebRequest(string url, byte[] buffer, APIVersion version, string fileName, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            WorkspacesLogger.Log.Debug("Start CreateUploadFileWebRequest . filename: {0}, url: {1}", fileName, url);
            DateTime now = DateTime.Now;
            // The boundary is ten dashes followed by the current tick count in hexadecimal, so it
            // changes with every request built.
            var boundary = "----------" + now.Ticks.ToString("x");
            var webRequest = GetWebRequest(boundary, url, version, cacheLevel);
            // One hour in milliseconds (1000 × 3600 = 3,600,000), overriding the infinite timeout
            // set by the private GetWebRequest; it covers GetRequestStream and the later
            // GetResponse.
            webRequest.Timeout = 1000*3600;
            WorkspacesLogger.Log.Debug("UploadDocument - before open file stream");

            var workaround = new MemoryStream();
            workaround.Write(buffer, 0, buffer.Length);



            // The opening delimiter starts with CRLF, which the multipart format allows before the
            // first boundary line.
            byte[] preamble = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
            byte[] fileNameItemBytes = null;

            if (!string.IsNullOrEmpty(fileName))
            {
                // Path.GetFileName strips directories, so "C:\docs\a.pdf" is sent as "a.pdf". With
                // an empty fileName no part header is written, and the buffer bytes follow the
                // delimiter directly.
                var fileNameFormDataFormat = GetRequestMessage(boundary, System.IO.Path.GetFileName(fileName));
                fileNameItemBytes = Encoding.UTF8.GetBytes(fileNameFormDataFormat);
            }

            Stream uploadStream = new MemoryStream();
            uploadStream.Write(preamble, 0, preamble.Length);
            if (fileNameItemBytes != null)
            {
                uploadStream.Write(fileNameItemBytes, 0, fileNameItemBytes.Length);
            }
          
            uploadStream.Write(workaround.GetBuffer(), 0, (int)workaround.Length);


            byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            uploadStream.Write(trailer, 0, trailer.Length);

            // The full length must be known because ContentLength has to be set before
            // GetRequestStream, which is why the body is assembled in memory first.
            long bytesTotal = uploadStream.Length;
            webRequest.ContentLength = bytesTotal;

            webRequest.AllowWriteStreamBuffering = true;
            // Opening the request stream connects to the server, so connection and proxy errors
            // surface here as a WebException.
            Stream requestStream = webRequest.GetRequestStream();



            uploadStream.Position = 0;

            // The assembled body is copied into one array so that the loop can write slices of it
            // by offset.
            byte[] tempBuffer = new byte[uploadStream.Length];
            uploadStream.Read(tempBuffer, 0, tempBuffer.Length);
            uploadStream.Close();

            int chunkSize = 256 * 1024;

            long bytesSent = 0;
            long bytesToSendNow = 0;
            long bytesSizeToSendEachTime = chunkSize;


            WorkspacesLogger.Log.Debug("UploadDocument - before upload file stream");
            // Slices of 262,144 bytes until the remainder fits. For example, a 600,000-byte body
            // goes out as 262,144, 262,144 and 75,712 bytes.
            while (bytesSent < bytesTotal)
            {
                if (bytesSent + bytesSizeToSendEachTime < bytesTotal)
                {
                    bytesToSendNow = bytesSizeToSendEachTime;
                }
                else
                {
                    bytesToSendNow = (int)(bytesTotal - bytesSent);
                }

                await requestStream.WriteAsync(tempBuffer, (int)bytesSent,(int)bytesToSendNow);

                bytesSent += bytesToSendNow;
                // Blocks the thread for 300 ms after each slice, so the 600,000-byte example adds
                // 0.9 seconds of pauses.
                System.Threading.Thread.Sleep(300);
            }
            WorkspacesLogger.Log.Debug("UploadDocument - finished upload file stream");
            // Closing the stream completes the body; the response is requested by the caller
            // afterwards.
            requestStream.Close();

            return webRequest;
        }

        /// <summary>
        /// Shortcut for a file upload or a bodyless request that always requests the response; a
        /// timeout of 0 leaves the request's default timeout.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpWebResponse> HttpGetWebResponse(string url, RequestMethod verb,
            IFileRequestData fileRequestData, IProgressChanged progressChanged, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            return await HttpGetWebResponse(url, verb, fileRequestData, null, progressChanged, null, true, 0, version, cacheLevel);
        }

        /// <summary>
        /// this function is the one used  for the Get\Post etc. requests
        /// It's doing the cache bypass with headers (and not qith client caching).
        /// </summary>
        /// <param name="url"></param>
        /// <param name="verb"></param>
        /// <param name="fileRequestData"></param>
        /// <param name="content"></param>
        /// <param name="progressChanged"></param>
        /// <param name="contentType"></param>
        /// <param name="returnResponse"></param>
        /// <param name="timeout"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<HttpWebResponse> HttpGetWebResponse(string url, RequestMethod verb,
            IFileRequestData fileRequestData, string content, IProgressChanged progressChanged, string contentType, bool returnResponse, int timeout, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            // With fileRequestData the body is the multipart upload of that local file; otherwise
            // it is a plain request with the optional UTF-8 content. When returnResponse is false
            // the request is built and any body written, but no response is requested and null is
            // returned.
            try
            {
                if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                {
                    WaitForSessionRenewal();
                    var newSid = m_Callbacks.GetToken();
                    if (!string.IsNullOrEmpty(newSid))
                        m_SID = newSid;
                }
                if (fileRequestData == null)
                {
                    m_InnerRequest = GetWebRequest(url, verb, version, contentType, timeout,cacheLevel);

                    // The literal text "null" is treated like a null content, so no body is
                    // written for it.
                    if ((content != null) && (content != "null"))
                    {
                        var contentBytes = Encoding.UTF8.GetBytes(content);
                        // Writing to the request stream opens the connection now, before headers
                        // are logged and before BeforeSendingRequest runs.
                        await m_InnerRequest.GetRequestStream().WriteAsync(contentBytes, 0, contentBytes.Length);
                        m_InnerRequest.GetRequestStream().Close();
                    }
                    else if (verb == RequestMethod.GET || verb == RequestMethod.POST)
                    {
                        // A GET or POST without content explicitly declares an empty body; a POST
                        // without a content length is refused (411) by servers that require one.
                        m_InnerRequest.ContentLength = 0;
                    }
                }
                else
                {
                    // Returns a request whose file body is already fully written, with the timeout
                    // applied in seconds.
                    m_InnerRequest = await CreateUploadFileWebRequest(fileRequestData, url, progressChanged, timeout,
                        version, cacheLevel);
                }

                // Only for logging and the content type: a GET with no content is logged as "{}"
                // and marked as JSON, but no body is written. The content itself stays empty, so
                // the retry after a session renewal sends no body with the GET either.
                string logContent = content;
                if (verb == RequestMethod.GET && string.IsNullOrEmpty(content))
                {
                    logContent = EMPTY_JSON;
                    m_InnerRequest.ContentType = "application/json";
                }

                // Headers are logged through CensorHeaders so that the session token does not
                // appear in plain form.
                if (!string.IsNullOrEmpty(logContent))
                {
                    WorkspacesLogger.Log.Trace("URL={0}; request headers={1}; content={2}",
                        url, CensorHeaders(m_InnerRequest.Headers).ToString().Trim(), logContent);
                }
                else
                {
                    WorkspacesLogger.Log.Trace("URL={0}; request headers={1}",
                        url, CensorHeaders(m_InnerRequest.Headers).ToString().Trim());
                }

                // The certificate callback, timing, remote endpoint capture and connection event
                // follow the same steps as in the buffer overload.
                if (returnResponse)
                {
                    if (m_useServerCertificateValidationCallback)
                    {
                        ServicePointManager.ServerCertificateValidationCallback = 
                            (sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
                    }

                    m_RequestStartTime = DateTime.Now;
                    if (m_Callbacks != null)
                        m_Callbacks.BeforeSendingRequest(m_InnerRequest.Headers);

                    IPEndPoint remoteEP = new IPEndPoint(new IPAddress(0), 0);
                    m_InnerRequest.ServicePoint.BindIPEndPointDelegate = delegate(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
                    {
                        remoteEP = remoteEndPoint;
                        return null;
                    };
                    var resp = await GetAsyncResponse(m_InnerRequest);
                    SaveServerTime(resp);
                    m_RequestServerTimeSeconds = (DateTime.Now - m_RequestStartTime).TotalSeconds;
                    WorkspacesLogger.Log.Trace("Request to URL: {0} from IP: {1} took {2} Sec",
                        m_InnerRequest.RequestUri, remoteEP.Address.ToString(), m_RequestServerTimeSeconds);
                    m_LastWebResponse = resp;
                    if (m_Callbacks != null)
                    {
                        m_Callbacks.EstablishedConnectionToTheInternet();
                    }
                    // The response is returned undisposed; the caller must dispose it.
                    return resp;
                }
                else
                    return null;
            }
            catch (WebException webEx)
            {
                if (m_InnerRequest != null) { m_InnerRequest.Abort(); }
                var serverEx = new ServerException(webEx);
                if (serverEx.WebExInfo.Headers != null && serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if ((serverEx.WebExInfo.Headers["WWW-Authenticate"]?.ToLower().Contains(@"error=""invalid_token"""))
                        == true || serverEx.ServerCode == ServerCodes.STATUS_UNAUTHORIZED || serverEx.ServerCode == ServerCodes.INVALID_TOKEN)
                    {
                        if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                        {
                            if (m_shouldRefreshSid)
                            {
                                serverEx.ServerCode = ServerCodes.STATUS_UNAUTHORIZED;
                                serverEx.Restarted = m_Callbacks.SessionIdExpired(m_SID);
                                WorkspacesLogger.Log.Debug("Session expired - unauthorized status received");
                                if (serverEx.Restarted == RestartStatus.Success || serverEx.Restarted == RestartStatus.Pending)
                                {
                                    m_shouldRefreshSid = false;
                                    WorkspacesLogger.Log.Warn("Attempting to retry api call after session restart with status: {0}", serverEx.Restarted);
                                    // The retry rebuilds the request from the same arguments, so a
                                    // file upload re-reads the file and a content string is
                                    // written again.
                                    return
                                        await
                                            HttpGetWebResponse(url, verb, fileRequestData, content, progressChanged,
                                                contentType, returnResponse, timeout, version, cacheLevel);
                                }
                            }
                            else
                            {
                                serverEx.Restarted = RestartStatus.Failure;
                            }
                        }
                    }
                }
                if (m_Callbacks != null)
                {
                    if (m_Connection.TestConnectionSettings() != ConnectionError.NoError ||
                        serverEx.Restarted == RestartStatus.NetworkFailure || serverEx.Restarted == RestartStatus.PartialFailure)
                    {
                        m_Callbacks.LostConnectionToTheInternet();
                        if (serverEx.WebExInfo.InnerException is System.Net.Sockets.SocketException &&
                            m_Callbacks != null)
                        {
                            m_Callbacks.CaughtSocketException(
                                serverEx.WebExInfo.InnerException as System.Net.Sockets.SocketException);
                        }
                    }
                    if (serverEx.WebExInfo.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        m_Callbacks.ReportProxyAuthenticationRequired();
                    }
                }
                throw serverEx;
            }
            catch (Exception ex)
            {
                if (m_InnerRequest != null) { m_InnerRequest.Abort(); }
                throw new BaseException(ex);
            }
        }

        /// <summary>
        /// Versioned URL, plain request settings, then the subdomain, session and device headers;
        /// the caller still has to write any body and send it.
        /// </summary>
        public HttpWebRequest GetWebRequest(string url, RequestMethod verb, APIVersion version, string contentType, int timeout,RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            var request = GetPlainWebRequest(AddVersionToUrl(url, version), verb, contentType, timeout,cacheLevel);
             AddHttpHeadersToDalmeDexWebRequest(request.Headers, version);
            return request;
        }

        /// <summary>
        /// Builds a request without session or device headers, so URLs outside the API can be
        /// called with it. The timeout is given in seconds and converted to milliseconds; 0 or less
        /// keeps the HttpWebRequest default.
        /// </summary>
        public HttpWebRequest GetPlainWebRequest(string url, RequestMethod verb, string contentType, int timeout,
            RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            var request = WebRequest.Create(url) as HttpWebRequest;
            request.UserAgent = UserAgent;
            // The method string is the enum member's name, so RequestMethod.GET becomes "GET".
            request.Method = System.Enum.GetName(typeof(RequestMethod), verb);
            request.KeepAlive = true;
            // The ServicePoint is shared by all requests to the same host, so this limit of 1000
            // concurrent connections applies to all of them.
            request.ServicePoint.ConnectionLimit = 1000;
            // -1 keeps a pooled connection open indefinitely; on Windows idle connections are closed
            // after 1000 ms. Mono retires the whole ServicePoint once idle that long and cancels, or
            // never sends, a request queued to it just then, so there it keeps the infinite idle time.
            request.ServicePoint.ConnectionLeaseTimeout = -1;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                request.ServicePoint.MaxIdleTime = 1000;

            // The cache level only selects the policy; compression is requested only for
            // BypassCache, the default.
            request.CachePolicy = new RequestCachePolicy(cacheLevel);

            request.AllowAutoRedirect = AllowAutoRedirect;

            if (CookieContainer != null)
            {
                request.CookieContainer = CookieContainer;
            }

            if (cacheLevel == RequestCacheLevel.BypassCache)
            {
                request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            }

            if (timeout > 0)
            {
                // Seconds to milliseconds: a timeout of 30 becomes 30,000 ms.
                request.Timeout = timeout * 1000;
            }

            if (contentType != null)
            {
                request.ContentType = contentType;
            }

            // Passed by reference, so the connection can adjust or replace the request object
            // before it is returned.
            m_Connection.ApplyProxySettings(ref request);

            return request;
        }

        /// <summary>
        /// Uploads the first contentSize bytes of content as a chunked multipart POST. The request
        /// is always a POST against API version 3.0 with the infinite timeout from the private
        /// GetWebRequest; verb, version and timeout are only handed on to the renewal retry.
        /// </summary>
        public async System.Threading.Tasks.Task<HttpWebResponse> HttpGetWebResponse(string url, RequestMethod verb,
            string fileName, byte[] content,int contentSize, long bytesSizeToSendEachTime, long startLocation, DeviceType deviceType, int timeout, IProgressChanged progressChanged, APIVersion version,RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            // This refresh sits outside the try, so an exception thrown by the callbacks here is
            // not wrapped in BaseException.
            if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
            {
                WaitForSessionRenewal();
                var newSid = m_Callbacks.GetToken();
                if (!string.IsNullOrEmpty(newSid))
                    m_SID = newSid;
            }

            HttpWebRequest request = null;

            // -1 selects the default write size of 4000 bytes per chunk.
            if (bytesSizeToSendEachTime == -1)
                bytesSizeToSendEachTime = 4000;

            try
            {
                DateTime now = DateTime.Now;
                var boundary = "----------" + now.Ticks.ToString("x");
                request = GetWebRequest(boundary, url, APIVersion.v3_0, cacheLevel);

                // Without buffering and with chunked transfer, each write goes to the network as
                // it happens and no ContentLength is needed.
                request.AllowWriteStreamBuffering = false;
                request.SendChunked = true;
                


                using (Stream requestStream = request.GetRequestStream())
                {
                    byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
                    byte[] preamble = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
                    // Each form field carries its own boundary line, taken from dataFormat. For
                    // example, startLocation 0 sends documentName, fileName, deviceType and
                    // start="0", while -1 sends only the file part.
                    if (startLocation > -1)
                    {
                        //if the start location is 0, it means that we are sending the file as new and not update. but we need to send zero as start
                        var dataFormat = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";
                        var dataItem = string.Format(dataFormat, "documentName", fileName);
                        var dataItemBytes = Encoding.UTF8.GetBytes(dataItem);
                        var fileNameItem = string.Format(dataFormat, "fileName", fileName);
                        var fileNameItemBytes = Encoding.UTF8.GetBytes(fileNameItem);
                        var deviceItem = string.Format(dataFormat, "deviceType", deviceType.ToString());
                        var deviceItemBytes = Encoding.UTF8.GetBytes(deviceItem);
                        var startItem = string.Format(dataFormat, "start", startLocation.ToString());
                        var startItemBytes = Encoding.UTF8.GetBytes(startItem);

                        await requestStream.WriteAsync(dataItemBytes, 0, dataItemBytes.Length);
                        await requestStream.WriteAsync(fileNameItemBytes, 0, fileNameItemBytes.Length);
                        await requestStream.WriteAsync(deviceItemBytes, 0, deviceItemBytes.Length);
                        await requestStream.WriteAsync(startItemBytes, 0, startItemBytes.Length);
                    }
                    // The file part follows the form fields: the delimiter, then the part headers,
                    // then the content bytes.
                    var fileNameFormDataFormat = GetRequestMessage(boundary, fileName);
                    var fileItemBytes = Encoding.UTF8.GetBytes(fileNameFormDataFormat);

                    await requestStream.WriteAsync(preamble, 0, preamble.Length);
                    await requestStream.WriteAsync(fileItemBytes, 0, fileItemBytes.Length);

                    var bytesTotal = (long)contentSize;
                    // The MemoryStream exposes only the first contentSize bytes, so a larger
                    // reusable array can be passed.
                    using (Stream contentStream = new MemoryStream(content,0, contentSize))
                    {
                        // Used only for progress callbacks; the deviceType argument reaches the
                        // server through the form field above, not through this object.
                        var fileRequestData = new FileRequestData(null, fileName,
                            DeviceType.WINDOWS_PLUGIN, "", false);
                        await UploadStream(fileRequestData, progressChanged, requestStream, new byte[0], contentStream, bytesTotal, bytesSizeToSendEachTime);
                    }

                    // The closing boundary ends the multipart body, and disposing the stream then
                    // ends the chunked transfer.
                    await requestStream.WriteAsync(trailer, 0, trailer.Length);
                }
                // Logged after the body is sent, since headers cannot change once the request
                // stream is open.
                WorkspacesLogger.Log.Debug("URL={0}; request headers={1}",
                    url, CensorHeaders(request.Headers).ToString().Trim());
                m_RequestStartTime = DateTime.Now;
                if (m_Callbacks != null)
                    m_Callbacks.BeforeSendingRequest(request.Headers);

                IPEndPoint remoteEP = new IPEndPoint(new IPAddress(0), 0);
                request.ServicePoint.BindIPEndPointDelegate = delegate(ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
                {
                    remoteEP = remoteEndPoint;
                    return null;
                };
                var resp = await GetAsyncResponse(request);
                SaveServerTime(resp);
                m_RequestServerTimeSeconds = (DateTime.Now - m_RequestStartTime).TotalSeconds;
                WorkspacesLogger.Log.Debug("Request to URL: {0} from IP {1} took {2} Sec", request.RequestUri,
                    remoteEP.Address.ToString(), m_RequestServerTimeSeconds);
                m_LastWebResponse = resp;
                if (m_Callbacks != null)
                {
                    m_Callbacks.EstablishedConnectionToTheInternet();
                }
                return resp;
                
                
            }
            catch (WebException webEx)
            {
                if (request != null) { request.Abort(); }
                var serverEx = new ServerException(webEx);
                if (serverEx.WebExInfo.Headers != null && serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if ((serverEx.WebExInfo.Headers["WWW-Authenticate"]?.ToLower().Contains(@"error=""invalid_token"""))
                        == true || serverEx.ServerCode == ServerCodes.STATUS_UNAUTHORIZED || serverEx.ServerCode == ServerCodes.INVALID_TOKEN)
                    {
                        if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                        {
                            if (m_shouldRefreshSid)
                            {
                                serverEx.ServerCode = ServerCodes.STATUS_UNAUTHORIZED;
                                serverEx.Restarted = m_Callbacks.SessionIdExpired(m_SID);
                                WorkspacesLogger.Log.Debug("Session expired - unauthorized status received");
                                if (serverEx.Restarted == RestartStatus.Success || serverEx.Restarted == RestartStatus.Pending)
                                {
                                    m_shouldRefreshSid = false;
                                    WorkspacesLogger.Log.Warn("Attempting to retry api call after session restart with status: {0}", serverEx.Restarted);
                                    // The content array is still in memory, so the retry can
                                    // rebuild and resend the whole chunked body.
                                    return
                                        await
                                            HttpGetWebResponse(url, verb, fileName, content, contentSize, bytesSizeToSendEachTime, startLocation, deviceType, timeout, progressChanged,
                                                version, cacheLevel);
                                }
                            }
                            else
                            {
                                serverEx.Restarted = RestartStatus.Failure;
                            }
                        }
                    }
                }
                if (m_Callbacks != null)
                {
                    if (m_Connection.TestConnectionSettings() != ConnectionError.NoError ||
                        serverEx.Restarted == RestartStatus.NetworkFailure || serverEx.Restarted == RestartStatus.PartialFailure)
                    {
                        m_Callbacks.LostConnectionToTheInternet();
                        if (serverEx.WebExInfo.InnerException is System.Net.Sockets.SocketException &&
                            m_Callbacks != null)
                        {
                            m_Callbacks.CaughtSocketException(
                                serverEx.WebExInfo.InnerException as System.Net.Sockets.SocketException);
                        }
                    }
                    if (serverEx.WebExInfo.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        m_Callbacks.ReportProxyAuthenticationRequired();
                    }
                }
                throw serverEx;
            }
            catch (Exception ex)
            {
                if (request != null) { request.Abort(); }
                throw new BaseException(ex);
            }
        }
                                                                                                               
        public async System.Threading.Tasks.Task<string> HttpWebRequestGetResponseContent(string url, RequestMethod verb, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            // Defaults the API version to 3.0 and sends no body and no timeout override.
            return await HttpWebRequestGetResponseContent(url, verb, APIVersion.v3_0, cacheLevel);
        }

        public async System.Threading.Tasks.Task<string> HttpWebRequestGetResponseContent(string url, RequestMethod verb, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            // Sends no body, no content type and no timeout override.
            return await HttpWebRequestGetResponseContent(url, verb, null, null, 0, version, cacheLevel);
        }

        public async System.Threading.Tasks.Task<string> HttpWebRequestGetResponseContent(string url, RequestMethod verb,
            string requestContent, string contentType, int timeout, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            // Reads the whole response body as a string and disposes the response; an error status
            // arrives as a ServerException from the send.
            HttpWebResponse response = await HttpGetWebResponse(url, verb, null, requestContent, null, contentType, true, timeout, version, cacheLevel);
            if (response != null)
            {
                using (response)
                {
                    var reader = new StreamReader(response.GetResponseStream());
                    var res = reader.ReadToEnd();
                    WorkspacesLogger.Log.Info("Response for url: {0} content: {1}", url, JsonConversion.GetJsonToLog(res));
                    return res;
                }
            }
            return null;
        }

        public async System.Threading.Tasks.Task<string> HttpWebRequestGetResponseContent(string url, RequestMethod verb, int timeout,
            APIVersion version, IProgressChanged callback, IFileRequestData fileRequestData, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            // Uploads the local file described by fileRequestData, reporting progress to callback,
            // and returns the response body as a string.
            HttpWebResponse response = await HttpGetWebResponse(url, verb, fileRequestData, null, callback, null, true, timeout, version, cacheLevel);
            if (response != null)
            {
                using (response)
                {
                    var reader = new StreamReader(response.GetResponseStream());
                    var res = reader.ReadToEnd();
                    WorkspacesLogger.Log.Info("Response for url: {0} content: {1}", url, JsonConversion.GetJsonToLog(res));
                    return res;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the subdomain, session and device headers. The session header depends on the API
        /// version: for example, version 3.0 gets x-wdox-ssid, while version 2.0 gets
        /// "Authorization: Bearer" followed by the sid.
        /// </summary>
        public void AddHttpHeadersToDalmeDexWebRequest(WebHeaderCollection headers, APIVersion version)
        {
            if (!string.IsNullOrEmpty(m_Connection.SubdomainHostName))
            {
                headers.Add("wd_subdomain", m_Connection.SubdomainHostName.ToLowerInvariant());
            }

            // An sid of five characters or fewer is not sent at all; for example, "abc" adds no
            // session header.
            if (m_SID != null && m_SID.Length > 5)
            {
                if (version == APIVersion.v3_0)
                {
                    headers.Add("x-wdox-ssid", m_SID);
                }
                else
                {
                    headers.Add("Authorization", "Bearer " + m_SID);
                }
            }
            //Handle device names with non-ascii characters
            try
            {
                headers.Add("x-device", "type:WINDOWS,name:" + System.Environment.MachineName);
            }
            catch (ArgumentException)
            {
                // The fallback encodes the name as UTF-16 and base64-encodes at most its first 8
                // bytes, that is four characters. For example, a 10-character name gives 20 bytes,
                // of which 8 become a 12-character base64 string.
                byte[] machineNameBuffer = Encoding.Unicode.GetBytes(Environment.MachineName);
                string base64Name = Convert.ToBase64String(machineNameBuffer, 0, Math.Min(8, machineNameBuffer.Length));
                headers.Add("x-device", "type:WINDOWS,name:" + base64Name);
            }
        }

        /// <summary>
        /// Cancels only the request stored last; an awaited GetResponse then fails with a
        /// WebException and goes through that method's usual catch path.
        /// </summary>
        public void Abort()
        {
            if (m_InnerRequest != null)
            {
                m_InnerRequest.Abort();
            }
        }

        /// <summary>
        /// Maps the enum to the path segment inserted after "/api". It is only reached for URLs
        /// containing "/api", and an unmapped value is logged and thrown as NotSupportedException.
        /// </summary>
        private string GetApiVersionString(APIVersion version)
        {
            switch (version)
            {
                case APIVersion.v1_0:
                    return "1.0";
                case APIVersion.v2_0:
                    return "2.0";
                case APIVersion.v3_0:
                    return "3.0";
                case APIVersion.CNV_v2_0:
                    return "cnv-2.0";
                default:
                    var ex = new NotSupportedException("unknown API version");
                    WorkspacesLogger.Log.Error(ex, "Exception was thrown");
                    throw ex;
            }
        }

        /// <summary>
        /// Builds a multipart POST from a local file. The form fields and the file part header go
        /// into one parameter buffer; the file and the closing boundary go into a MemoryStream.
        /// Returns null when fileRequestData is null or the file does not exist.
        /// </summary>
        private async System.Threading.Tasks.Task<HttpWebRequest> CreateUploadFileWebRequest(
            IFileRequestData fileRequestData, string url, IProgressChanged progressChanged, int timeout,
            APIVersion version, RequestCacheLevel cacheLevel)
        {
            if (fileRequestData == null || !File.Exists(fileRequestData.LocalPath))
            {
                return null;
            }
            FileInfo fileInfo = new FileInfo(fileRequestData.LocalPath);
            DateTime now = DateTime.Now;
            var boundary = "----------" + now.Ticks.ToString("x");
            var webRequest = GetWebRequest(boundary, url, version, cacheLevel);
            // Seconds to milliseconds; 0 or less keeps the infinite timeout set by the private
            // GetWebRequest.
            if (timeout > 0)
            {
                webRequest.Timeout = timeout * 1000;
            }
            byte[] trailer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            byte[] preamble = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
            // FileTargetName, when set, replaces the local file name as both documentName and
            // fileName, as well as in the file part header.
            string filename = string.IsNullOrEmpty(fileRequestData.FileTargetName)
                ? fileInfo.Name
                : fileRequestData.FileTargetName;
            var dataFormat = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";
            var deviceTypeFormDataFormat = string.Format(dataFormat, "deviceType", fileRequestData.DeviceType.ToString());
            var deviceTypeItemBytes = Encoding.UTF8.GetBytes(deviceTypeFormDataFormat);
            var documentNameFormDataFormat = string.Format(dataFormat, "documentName", filename);
            var documentNameItemBytes = Encoding.UTF8.GetBytes(documentNameFormDataFormat);
            var fileNameFormDataFormat = string.Format(dataFormat, "fileName", filename);
            var fileNameItemBytes = Encoding.UTF8.GetBytes(fileNameFormDataFormat);
            
            var fileFormDataFormat = GetRequestMessage(boundary, filename);
            var fileItemBytes = Encoding.UTF8.GetBytes(fileFormDataFormat);

            // Sum of the three field parts, the file delimiter and the file part header, copied
            // back to back in that order below.
            long paramsBufferSize = deviceTypeItemBytes.Length + documentNameItemBytes.Length + fileNameItemBytes.Length + preamble.Length + fileItemBytes.Length;
            byte[] paramsBuffer = new byte[paramsBufferSize];
            int offset = 0;
            
            deviceTypeItemBytes.CopyTo(paramsBuffer, offset);
            offset += deviceTypeItemBytes.Length;
            
            documentNameItemBytes.CopyTo(paramsBuffer, offset);
            offset += documentNameItemBytes.Length;
            
            fileNameItemBytes.CopyTo(paramsBuffer, offset);
            offset += fileNameItemBytes.Length;

            preamble.CopyTo(paramsBuffer, offset);
            offset += preamble.Length;
            
            fileItemBytes.CopyTo(paramsBuffer, offset);

            WorkspacesLogger.Log.Debug("Using memory stream to upload file {0}", fileInfo.FullName);
            Stream uploadStream;
            // The file is opened read-only with FileShare.Read, so other readers may keep it open
            // while it is copied into memory.
            using (var fs = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                System.Security.Cryptography.HashAlgorithm hashAlgorithm = null;

                if (fileRequestData.CalcHash)
                {
                    // Present only when CalcHash is set; the calls below that use it are guarded
                    // by the same flag.
                    hashAlgorithm = HashAlgorithmHelper.CreateHashAlgorithm();
                    hashAlgorithm.Initialize();
                }
                    uploadStream = new MemoryStream();
                    byte[] buffer = new byte[1024];
                    int bytesRead = 0;
                    // Copies the file in 1 KiB blocks, feeding the same blocks to the hash, so the
                    // hash covers exactly the file bytes.
                    while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        await uploadStream.WriteAsync(buffer, 0, bytesRead);
                        if (fileRequestData.CalcHash)
                        {
                            hashAlgorithm.TransformBlock(buffer, 0, bytesRead, buffer, 0);
                        }
                    }
                    if (fileRequestData.CalcHash)
                    {
                        byte[] emptyArray = new byte[0];
                        // Finalises the hash before the trailer is written, so the boundary bytes
                        // are never hashed; the result goes to progressChanged as base64.
                        hashAlgorithm.TransformFinalBlock(emptyArray, 0, 0);
                        byte[] hashBytes = hashAlgorithm.Hash;
                        hashAlgorithm.Dispose();
                        if (progressChanged != null)
                        {
                            progressChanged.Hash = Convert.ToBase64String(hashBytes);
                        }
                    }
                    await uploadStream.WriteAsync(trailer, 0, trailer.Length);
               
            }

            uploadStream.Position = 0;

            // Total body size: the file plus trailer in memory, plus the parameter buffer that
            // UploadStream writes first. ContentLength must match it exactly.
            long bytesTotal = uploadStream.Length + paramsBuffer.Length;
            webRequest.ContentLength = bytesTotal;

            long bytesSizeToSendEachTime = m_UploadChunkSize;

            webRequest.AllowWriteStreamBuffering = true;
            using (Stream requestStream = webRequest.GetRequestStream())
            {
                await UploadStream(fileRequestData, progressChanged, requestStream, paramsBuffer, uploadStream,
                    bytesTotal, bytesSizeToSendEachTime);
            }
            uploadStream.Close();

            return webRequest;
        }

        /// <summary>
        /// Writes paramsBuffer, then copies contentStream in slices of at most
        /// bytesSizeToSendEachTime. It reports bytes, progress and a smoothed speed after each
        /// slice and throttles to the callbacks' upload limit. bytesTotal must include the
        /// parameter bytes, because the loop counts them as sent.
        /// </summary>
        private async System.Threading.Tasks.Task<long> UploadStream(
            IFileRequestData fileRequestData, IProgressChanged progressChanged,
            Stream requestStream, byte[] paramsBuffer,
            Stream contentStream,
            long bytesTotal, long bytesSizeToSendEachTime)
        {
            long bytesSent = 0;
            int bytesToSendNow = 0;

            // Write out our parameter info. An empty buffer is not written: on a chunked request
            // stream under Mono a zero-length write sends the closing chunk and ends the body.
            if (paramsBuffer.Length > 0)
                await requestStream.WriteAsync(paramsBuffer, 0, paramsBuffer.Length);
            
            if (progressChanged != null)
            {
                progressChanged.OnProgressChanged(fileRequestData, bytesTotal, paramsBuffer.Length);
            }
            // The parameter bytes count towards bytesSent; for example, a 400-byte buffer and
            // bytesTotal 1,400 leave 1,000 content bytes for the loop.
            bytesSent += paramsBuffer.Length;
            byte[] buff = new byte[bytesSizeToSendEachTime];

            // The limit counts bytes per one-second window.
            int uploadLimit = int.MaxValue;
            // Without callbacks there is no upload limit and no byte or speed reporting.
            if (m_Callbacks != null && m_Callbacks.SyncUploadLimit.HasValue)
            {
                uploadLimit = m_Callbacks.SyncUploadLimit.Value;
            }

            var amountLeft = uploadLimit;
            var stamp = DateTime.Now;
            var uploadLimitUpdate = DateTime.Now;
            
            while (bytesSent < bytesTotal)
            {
                // Each read is capped by what remains of the current window. For example, with a
                // limit of 100,000 and a 262,144-byte buffer, the first read asks for 100,000
                // bytes, leaving amountLeft at 0.
                var bytesToCalculate = Math.Min(amountLeft, buff.Length);
                bytesToSendNow = contentStream.Read(buff, 0, bytesToCalculate);
                
                DateTime timeBeforeUpload = DateTime.Now;

                await requestStream.WriteAsync(buff, 0, bytesToSendNow);

                DateTime timeAfterUpload = DateTime.Now;

                amountLeft -= bytesToSendNow;
                bytesSent += bytesToSendNow;
                if (m_Callbacks != null)
                    m_Callbacks.UpdateBytesSent(bytesToSendNow);
                if (progressChanged != null)
                {
                    progressChanged.OnProgressChanged(fileRequestData, bytesTotal, bytesToSendNow);
                }
                TimeSpan span = timeAfterUpload - timeBeforeUpload;
                // A write that appears to take no time is counted as 100 ms, so the division below
                // stays finite.
                if(span.TotalMilliseconds==0)
                    span = span.Add(new TimeSpan(0,0,0,0, 100));//Added 100 milliseondes to calculate the true speed
                // Bytes per millisecond divided by 1024. For example, 262,144 bytes in 500 ms give
                // 0.512.
                float speedInKbyte = (((float)bytesToSendNow) / ((float)span.TotalMilliseconds)) / 1024;
                if (m_UploadSpeed == 0f || Single.IsInfinity(m_UploadSpeed))
                {
                    m_UploadSpeed = speedInKbyte;
                }
                else
                {
                    // Exponential smoothing that keeps 90% of the old value. For example, an old
                    // value of 1.0 and a sample of 0.512 give (9 × 1.0 + 0.512) / 10 = 0.9512.
                    m_UploadSpeed = ((m_UploadSpeed * 9) + speedInKbyte) / 10;
                }
                if (m_Callbacks != null)
                    m_Callbacks.UpdateUploadSpeed(m_UploadSpeed);

                // The window renews once a second has passed since its start, whether or not the
                // limit was used up.
                if (((timeAfterUpload - stamp).TotalMilliseconds >= 1000))
                {
                    stamp = DateTime.Now;
                    amountLeft = uploadLimit;
                }
                // A used-up window blocks the thread for one second before a new window starts;
                // with a limit of 100,000 this paces the upload at about 100,000 bytes per second.
                if (amountLeft <= 0)
                {
                    System.Threading.Thread.Sleep(1000);
                    stamp = DateTime.Now;
                    amountLeft = uploadLimit;
                }

                // The limit is re-read from the callbacks every five seconds, so a change takes
                // effect during a long upload; without a value it becomes unlimited.
                if ((timeAfterUpload - uploadLimitUpdate).TotalSeconds >= 5)
                {
                    uploadLimitUpdate = DateTime.Now;
                    uploadLimit = m_Callbacks != null && m_Callbacks.SyncUploadLimit.HasValue ? m_Callbacks.SyncUploadLimit.Value : int.MaxValue;
                }
            }
            return bytesSent;
        }

        /// <summary>
        /// Headers of the file part, with form field name "data", the given filename and an
        /// octet-stream type. The blank line at the end separates them from the file bytes that
        /// follow.
        /// </summary>
        private string GetRequestMessage(string boundary, string FileName)
        {
            var formdataBuilder = new StringBuilder();
            formdataBuilder.Append("Content-Disposition: form-data; name=\"");
            formdataBuilder.Append("data");
            formdataBuilder.Append("\"; filename=\"");
            formdataBuilder.Append(FileName);
            formdataBuilder.Append("\"");
            formdataBuilder.Append("\r\n");
            formdataBuilder.Append("Content-Type: ");
            formdataBuilder.Append(CONTENT_TYPE_OCTET);
            formdataBuilder.Append("\r\n");
            formdataBuilder.Append("\r\n");
            return formdataBuilder.ToString();
        }

        /// <summary>
        /// Multipart POST builder shared by all uploads. It stores the request in m_InnerRequest so
        /// Abort can cancel an upload in progress, sets an infinite timeout that callers may
        /// override, and adds the session and device headers. Unlike GetPlainWebRequest, it applies
        /// no cookies, redirect setting or connection pool limits.
        /// </summary>
        private HttpWebRequest GetWebRequest(string boundary, string url, APIVersion version, RequestCacheLevel cacheLevel)
        {
            // Uri validates the versioned address, so a malformed URL throws here, before any
            // request exists.
            var uri = new Uri(AddVersionToUrl(url, version));

            var request = (HttpWebRequest)(m_InnerRequest = (HttpWebRequest)WebRequest.Create(uri));
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.Method = "POST";
            request.KeepAlive = true;
            request.Timeout = -1;
            request.UserAgent = UserAgent;
            if (cacheLevel == RequestCacheLevel.BypassCache)
            {
                request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            }
            AddHttpHeadersToDalmeDexWebRequest(request.Headers, version);
            m_Connection.ApplyProxySettings(ref request);
            return request;
        }

        private string AddVersionToUrl(string originalUrl, APIVersion version)
        {
            string url = string.Copy(originalUrl);
            if (url.IndexOf("/api") != -1)
            {
                url = url.Replace("/api", "/api/" + GetApiVersionString(version));
            }
            return url;
        }

        /// <summary>
        /// Delegates to the callbacks' WaitForRenewal; without callbacks it returns at once.
        /// </summary>
        private void WaitForSessionRenewal()
        {
           if(m_Callbacks != null)
                m_Callbacks.WaitForRenewal();
        }

        /// <summary>
        /// Copies the headers for logging and passes the Authorization value (exact case) and the
        /// x-wdox-ssid value (any case) through the token censor. On a failure the headers copied
        /// so far are returned, and the original collection is never changed.
        /// </summary>
        private static WebHeaderCollection CensorHeaders(WebHeaderCollection original)
        {
            var headers = new WebHeaderCollection();
            try
            {
                foreach (string key in original.Keys)
                {
                    if (key == "Authorization" || string.Equals(key, "x-wdox-ssid", StringComparison.OrdinalIgnoreCase))
                        headers[key] = TokenLogHelper.CensorAccessToken(original[key]);
                    else
                        headers[key] = original[key];
                }
            }
            catch (Exception ex)
            {
                WorkspacesLogger.Log.Debug(ex, "Token censor failed");
            }
            return headers;
        }

        /// <summary>
        /// Used only as the logged content of a bodyless GET; no "{}" body is ever written.
        /// </summary>
        private static readonly string EMPTY_JSON = "{}";
        /// <summary>
        /// This variable is used to store the last webResponse(that has a statusCode) returned from the service.
        /// </summary>
        private static HttpWebResponse m_LastWebResponse;
    }
}
