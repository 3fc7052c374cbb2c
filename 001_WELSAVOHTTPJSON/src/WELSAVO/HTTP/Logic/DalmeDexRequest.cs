/*
 * Sends HTTP requests to a versioned API and returns either the open response or its body as text,
 * for plain JSON or form calls and for multipart uploads taken from a byte buffer, a file on disk
 * or a chunked stream. Each send path follows the same steps: refresh the session token through
 * the callbacks, build the request (one of the two GetWebRequest overloads rewrites "/api" to
 * carry the version and adds the session and device headers), write the body, send it, then record
 * the server time and the duration and notify the callbacks. A WebException is wrapped in
 * ServerException and checked for an expired session, lost connectivity or a proxy authentication
 * demand before it is rethrown; any other failure is rethrown as BaseException. The fields
 * m_InnerRequest, m_SID, the timing fields and the smoothed upload speed are shared by every call
 * on one instance, and m_LastWebResponse is shared by all instances.
 */
using System.Text;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Diagnostics;
using NLog;

namespace WELSAVO.HTTP.Logic
{
    using WELSAVO.Interfaces;
    using HTTP.JSON;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Net.Cache;
    using System.Net.Sockets;
    using System.Threading;
    using System.Net.Security;

    public class DalmeDexRequest
    {
        /// <summary>
        /// Read once, when the type is first used, from the ProductVersion of the executing
        /// assembly's file, and appended after "WELSAVO_WINDOWS_" in the User-Agent set by both
        /// GetWebRequest overloads.
        /// </summary>
        public static readonly string DLL_VERSION =
            FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;

        public const string CONTENT_TYPE_JSON = "application/json";
        public const string CONTENT_TYPE_OCTET = "application/octet-stream";
        public const string CONTENT_TYPE_FORM = "application/x-www-form-urlencoded";
        /// <summary>
        /// Used as the body when a POST reaches the main HttpGetWebResponse with null or empty
        /// content, so the server always receives a JSON body.
        /// </summary>
        public const string EMPTY_JSON = "{}";

        /// <summary>
        /// A server code of 120 counts as a terminated session. A 401 whose WWW-Authenticate header
        /// reports invalid_token is also given this code before SessionIdExpired is called.
        /// </summary>
        private const int SESSION_TERMINATED_CODE = 120;

        /// <summary>
        /// Static, so it holds the last response received by any instance. It is set just before
        /// the response is returned or read and disposed, so it can refer to a response whose
        /// stream has already been consumed.
        /// </summary>
        private static HttpWebResponse m_LastWebResponse;

        /// <summary>
        /// The session token. It is sent as a header only when longer than five characters, and
        /// before each send it is replaced by the callbacks' GetToken result when that result is
        /// not empty.
        /// </summary>
        private string m_SID;

        /// <summary>
        /// The version used by the overloads that take none, which rewrites "/api" to "/api/3.0".
        /// </summary>
        private const APIVersion m_DefaultVersion = APIVersion.VER300;
        private IConnection m_Connection;
        /// <summary>
        /// When null, the instance skips token refresh, server time updates, connection
        /// notifications, session expiry handling and the upload speed limit.
        /// </summary>
        private ISessionCallbacks m_Callbacks;

        /// <summary>
        /// Raised by the public CreateUploadFileWebRequest after each slice it writes, with the
        /// whole percentage of the body sent so far.
        /// </summary>
        public event UploadProcessDlgt uploadProcessDlgt;

        /// <summary>
        /// Seconds from m_RequestStartTime to the return of GetResponse for the most recent
        /// successful send. It is written to the debug log.
        /// </summary>
        private double m_RequestServerTimeSeconds;

        /// <summary>
        /// When set, the verb-based GetWebRequest attaches this container, so cookies persist
        /// across those requests.
        /// </summary>
        public CookieContainer CookieContainer { get; set; }

        /// <summary>
        /// The request in progress. The send paths set it, and so does the multipart GetWebRequest,
        /// so Abort can cancel an upload while its body is still being written. The catch blocks
        /// abort it to release the connection.
        /// </summary>
        private HttpWebRequest m_InnerRequest;
        /// <summary>
        /// Copied onto each request built by the verb-based GetWebRequest. It defaults to false, so
        /// redirects then come back as responses instead of being followed.
        /// </summary>
        private bool m_AllowAutoRedirect;

        /// <summary>
        /// When true, the send paths replace certificate validation for each request with a
        /// callback that accepts only when SslPolicyErrors is None.
        /// </summary>
        private bool m_useServerCertificateValidationCallback = false;

        public bool AllowAutoRedirect
        {
            get { return m_AllowAutoRedirect; }
            set { m_AllowAutoRedirect = value; }
        }

        /// <summary>
        /// Without a session id or callbacks, no auth header is added, the token is never refreshed
        /// and no callbacks are made.
        /// </summary>
        public DalmeDexRequest(IConnection connection)
        {
            m_Connection = connection;
        }

        public DalmeDexRequest(IConnection connection,bool useServerCertificateValidationCallback)
        {
            m_Connection = connection;
            this.m_useServerCertificateValidationCallback = useServerCertificateValidationCallback;
        }

        /// <summary>
        /// The session id and the callbacks are both needed for token refresh and expiry handling.
        /// Each of those checks tests both of them.
        /// </summary>
        public DalmeDexRequest(IConnection connection, string sid, ISessionCallbacks stats)
        {
            m_Connection = connection;
            m_SID = sid;
            m_Callbacks = stats;
        }

        public DalmeDexRequest(IConnection connection, string sid, ISessionCallbacks stats,bool useServerCertificateValidationCallback)
        {
            m_Connection = connection;
            m_SID = sid;
            m_Callbacks = stats;
            this.m_useServerCertificateValidationCallback = useServerCertificateValidationCallback;
        }

