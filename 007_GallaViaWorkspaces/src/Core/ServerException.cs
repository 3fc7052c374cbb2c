/*
 * Wraps a failed server call as an exception, built either from a WebException or from an already
 * decoded IServerError. The WebException path copies the transport details into WebExInfo and
 * reads the response body. For a JSON body, it takes the first message's code and text into
 * ServerCode and ServerMessage. Message prefers that server text, then the web exception's full
 * text, then the base message. Code reports the server code, which stays 0 when none was found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace GallaVia.Workspaces.Core
{
    using Logger;

    /// <summary>
    /// The exception to be thrown from a server
    /// </summary>
    public class ServerException : BaseException
    {
        /// <summary>
        /// Holds the message from the server
        /// </summary>
        private string m_ServerMessage;

        /// <summary>
        /// Holds the code from the server
        /// </summary>
        private int m_ServerCode;

        /// <summary>
        /// Gets the message from the server
        /// </summary>
        public string ServerMessage
        {
            get { return m_ServerMessage; }
        }

        public RestartStatus Restarted { get; set; }

        public WebExceptionInfo WebExInfo { get; private set; }

        /// <summary>
        /// Gets or sets the exception code.
        /// </summary>
        public int ServerCode
        {
            // Explicit get and set for debug.
            get { return m_ServerCode; }
            set { m_ServerCode = value; }
        }

        public override int Code => m_ServerCode;

        /// <summary>
        /// True only when a code came from an IServerError or from a parsed JSON body; a body that
        /// fails to parse leaves the code at 0.
        /// </summary>
        public bool IsServerError => m_ServerCode != 0;

        public override string Message
        {
            get
            {
                if (!string.IsNullOrEmpty(ServerMessage))
                    return ServerMessage;
                // In the WebException path InnerMessage holds exception.ToString(), so this
                // returns the full text with type name and stack trace; the IServerError path
                // leaves it null.
                if (!string.IsNullOrEmpty(WebExInfo.InnerMessage))
                    return WebExInfo.InnerMessage;
                return base.Message;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerException"/> class regarding a web exception
        /// </summary>
        /// <param name="exception">The web exception</param>
        public ServerException(WebException exception)
            : base(exception)
        {
            var httpResponse = exception.Response as HttpWebResponse;

            WebExInfo = new WebExceptionInfo();

            WebExInfo.Status = exception.Status;
            // In special cases like we can't connect to proper proxy when user set wrong host name to proxy
            // Can't get response from exeption
            WebExInfo.InnerMessage = exception.ToString();
            WebExInfo.InnerException = exception.InnerException;
            // The response is null when no HTTP answer arrived, e.g. a connection or proxy
            // failure; then only the status, text and inner exception are kept.
            if (httpResponse != null)
            {
                // The finally disposes the response even when reading the body throws; such an
                // error escapes the constructor.
                try
                {
                    WebExInfo.StatusCode = httpResponse.StatusCode;
                    WebExInfo.ContentType = httpResponse.ContentType;
                    WebExInfo.Headers = new WebHeaderCollection();
                    WebExInfo.Headers.Add(httpResponse.Headers);

                    var content = new StreamReader(httpResponse.GetResponseStream());

                    var responseMessage = content.ReadToEnd();

                    // Only an exact match parses the body; a value such as application/json;
                    // charset=utf-8 is left unparsed and only logged.
                    if (httpResponse.ContentType == "application/json")
                    {
                        try
                        {
                            GetErrorMessageContent(responseMessage);
                        }
                        catch (Exception ex)
                        {
                            // A missing key, an empty messages array or a non-numeric code lands
                            // here; the code stays 0 and the logged content becomes this text.
                            m_ServerMessage = "Failed to parse Json:\n" + ex.Message;
                            responseMessage = m_ServerMessage;
                        }
                    }

                    content.Close();
                    WorkspacesLogger.Log.Error(exception, "Response URL: {0}, status code: {1}, Response content: {2}", httpResponse.ResponseUri, httpResponse.StatusCode, responseMessage);
                }
                finally
                {
                    ((IDisposable)httpResponse)?.Dispose();
                }
            }
        }

        /// <summary>
        /// Used when the error was already decoded; WebExInfo gets fixed values (BadRequest,
        /// UnknownError, JSON, no headers) because no HTTP response exists.
        /// </summary>
        public ServerException(string url, IServerError error)
            : base(error.ErrorMessage)
        {
            m_ServerCode = error.ErrorCode;
            m_ServerMessage = error.ErrorMessage;

            var tmpWebExInfo = new WebExceptionInfo();

            tmpWebExInfo.ContentType = "application/json";
            tmpWebExInfo.Headers = null;
            tmpWebExInfo.Status = WebExceptionStatus.UnknownError;
            tmpWebExInfo.StatusCode = HttpStatusCode.BadRequest;
            WebExInfo = tmpWebExInfo;

            WorkspacesLogger.Log.Error("Response URL: {0}, status code: {1}, Response content: {2}", url, m_ServerCode, m_ServerMessage);
        }

        /// <summary>
        /// Expects a body like {"messages":[{"code":42,"text":"Bad id"}]} and reads only the first
        /// entry, giving ServerMessage "Server returned error with code 42: Bad id" and ServerCode
        /// 42. Quotes around the code are stripped before parsing.
        /// </summary>
        private void GetErrorMessageContent(string message)
        {
            var json = JsonConversion.DeserializeObject<Dictionary<string, object>>(message);

            var firstToken = (json["messages"] as JArray).First;

            var code = firstToken["code"].ToString();
            var text = (string)firstToken["text"];
            message = "Server returned error with code " + code + ": " + text;
            m_ServerMessage = message;
            m_ServerCode = int.Parse(code.Replace('"', ' ').Trim());
        }

        public class WebExceptionInfo
        {
            public HttpStatusCode StatusCode { get; internal set; }

            public string ContentType { get; internal set; }

            public WebExceptionStatus Status { get; internal set; }

            public string InnerMessage { get; internal set; }

            public WebHeaderCollection Headers { get; internal set; }

            public Exception InnerException { get; internal set; }
        }
    }
}