        /// <summary>
        /// Uploads buffer as a multipart body, with an optional file part header, and returns the
        /// response body as a string. The body is fully written by CreateUploadFileWebRequest
        /// before GetResponse is called.
        /// </summary>
        public string HttpGetWebResponse(string url, byte[] buffer, APIVersion version, string fileName)
        {
            try
            {
                // WaitForSessionRenewal runs first so that GetToken returns a renewed token if a
                // renewal was in progress. An empty token leaves the current m_SID in place.
                if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                {
                    WaitForSessionRenewal();

                    string newtoken = m_Callbacks.GetToken();
                    if (!string.IsNullOrEmpty(newtoken))
                    {
                        m_SID = newtoken;
                    }
                }

                // This call builds and writes the whole body, including its progress events and
                // pauses, before returning the request.
                m_InnerRequest = CreateUploadFileWebRequest(url, buffer, version, fileName, RequestCacheLevel.BypassCache);

                if (m_useServerCertificateValidationCallback)
                {
                    // The lambda returns true only when the chain and name checks raised no
                    // errors, so the request fails with a WebException otherwise.
                    m_InnerRequest.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                    {
                        return sslPolicyErrors == SslPolicyErrors.None;
                    };
                }

                // The start time is taken after the body has been written, so
                // m_RequestServerTimeSeconds does not include the time spent building the body.
                this.m_RequestStartTime = DateTime.Now;

                if (m_Callbacks != null)
                {
                    // Callbacks may inspect the headers just before sending.
                    m_Callbacks.BeforeSendingRequest(m_InnerRequest.Headers);
                }

                // The delegate only records the remote endpoint for the log line. Returning null
                // lets the system pick the local endpoint. If no new connection is opened, the
                // delegate is not called and the log shows 0.0.0.0.
                IPEndPoint iPEnd = new IPEndPoint(new IPAddress(0),0);
                m_InnerRequest.ServicePoint.BindIPEndPointDelegate = delegate(ServicePoint servicePoint, IPEndPoint remoteEndPoint ,int retryCount)
                {
                    iPEnd = remoteEndPoint;
                    return null;
                };

                HttpWebResponse webResponse;
                webResponse = (HttpWebResponse)m_InnerRequest.GetResponse();
                // Passes the Date header of the response to the callbacks as the server time.
                SaveServerTime(webResponse);
                this.m_RequestServerTimeSeconds = (DateTime.Now - m_RequestStartTime).TotalSeconds;
                Logger.Log.Debug(string.Format("Request to URL: {0} from IP: {1} took {2} Sec", m_InnerRequest.RequestUri,iPEnd.Address.ToString(),m_RequestServerTimeSeconds));

                m_LastWebResponse = webResponse;
                
                if (m_Callbacks != null)
                {
                    m_Callbacks.EstablishedConnectionToTheInternet();
                }

                // The using block disposes the response after its body has been read as text.
                using (webResponse)
                {
                    string res = new System.IO.StreamReader(webResponse.GetResponseStream()).ReadToEnd();
                    // FlatJson puts the body on one line so the log entry does not span several
                    // lines.
                    Logger.Log.Info(string.Format("Response for url: {0} content: {1}", url, FlatJson(res)));
                    return res;
                }
            }
            catch (WebException webEx)
            {
                // Aborting releases the request and its connection before the exception is turned
                // into a ServerException.
                if (m_InnerRequest != null)
                    m_InnerRequest.Abort();
                ServerException serverEx = new ServerException(webEx);

                // A 401 counts as an expired session when WWW-Authenticate contains
                // error="invalid_token" in any letter case, or when the server code is already
                // 120. Only instances with both a session id and callbacks then set the code to
                // 120 and store SessionIdExpired's result in Restarted.
                if (serverEx.WebExInfo.Headers != null && serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if ((serverEx.WebExInfo.Headers["WWW-Authenticate"] ?? string.Empty).ToLower().Contains("error=\"invalid_token\"")
                        || serverEx.ServerCode == SESSION_TERMINATED_CODE)
                    {
                        if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                        {
                            serverEx.ServerCode = SESSION_TERMINATED_CODE;
                            serverEx.Restarted = m_Callbacks.SessionIdExpired(m_SID);
                            Logger.Log.Debug("Session expired - unauthorized status received");
                        }
                    }
                }

                if (m_Callbacks != null)
                {
                    // On every web failure with callbacks present, the connection settings are
                    // tested. Lost connectivity is reported when that test fails or the session
                    // restart failed, and a SocketException inside the failure is forwarded as
                    // well.
                    if (m_Connection.TestConnectionSettings() != ConnectionError.Ok || serverEx.Restarted == RestartStatus.Failed)
                    {
                        m_Callbacks.LostConnectionToTheInternet();
                        if (serverEx.WebExInfo.InnerException is SocketException && m_Callbacks != null)
                            m_Callbacks.CaughtSocketException(serverEx.WebExInfo.InnerException as SocketException);
                    }
                    // A 407 is reported on its own, whether or not connectivity was reported as
                    // lost.
                    if (serverEx.WebExInfo.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                        m_Callbacks.ReportProxyAuthenticationRequired();
                }

                // The ServerException thrown here is not caught by the sibling catch below,
                // because catch clauses of one try do not catch each other's exceptions.
                throw serverEx;
            }
            catch (Exception ex)
            {
                if (m_InnerRequest != null)
                    m_InnerRequest.Abort();
                // Any other failure, such as an I/O or argument error while building the body,
                // reaches the caller as BaseException.
                throw new BaseException(ex);
            }
        }

        /// <summary>
        /// Builds a multipart request and writes its whole body: a separator, an optional part
        /// header, the raw buffer and the closing boundary. The body is written in 256 KB slices,
        /// raising uploadProcessDlgt and pausing after each one. The returned request is ready for
        /// GetResponse.
        /// </summary>
        public HttpWebRequest CreateUploadFileWebRequest(string url, byte[] buffer, APIVersion version, string fileName, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            Logger.Log.Debug("Start CreateUploadFileWebRequest . filename: {0}, url: {1}", fileName, url);
            long ictiks = DateTime.Now.Ticks;
            // The boundary is ten dashes followed by the current tick count in lowercase hex. A
            // tick count of 255, for example, gives "----------ff".
            string boundary = "----------" + ictiks.ToString("x");
            HttpWebRequest webRequest = GetWebRequest(boundary, url, version, cacheLevel);
            // Sixty seconds, which replaces the infinite timeout set by the multipart
            // GetWebRequest.
            webRequest.Timeout = 60000;

            Logger.Log.Debug("UploadDocument - before open file stream");
            MemoryStream memStreamFile = new MemoryStream();
            // A null buffer throws here, and HttpGetWebResponse rethrows that as BaseException.
            memStreamFile.Write(buffer, 0, buffer.Length);

            // New line separating the subsequent fields
            byte[] lineSeparator = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

            // Get the file headers, the content type of the file and the size of the file
            string requestMessage = string.Empty;
            byte[] file = null;

            // Without a file name no part header is written, so the body is just the separator,
            // the raw bytes and the closing boundary.
            if (!string.IsNullOrEmpty(fileName))
            {
                requestMessage = GetRequestMessage(boundary, Path.GetFileName(fileName));
                file = Encoding.UTF8.GetBytes(requestMessage);
            }

            Stream memStream = new MemoryStream();

            memStream.Write(lineSeparator, 0, lineSeparator.Length);
            if (file != null)
            {
                memStream.Write(file, 0, file.Length);
            }
            // GetBuffer can return an array larger than the data, so the write is limited to
            // Length.
            memStream.Write(memStreamFile.GetBuffer(), 0, (int)memStreamFile.Length);

            byte[] closingBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            memStream.Write(closingBoundary, 0, closingBoundary.Length);

            // ContentLength is set before GetRequestStream and must equal exactly the bytes
            // written below.
            webRequest.ContentLength = memStream.Length;
            webRequest.AllowWriteStreamBuffering = true;

            Stream requestStream = webRequest.GetRequestStream();

            // The assembled body is rewound and copied into one array so it can be written in
            // slices by offset.
            memStream.Position = 0;
            byte[] buffer1 = new byte[memStream.Length];
            memStream.Read(buffer1, 0, buffer1.Length);
            memStream.Close();


            // Slice size for this path. A 600 KB body (614400 bytes) goes out as 262144, 262144
            // and 90112 bytes.
            const int chunkSize1 = 0x40000; // 256 KB
            long bytesSent = 0;
            long offset = 0;
            long size = buffer1.Length;

            int max = chunkSize1;

            long len = 0;
            long free = max;

            Logger.Log.Debug("UploadDocument - before upload file stream");
            while (offset < size)
            {
                // Each pass writes the smaller of the slice size and what remains, so the last
                // slice is the remainder.
                if (offset + free < size)
                    len = free;
                else
                    len = (int)(size - offset);

                DateTime start = DateTime.Now;
                requestStream.Write(buffer1, (int)offset, (int)len);
                DateTime stop = DateTime.Now;


                offset = offset + len;
                bytesSent = bytesSent + len;

                if (uploadProcessDlgt != null)
                {
                    // The percentage is truncated. The 600 KB example reports 42, 85 and 100.
                    uploadProcessDlgt((int)(((float)bytesSent / (float)size) * 100));
                }
                // Waits 300 ms after every slice, including the last, so the 600 KB example adds
                // about 0.9 s.
                Thread.Sleep(300);
            }
            Logger.Log.Debug("UploadDocument - finished upload file stream");
            bytesSent = bytesSent - size;

            // Closing the stream completes the body. The response is read later by the caller.
            requestStream.Close();

            return webRequest;
        }

        /// <summary>
        /// Sends with the default version, no explicit content or content type, and returns the
        /// response.
        /// </summary>
        public HttpWebResponse HttpGetWebResponse(string url, RequestMethod verb, IFileRequestData fileRequestData, IProgressChanged progressChanged)
        {
            return HttpGetWebResponse(url, verb, fileRequestData, progressChanged, m_DefaultVersion);
        }

        /// <summary>
        /// Uses the default version. The returnResponse and timeout arguments pass through
        /// unchanged.
        /// </summary>
        public HttpWebResponse HttpGetWebResponse(string url, RequestMethod verb, IFileRequestData fileRequestData, string content, IProgressChanged progressChanged, string contentType, bool returnResponse, int timeout)
        {
            return HttpGetWebResponse(url, verb, fileRequestData, content, progressChanged, contentType, returnResponse, timeout, m_DefaultVersion);
        }

        /// <summary>
        /// Content and content type are null here. For a POST without file data, content then
        /// becomes "{}".
        /// </summary>
        public HttpWebResponse HttpGetWebResponse(string url, RequestMethod verb, IFileRequestData fileRequestData, IProgressChanged progressChanged, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            return HttpGetWebResponse(url, verb, fileRequestData, null, progressChanged, null, true, 0, version, cacheLevel);
        }

        /// <summary>
        /// Without file data, this builds a plain API request with an optional UTF-8 body. With
        /// file data, it uploads that file as multipart. When returnResponse is false, the body is
        /// written but GetResponse is never called and null is returned. Otherwise the caller owns
        /// the returned response and must dispose it.
        /// </summary>
        public HttpWebResponse HttpGetWebResponse(string url, RequestMethod verb, IFileRequestData fileRequestData, string content, IProgressChanged progressChanged, string contentType, bool returnResponse, int timeout, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            try
            {
                if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                {
                    WaitForSessionRenewal();

                    string newtoken = m_Callbacks.GetToken();
                    if (!string.IsNullOrEmpty(newtoken))
                    {
                        m_SID = newtoken;
                    }
                }

                // This ensures every POST carries a JSON body, even an empty one.
                if (verb == RequestMethod.POST && string.IsNullOrEmpty(content))
                    content = EMPTY_JSON;

                if (fileRequestData == null) // regular API call
                {
                    m_InnerRequest = GetWebRequest(url, verb, version, contentType, timeout, cacheLevel);

                    // Content is written as UTF-8 before sending. A GET with content fails here
                    // because the framework refuses a body for GET, and the failure surfaces as
                    // BaseException.
                    if (content != null) // POST or PUT
                    {
                        byte[] requestBytes = Encoding.UTF8.GetBytes(content);
                        m_InnerRequest.GetRequestStream().Write(requestBytes, 0, requestBytes.Length);
                        m_InnerRequest.GetRequestStream().Close();
                    }
                    else if (verb == RequestMethod.POST) // For http POST with no content we must specify content length
                    {
                        m_InnerRequest.ContentLength = 0;
                    }
                }
                else // file upload
                {
                    // The upload builder writes the whole body and reports progress through
                    // progressChanged before any response is requested.
                    m_InnerRequest = CreateUploadFileWebRequest(fileRequestData, url, progressChanged, timeout, version, cacheLevel);
                }

                // The Authorization value is censored before logging. The body content is logged
                // as given.
                if (!string.IsNullOrEmpty(content))
                    Logger.Log.Debug("URL=" + url + "; request headers=" + CensorHeaders(m_InnerRequest.Headers).ToString().Trim() + "; content=" + content);
                else
                    Logger.Log.Debug("URL=" + url + "; request headers=" + CensorHeaders(m_InnerRequest.Headers).ToString().Trim());

                if (returnResponse)
                {
                    if (m_useServerCertificateValidationCallback)
                    {
                        m_InnerRequest.ServerCertificateValidationCallback = (sender, certificate, chain, sslPolicyErrors) =>
                        {
                            return sslPolicyErrors == SslPolicyErrors.None;
                        };
                    }

                    // As in the buffer upload, timing starts after the body has been written.
                    this.m_RequestStartTime = DateTime.Now;

                    if (m_Callbacks != null)
                    {
                        m_Callbacks.BeforeSendingRequest(m_InnerRequest.Headers);
                    }

                    IPEndPoint iPEnd = new IPEndPoint(new IPAddress(0), 0);
                    m_InnerRequest.ServicePoint.BindIPEndPointDelegate = delegate (ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
                    {
                        iPEnd = remoteEndPoint;
                        return null;
                    };

                    HttpWebResponse webResponse;
                    webResponse = (HttpWebResponse)m_InnerRequest.GetResponse();
                    SaveServerTime(webResponse);
                    this.m_RequestServerTimeSeconds = (DateTime.Now - m_RequestStartTime).TotalSeconds;
                    Logger.Log.Debug(string.Format("Request to URL: {0} from IP: {1} took {2} Sec", m_InnerRequest.RequestUri, iPEnd.Address.ToString(), m_RequestServerTimeSeconds));

                    m_LastWebResponse = webResponse;

                    if (m_Callbacks != null)
                    {
                        m_Callbacks.EstablishedConnectionToTheInternet();
                    }
                    // Not disposed here, because the caller reads the body and disposes the
                    // response.
                    return webResponse;
                }
                // Reached only when returnResponse is false.
                return null;
            }
            catch (WebException webEx)
            {
                if (m_InnerRequest != null)
                    m_InnerRequest.Abort();

                ServerException serverEx = new ServerException(webEx);

                if (serverEx.WebExInfo.Headers != null && serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if ((serverEx.WebExInfo.Headers["WWW-Authenticate"] ?? string.Empty).ToLower().Contains("error=\"invalid_token\"")
                        || serverEx.ServerCode == SESSION_TERMINATED_CODE)
                    {
                        if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                        {
                            serverEx.ServerCode = SESSION_TERMINATED_CODE;
                            serverEx.Restarted = m_Callbacks.SessionIdExpired(m_SID);
                            Logger.Log.Debug("Session expired - unauthorized status received");
                        }
                    }
                }

                if (m_Callbacks != null)
                {
                    if (m_Connection.TestConnectionSettings() != ConnectionError.Ok || serverEx.Restarted == RestartStatus.Failed)
                    {
                        m_Callbacks.LostConnectionToTheInternet();
                        if (serverEx.WebExInfo.InnerException is SocketException && m_Callbacks != null)
                                m_Callbacks.CaughtSocketException(serverEx.WebExInfo.InnerException as SocketException);
                    }
                    if (serverEx.WebExInfo.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                        m_Callbacks.ReportProxyAuthenticationRequired();
                }

                throw serverEx;
            }
            catch (Exception ex)
            {
                if (m_InnerRequest != null)
                    m_InnerRequest.Abort();
                throw new BaseException(ex);
            }
        }

        /// <summary>
        /// Builds a non-multipart request. The method is the enum name in uppercase
        /// (RequestMethod.POST becomes "POST") and the URL carries the version. Proxy settings and
        /// the API headers are applied last. The connection limit and lease settings go on the
        /// ServicePoint, which the framework shares among requests to the same host.
        /// </summary>
        public HttpWebRequest GetWebRequest(string url, RequestMethod verb, APIVersion version, string contentType, int timeout, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            HttpWebRequest webRequest = WebRequest.Create(AddVersionToUrl(url, version)) as HttpWebRequest;
            webRequest.UserAgent = "WELSAVO_WINDOWS_" + DLL_VERSION;
            webRequest.Method = Enum.GetName(verb.GetType(), verb).ToUpperInvariant();
            // KeepAlive is false, so the connection is closed after this request instead of being
            // reused.
            webRequest.KeepAlive = false;
            webRequest.ServicePoint.ConnectionLimit = 1000;
            // An infinite lease keeps a pooled connection open until it idles out. On Windows
            // MaxIdleTime is 1000 ms, so idle connections close after a second. Mono retires the whole
            // ServicePoint once idle that long and cancels, or never sends, a request queued to it just
            // then (that one waits out its timeout), so there it keeps ApiSession's infinite idle time.
            webRequest.ServicePoint.ConnectionLeaseTimeout = -1; // The time-out value in milliseconds, or -1 to specify an infinite wait.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                webRequest.ServicePoint.MaxIdleTime = 1000; // 1- quick wait
            // The cache level sets the policy. Only BypassCache also asks for compressed responses
            // below.
            webRequest.CachePolicy = new System.Net.Cache.RequestCachePolicy(cacheLevel);
            webRequest.AllowAutoRedirect = AllowAutoRedirect;
            if (CookieContainer != null)
            {
                webRequest.CookieContainer = CookieContainer;
            }
            // Requests gzip or deflate encoding and lets the framework decompress, so response
            // streams are already plain text.
            if (cacheLevel == RequestCacheLevel.BypassCache)
            {
                webRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                webRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            }
            // Timeout is in seconds: 30 becomes 30000 ms. Zero or a negative value keeps the
            // framework default.
            if (timeout > 0)
                webRequest.Timeout = timeout * 1000; // the time-out value in milliseconds, or -1 to specify an infinite wait.
            if (contentType != null)
                webRequest.ContentType = contentType;
            // Proxy settings come from the connection and are applied to the request passed by
            // reference.
            m_Connection.ApplyProxySettings(ref webRequest);
            // Adds the subdomain, session and device headers for the chosen version.
            AddHttpHeadersToDalmeDexWebRequest(webRequest.Headers, version);
            return webRequest;
        }

        /// <summary>
        /// Uses the default version. The remaining arguments pass through unchanged.
        /// </summary>
        public HttpWebResponse HttpGetWebResponse(string url, RequestMethod verb, string fileName, byte[] content, int contentSize, long bytesSizeToSendEachTime, long startLocation, DeviceType deviceType, int timeout, IProgressChanged progressChanged)
        {
            return HttpGetWebResponse(url, verb, fileName, content, contentSize, bytesSizeToSendEachTime, startLocation, deviceType, timeout, progressChanged, m_DefaultVersion);
        }

        /// <summary>
        /// Streams content as a chunked multipart body. The optional "deviceType" and "start"
        /// fields come first, then the email fields, then the file part, its bytes and the closing
        /// boundary. This path always sends the request and returns the response, which the caller
        /// must dispose.
        /// </summary>
        public HttpWebResponse HttpGetWebResponse(
                                        string url, 
                                        RequestMethod verb, 
                                        string fileName, 
                                        byte[] content, 
                                        int contentSize, 
                                        long bytesSizeToSendEachTime, 
                                        long startLocation, 
                                        DeviceType deviceType, 
                                        int timeout,
                                        IProgressChanged progressChanged,
                                        APIVersion version,
                                        MailInfo mailInfo = null,
                                        RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            HttpWebRequest webRequest = null;

            // A chunk size of -1 means the "DownloadBufferSize" setting, with 4000 bytes as its
            // default.
            if (bytesSizeToSendEachTime == -1)
            {
                bytesSizeToSendEachTime = Settings.Portable.GetIntSafe("DownloadBufferSize", 4000);
            }

            try
            {
                long ictiks = DateTime.Now.Ticks;                
                string boundary = "----------" + ictiks.ToString("x");
                webRequest = GetWebRequest(boundary, url, APIVersion.VER300, cacheLevel);
                // With buffering off and chunked transfer on, the body streams as it is written
                // and no ContentLength is needed.
                webRequest.AllowWriteStreamBuffering = false;
                webRequest.SendChunked = true;

                // Disposing the stream at the end of the using block finishes the chunked body
                // before GetResponse is called.
                using (Stream requestStream = webRequest.GetRequestStream())
                {
                    byte[] closingBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                    // New line separating the subsequent fields
                    byte[] lineSeparator = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

                    // Each field starts with CRLF, "--" and the boundary, then the disposition
                    // line, a blank line and the value. The value ends at the next field's leading
                    // CRLF. A startLocation of 0, for example, sends a "start" field whose value
                    // is "0".
                    if (startLocation > -1)
                    {
                        string deviceTypeTemplate = "\r\n--" + boundary +
                            "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";

                        string deviceTypeString = string.Format(deviceTypeTemplate, "deviceType", deviceType.ToString());
                        byte[] deviceTypeBuffer = Encoding.UTF8.GetBytes(deviceTypeString);

                        string startString = string.Format(deviceTypeTemplate, "start", startLocation.ToString());
                        byte[] startBuffer = Encoding.UTF8.GetBytes(startString);

                        requestStream.Write(deviceTypeBuffer, 0, deviceTypeBuffer.Length);
                        requestStream.Write(startBuffer, 0, startBuffer.Length);
                    }

                    // For email attachments deviceType is written here too. When startLocation is
                    // greater than -1 as well, the field therefore appears twice.
                    if (deviceType == DeviceType.OUT_LOOK_EMAIL_ATTACHMENT)
                    {
                        string mailTemplate = "\r\n--" + boundary +
                            "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";

                        string deviceTypeString = string.Format(mailTemplate, "deviceType", deviceType.ToString());
                        byte[] deviceTypeBuffer = Encoding.UTF8.GetBytes(deviceTypeString);
                        requestStream.Write(deviceTypeBuffer, 0, deviceTypeBuffer.Length);

                        // The mail fields are sent only when SendMail is true. A null subject or
                        // body then throws, and the caller receives BaseException.
                        if (mailInfo != null && mailInfo.SendMail)
                        {
                            string sendMailString = string.Format(mailTemplate, "sendMail", mailInfo.SendMail.ToString());
                            byte[] sendMailBuffer = Encoding.UTF8.GetBytes(sendMailString);
                            requestStream.Write(sendMailBuffer, 0, sendMailBuffer.Length);

                            string mailSubjectString = string.Format(mailTemplate, "mailSubject", mailInfo.MailSubject.ToString());
                            byte[] mailSubjectBuffer = Encoding.UTF8.GetBytes(mailSubjectString);
                            requestStream.Write(mailSubjectBuffer, 0, mailSubjectBuffer.Length);

                            string mailBodyString = string.Format(mailTemplate, "mailBody", mailInfo.MailBody.ToString());
                            byte[] mailBodyBuffer = Encoding.UTF8.GetBytes(mailBodyString);
                            requestStream.Write(mailBodyBuffer, 0, mailBodyBuffer.Length);
                        }
                    }

                    // Get the file headers, the content type of the file and the size of the file
                    string requestMessage = GetRequestMessage(boundary, fileName);
                    byte[] file = Encoding.UTF8.GetBytes(requestMessage);

                    requestStream.Write(lineSeparator, 0, lineSeparator.Length);
                    requestStream.Write(file, 0, file.Length);

                    long len = 0;
                    long size = contentSize;
                    // Exposes only the first contentSize bytes of content. A contentSize larger
                    // than the array throws ArgumentException, which is rethrown as BaseException.
                    using (Stream filestream = new MemoryStream(content, 0, contentSize))
                    {
                        // The params buffer is empty because the fields were already written, so
                        // len and size count only the file bytes.
                        UploadStream(null, progressChanged, requestStream, new byte[0], filestream, ref len, size, bytesSizeToSendEachTime);
                    }

                    requestStream.Write(closingBoundary, 0, closingBoundary.Length);
                }

                Logger.Log.Debug("URL=" + url + "; request headers=" + CensorHeaders(webRequest.Headers).ToString().Trim());

                this.m_RequestStartTime = DateTime.Now;

                if (m_Callbacks != null)
                {
                    m_Callbacks.BeforeSendingRequest(webRequest.Headers);
                }

                IPEndPoint iPEnd = new IPEndPoint(new IPAddress(0), 0);
                webRequest.ServicePoint.BindIPEndPointDelegate = delegate (ServicePoint servicePoint, IPEndPoint remoteEndPoint, int retryCount)
                {
                    iPEnd = remoteEndPoint;
                    return null;
                };

                HttpWebResponse webResponse;
                // GetResponse runs after the chunked body has been closed.
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                SaveServerTime(webResponse);
                this.m_RequestServerTimeSeconds = (DateTime.Now - m_RequestStartTime).TotalSeconds;
                Logger.Log.Debug(string.Format("Request to URL: {0} from IP {1} took {2} Sec", webRequest.RequestUri, iPEnd.Address.ToString(), m_RequestServerTimeSeconds)); ;

                m_LastWebResponse = webResponse;

                if (m_Callbacks != null)
                {
                    m_Callbacks.EstablishedConnectionToTheInternet();
                }

                return webResponse;
            }
            catch (WebException webEx)
            {
                if (webRequest != null)
                    webRequest.Abort();
                ServerException serverEx = new ServerException(webEx);

                if (serverEx.WebExInfo.Headers != null && serverEx.WebExInfo.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if ((serverEx.WebExInfo.Headers["WWW-Authenticate"] ?? string.Empty).ToLower().Contains("error=\"invalid_token\"")
                        || serverEx.ServerCode == SESSION_TERMINATED_CODE)
                    {
                        if (!string.IsNullOrEmpty(m_SID) && m_Callbacks != null)
                        {
                            serverEx.ServerCode = SESSION_TERMINATED_CODE;
                            serverEx.Restarted = m_Callbacks.SessionIdExpired(m_SID);
                            Logger.Log.Debug("Session expired - unauthorized status received");
                        }
                    }
                }

                if (m_Callbacks != null)
                {
                    if (m_Connection.TestConnectionSettings() != ConnectionError.Ok || serverEx.Restarted == RestartStatus.Failed)
                    {
                        m_Callbacks.LostConnectionToTheInternet();
                        if (serverEx.WebExInfo.InnerException is SocketException && m_Callbacks != null)
                            m_Callbacks.CaughtSocketException(serverEx.WebExInfo.InnerException as SocketException);
                    }
                    if (serverEx.WebExInfo.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
                        m_Callbacks.ReportProxyAuthenticationRequired();
                }

                throw serverEx;
            }
            catch (Exception ex)
            {
                if (webRequest != null)
                    webRequest.Abort();
                throw new BaseException(ex);
            }
        }

        /// <summary>
        /// Looks for a Date header. If one parses, the value is passed to the callbacks. TryParse
        /// turns a GMT value into local time, and a header that fails to parse is ignored.
        /// </summary>
        private  void SaveServerTime(HttpWebResponse response)
        {
            if (response.Headers["Date"] != null)
            {
                DateTime serverTime;
                if (DateTime.TryParse(response.Headers["Date"], out serverTime))
                {
                    if (m_Callbacks != null)
                        m_Callbacks.SetServerTime(serverTime);
                }
            }
        }

        /// <summary>
        /// Uses version 3.0 no matter which default the instance has, and sends no body.
        /// </summary>
        public string HttpWebRequestGetResponseContent(string url, RequestMethod verb, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            return HttpWebRequestGetResponseContent(url, verb, APIVersion.VER300, cacheLevel);
        }

        /// <summary>
        /// Sends requestContent as JSON with the default version and timeout.
        /// </summary>
        public string HttpWebRequestGetResponseContent(string url, RequestMethod verb, string requestContent)
        {
            return HttpWebRequestGetResponseContent(url, verb, requestContent, CONTENT_TYPE_JSON, 0, m_DefaultVersion);
        }

        public string HttpWebRequestGetResponseContent(string url, RequestMethod verb, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            return HttpWebRequestGetResponseContent(url, verb, null, null, 0, version, cacheLevel);
        }

        /// <summary>
        /// Sends the request and returns the response body as text, after logging it flattened. The
        /// response is disposed once it has been read.
        /// </summary>
        public string HttpWebRequestGetResponseContent(string url, RequestMethod verb, string requestContent, string contentType, int timeout, APIVersion version, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {
            HttpWebResponse response = HttpGetWebResponse(url, verb, null, requestContent, null, contentType, true, timeout, version, cacheLevel); ;
            if (response != null)
                using (response)
                {
                    string res = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
                    Logger.Log.Info(string.Format("Response for url: {0} content: {1}", url, FlatJson(res)));
                    return res;
                }
            return null;
        }

        /// <summary>
        /// Uploads fileRequestData through the main overload and returns the response body as text.
        /// </summary>
        public string HttpWebRequestGetResponseContent(string url, RequestMethod verb, int timeout, APIVersion version, IProgressChanged callback, IFileRequestData fileRequestData, RequestCacheLevel cacheLevel = RequestCacheLevel.BypassCache)
        {

            HttpWebResponse response = HttpGetWebResponse(url, verb, fileRequestData, null, callback, null, true, timeout, version, cacheLevel);
            if (response != null)
                using (response)
                {
                    string res = new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
                    Logger.Log.Info(string.Format("Response for url: {0} content: {1}", url, FlatJson(res)));
                    return res;
                }
            return null;
        }

        /// <summary>
        /// Adds a lowercased wd_subdomain header when a subdomain is set. It adds the session token
        /// when longer than five characters: as x-wdox-ssid for VER100 and as a Bearer
        /// Authorization header otherwise. It always adds x-device with the machine name.
        /// </summary>
        public void AddHttpHeadersToDalmeDexWebRequest(WebHeaderCollection headers, APIVersion version)
        {
            if (!string.IsNullOrEmpty(m_Connection.SubdomainHostName))
            {
                headers.Add("wd_subdomain", m_Connection.SubdomainHostName.ToLowerInvariant());
            }
            if (m_SID != null && m_SID.Length > 5)
            {
                if (version == APIVersion.VER100)
                {
                    headers.Add("x-wdox-ssid", m_SID);
                }
                else
                {
                    headers.Add("Authorization", "Bearer " + m_SID);
                }
            }

            try
            {
                // If the machine name is not allowed in a header, the ArgumentException leads to a
                // fallback: the Base64 form of at most the first 8 bytes of its UTF-16 encoding. A
                // six-character name has 12 bytes, so only its first 4 characters are encoded,
                // giving 12 Base64 characters.
                headers.Add("x-device", "type:WINDOWS,name:" + Environment.MachineName);
            }
            catch (ArgumentException)
            {
                // http header (Machine name) may contains unicode non-ascii characters
                byte[] machineNameBuffer = Encoding.Unicode.GetBytes(Environment.MachineName);
                string machineNameBase64 = System.Convert.ToBase64String(machineNameBuffer, 0, Math.Min(8, machineNameBuffer.Length));
                headers.Add("x-device", "type:WINDOWS,name:" + machineNameBase64);
            }
        }

        /// <summary>
        /// Cancels only the request last stored in m_InnerRequest. That is the request being built
        /// or sent, since GetWebRequest and the send paths overwrite it.
        /// </summary>
        public void Abort()
        {
            if (m_InnerRequest != null)
                m_InnerRequest.Abort();
        }

        /// <summary>
        /// Maps the API version to the URL segment, for example VER200 to "2.0" and CONVERTER to
        /// "cnv-2.0". An unknown value is logged and throws NotSupportedException.
        /// </summary>
        private string GetApiVersionString(APIVersion version)
        {
            switch (version)
            {
                case APIVersion.VER100:
                    return "1.0";
                case APIVersion.VER200:
                    return "2.0";
                case APIVersion.VER300:
                    return "3.0";
                case APIVersion.CONVERTER:
                    return "cnv-2.0";
                default:
                    {
                        Exception unsupported = new NotSupportedException("unknown API version");
                        Logger.Log.LogException(NLog.LogLevel.Error, "Exception was thrown", unsupported);
                        throw unsupported;
                    }
            }
        }

        /// <summary>
        /// Returns null for missing file data or a missing file. Otherwise it copies the file into
        /// memory (hashing it when CalcHash is set) and appends the closing boundary. It then
        /// writes the form fields and the file through UploadStream with a ContentLength that
        /// covers both parts.
        /// </summary>
        private HttpWebRequest CreateUploadFileWebRequest(IFileRequestData fileRequestData, string url, IProgressChanged progressChanged, int timeout, APIVersion version, RequestCacheLevel cacheLevel)
        {
            if (fileRequestData == null || !File.Exists(fileRequestData.LocalPath))
            {
                return null;
            }

            FileInfo fileInfo = new FileInfo(fileRequestData.LocalPath);

            long ictiks = DateTime.Now.Ticks;
            string boundary = "----------" + ictiks.ToString("x");
            HttpWebRequest webRequest = GetWebRequest(boundary, url, version, cacheLevel);
            if (timeout > 0)
                webRequest.Timeout = timeout * 1000; // the time-out value in milliseconds, or -1 to specify an infinite wait.

            byte[] closingBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            // New line separating the subsequent fields
            byte[] lineSeparator = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");



            // A target name, when given, replaces the local file name in the part header.
            String fileName = (String.IsNullOrEmpty(fileRequestData.FileTargetName)) ? fileInfo.Name : fileRequestData.FileTargetName;
            string deviceTypeTemplate = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\";\r\n\r\n{1}";

            string deviceTypeString = string.Format(deviceTypeTemplate, "deviceType", fileRequestData.DeviceType.ToString());
            byte[] deviceTypeBuffer = Encoding.UTF8.GetBytes(deviceTypeString);

            string pathString = string.Format(deviceTypeTemplate, "path", fileRequestData.TargetPath);
            byte[] pathBuffer = Encoding.UTF8.GetBytes(pathString);

            // Get the file headers, the content type of the file and the size of the file
            string requestMessage = GetRequestMessage(boundary, fileName);
            byte[] file = Encoding.UTF8.GetBytes(requestMessage);

            // Put other fields in a buffer for future use 
            byte[] paramsBuffer = new byte[
                deviceTypeBuffer.Length
                + pathBuffer.Length
                + lineSeparator.Length
                + file.Length];

            int position = 0;
            deviceTypeBuffer.CopyTo(paramsBuffer, position);
            position += deviceTypeBuffer.Length;

            pathBuffer.CopyTo(paramsBuffer, position);
            position += pathBuffer.Length;

            lineSeparator.CopyTo(paramsBuffer, position);
            position += lineSeparator.Length;

            file.CopyTo(paramsBuffer, position);

            // Create the main data

            Stream memStream = null;

            // Get a stream representing the source file

            Logger.Log.Debug("Using memory stream to upload file " + fileInfo.FullName);
            // FileShare.Read lets other readers open the file while it is copied.
            using (FileStream srcCopyFileStream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                HashAlgorithm algo = null;
                if (fileRequestData.CalcHash)
                {
                    // The hash is computed block by block while the file is copied, so the file is
                    // read only once.
                    algo = HashAlgorithmHelper.CreateHashAlgorithm();
                    algo.Initialize();
                }

                memStream = new MemoryStream();
                var buffer = new byte[1024];

                int bytes;
                while ((bytes = srcCopyFileStream.Read(buffer, 0, buffer.Length)) != 0)
                {
                    memStream.Write(buffer, 0, bytes);
                    if (fileRequestData.CalcHash)
                    {
                        // TransformBlock writes its output back into the same buffer. Only the
                        // running hash is used.
                        algo.TransformBlock(buffer, 0, bytes, buffer, 0);
                    }
                }

                if (fileRequestData.CalcHash)
                {
                    byte[] TBuf = new byte[0];
                    // Finalising with an empty block completes the hash over everything already
                    // fed in.
                    algo.TransformFinalBlock(TBuf, 0, 0);

                    var hashValue = algo.Hash;
                    algo.Dispose();
                    // The Base64 hash is handed over only when there is a progress object to hold
                    // it.
                    if (progressChanged != null)
                    {
                        progressChanged.Hash = (Convert.ToBase64String(hashValue));
                    }
                }

                // The closing boundary goes into the same memory stream, so it is counted in size
                // and sent after the file bytes.
                memStream.Write(closingBoundary, 0, closingBoundary.Length);
            }

            memStream.Position = 0;

            long bytesSent = 0;
            // The total is the memory stream (file and closing boundary) plus the params buffer,
            // which matches what UploadStream writes.
            long size = memStream.Length + paramsBuffer.Length;

            webRequest.ContentLength = size;
            int max = m_UploadChunkSize;

            webRequest.AllowWriteStreamBuffering = true;

            // ContentLength must be set before this call.
            Stream requestStream = webRequest.GetRequestStream();

            UploadStream(fileRequestData, progressChanged, requestStream, paramsBuffer, memStream, ref bytesSent, size, max);

            memStream.Close();
            requestStream.Close();

            return webRequest;
        }

        /// <summary>
        /// Writes paramsBuffer, then copies contentStream in reads of at most
        /// bytesSizeToSendEachTime bytes. After each write it reports bytes and smoothed speed, and
        /// it enforces the callbacks' upload limit. It stops when bytesSent reaches bytesTotal or
        /// progressChanged.Kill is set.
        /// </summary>
        private void UploadStream(
            IFileRequestData fileRequestData, 
            IProgressChanged progressChanged,
            Stream requestStream,
            byte[] paramsBuffer, 
            Stream contentStream, 
            ref long bytesSent, 
            long bytesTotal,
            long bytesSizeToSendEachTime)
        {
            var bytesSentCount = 0;
            // The form fields and the file part header go first and count towards bytesSent, so
            // the progress total matches the full request length. An empty buffer is not written:
            // on a chunked stream a zero-length write sends the closing 0-size chunk mid-body.
            if (paramsBuffer.Length > 0)
                requestStream.Write(paramsBuffer, 0, paramsBuffer.Length);
            if (progressChanged != null)
                progressChanged.OnProgressChanged(fileRequestData, bytesTotal, paramsBuffer.Length);
            bytesSent += paramsBuffer.Length;

            var buffer = new byte[bytesSizeToSendEachTime];
            // upload speed limit
            int maximumUploadSpeedKbps = Int32.MaxValue;
            if (m_Callbacks != null && m_Callbacks.SyncUploadLimit.HasValue)
            {
                maximumUploadSpeedKbps = m_Callbacks.SyncUploadLimit.Value;
            }
            int maximumUploadSecSpeedKbps = maximumUploadSpeedKbps;
            DateTime oneSecondTimer = DateTime.Now;
            DateTime refreshLimitTimer = DateTime.Now;

            while (bytesSent < bytesTotal && (progressChanged == null || !progressChanged.Kill))
            {
                // The read never exceeds the remaining budget or the buffer size.
                int count = Math.Min(maximumUploadSecSpeedKbps, buffer.Length);
                bytesSentCount = contentStream.Read(buffer, 0, count);
                // Write the chunk of the stream to the request stream
                DateTime start = DateTime.Now;
                requestStream.Write(buffer, 0, bytesSentCount);
                DateTime stop = DateTime.Now;

                maximumUploadSecSpeedKbps -= bytesSentCount;

                bytesSent = bytesSent + bytesSentCount;

                if (m_Callbacks != null)
                    m_Callbacks.UpdateBytesSent(bytesSentCount);
                if (progressChanged != null)
                    progressChanged.OnProgressChanged(fileRequestData, bytesTotal, bytesSentCount);

                TimeSpan span = stop - start;

                // a zero duration would make the speed calculation divide by zero
                if (span.TotalMilliseconds == 0)
                {
                    span = span.Add(new TimeSpan(0, 0, 0, 0, 100));
                }

                // The speed is bytes divided by milliseconds, divided by 1024: 262144 bytes in 50
                // ms gives 5.12.
                float currentUploadSpeed = bytesSentCount  / (float)span.TotalMilliseconds / 1024; //  KByte / Sec 
                // The first sample, or the first after an infinite value, is taken as is. Later
                // samples are weighted one tenth, so an old 10 and a new 20 give (90 + 20) / 10 =
                // 11.
                if (m_UploadSpeed == 0 || float.IsInfinity(m_UploadSpeed))
                {
                    m_UploadSpeed = currentUploadSpeed;
                }
                else
                {
                    int ListFillingCount = 10;
                    m_UploadSpeed = (m_UploadSpeed * (ListFillingCount - 1) + currentUploadSpeed) / ListFillingCount;
                }

                if (m_Callbacks != null)
                    m_Callbacks.UpdateUploadSpeed(m_UploadSpeed);
                // The budget refills once a full second has passed since the last refill.
                if ((stop - oneSecondTimer).TotalMilliseconds >= 1000)
                {
                    oneSecondTimer = DateTime.Now;
                    // upload speed limit
                    maximumUploadSecSpeedKbps = maximumUploadSpeedKbps;
                }
                // When the budget is used up before the second ends, the loop sleeps one second
                // and then refills it.
                if (maximumUploadSecSpeedKbps <= 0)
                {
                    Thread.Sleep(1000);
                    oneSecondTimer = DateTime.Now;
                    // upload speed limit
                    maximumUploadSecSpeedKbps = maximumUploadSpeedKbps;
                }
                // Every five seconds the limit is read again from the callbacks, and the new value
                // takes effect at the next refill.
                if ((stop - refreshLimitTimer).TotalSeconds >= 5)
                {
                    refreshLimitTimer = DateTime.Now;

                    maximumUploadSpeedKbps = m_Callbacks != null && m_Callbacks.SyncUploadLimit.HasValue ? m_Callbacks.SyncUploadLimit.Value : Int32.MaxValue;
                }
            }
        }

        /// <summary>
        /// Builds the file part header. The part is named "data" and the file name is inserted as
        /// given, followed by the octet-stream content type and a blank line. For "a.txt", the
        /// first line is: Content-Disposition: form-data; name="data"; filename="a.txt".
        /// </summary>
        private string GetRequestMessage(string boundary, string FileName)
        {
            StringBuilder requestMessage = new StringBuilder();
            requestMessage.Append(@"Content-Disposition: form-data; name=""");
            requestMessage.Append("data");
            requestMessage.Append(@"""; filename=""");
            requestMessage.Append(FileName);
            requestMessage.Append("\"");
            requestMessage.Append("\r\n");
            requestMessage.Append("Content-Type: ");
            requestMessage.Append(CONTENT_TYPE_OCTET);
            requestMessage.Append("\r\n");
            requestMessage.Append("\r\n");

            return requestMessage.ToString();
        }

        /// <summary>
        /// Builds a multipart POST with the boundary in its content type, keep-alive, an infinite
        /// timeout that callers may shorten, and the API headers and proxy settings. It also stores
        /// the request in m_InnerRequest, so Abort can reach it while the body is being written.
        /// </summary>
        private HttpWebRequest GetWebRequest(string boundary, string url, APIVersion version, RequestCacheLevel cacheLevel)
        {
            Uri uri = new Uri(AddVersionToUrl(url, version));

            HttpWebRequest webRequest = m_InnerRequest = (HttpWebRequest)WebRequest.Create(uri);
            webRequest.ContentType = "multipart/form-data; boundary=" + boundary;

            webRequest.Method = "POST";
            webRequest.KeepAlive = true;
            webRequest.Timeout = Timeout.Infinite;
            webRequest.UserAgent = "WELSAVO_WINDOWS_" + DLL_VERSION;
            if (cacheLevel == RequestCacheLevel.BypassCache)
            {
                webRequest.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
                webRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            }
            AddHttpHeadersToDalmeDexWebRequest(webRequest.Headers, version);
            m_Connection.ApplyProxySettings(ref webRequest);

            return webRequest;
        }

        /// <summary>
        /// Inserts the version after every "/api" in the URL: "/api/files" with VER300 becomes
        /// "/api/3.0/files". A URL without "/api" is returned unchanged, and GetApiVersionString is
        /// then not called, so an unknown version does not throw.
        /// </summary>
        private string AddVersionToUrl(string originalUrl, APIVersion version)
        {
            string baseUrl = string.Copy(originalUrl);
            if (baseUrl.IndexOf("/api") != -1)
                baseUrl = baseUrl.Replace("/api", "/api/" + GetApiVersionString(version));
            return baseUrl;
        }

        /// <summary>
        /// Defers to the callbacks' WaitForRenewal before each send that refreshes its token.
        /// Without callbacks it does nothing.
        /// </summary>
        private void WaitForSessionRenewal()
        {
            if (m_Callbacks != null)
                m_Callbacks.WaitForRenewal();
        }

        /// <summary>
        /// The per-write size used by UploadStream for file uploads.
        /// </summary>
        private int m_UploadChunkSize = 0x40000; // 256 KB

        private StringBuilder m_SyncObject = new StringBuilder();

        private DateTime m_RequestStartTime = DateTime.MinValue;

        /// <summary>
        /// Kept for the life of the instance, so smoothing continues from one upload to the next.
        /// </summary>
        private float m_UploadSpeed;

        /// <summary>
        /// Returns a copy of the headers for logging, with the Authorization value passed through
        /// TokenLogHelper. If copying throws, the error is logged and the copy made so far is
        /// returned.
        /// </summary>
        private static WebHeaderCollection CensorHeaders(WebHeaderCollection original)
        {
            WebHeaderCollection copy = new WebHeaderCollection();
            try
            {
                foreach (string key in original.Keys)
                {
                    if (key == "Authorization")
                    {
                        copy[(string)key] = TokenLogHelper.CensorAccessToken(original[(string)key]);
                    }
                    else
                    {
                        copy[(string)key] = original[(string)key];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.DebugException("Token censor failed", ex);
            }
            return copy;
        }

        /// <summary>
        /// Returns the text on one line for logging. A JSON object is parsed and re-serialized
        /// without line breaks. If parsing throws, CR and LF are replaced by their escaped forms. A
        /// null input fails both steps and comes back as null.
        /// </summary>
        public static string FlatJson(string json)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                var jsonObj = serializer.DeserializeObject(json) as Dictionary<string, object>;
                return serializer.Serialize(jsonObj);
            }
            catch
            {
            }

            try
            {
                return json.Replace("\r", @"\r").Replace("\n", @"\n");
            }
            catch
            {
            }

            return json;
        }
    }
}
