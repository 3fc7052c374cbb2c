/*
 * Turns a failed server call into an exception that carries the server's error code and message
 * along with details of the HTTP failure. One constructor reads these from a WebException's
 * response: a JSON body is parsed for its first message's code and text, and any other body makes
 * the HTTP status number the code. The other constructor builds the same shape from an
 * already-parsed IServerError. Code and Message are overridden so that callers see the server's
 * values ahead of the base ones.
 */
using System;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using NLog;


namespace WELSAVO.Interfaces
{
    public class ServerException : BaseException
    {

        private string m_ServerMessage;
        /// <summary>
        /// Stays 0 when there is no response or its JSON cannot be parsed.
        /// </summary>
        private int m_ServerCode;

        public string ServerMessage { get { return m_ServerMessage; } }
        public RestartStatus Restarted { get; set; }

        public WebExceptionInfo WebExInfo { get; private set; }

        public int ServerCode
        {
            get { return m_ServerCode; }
            set { m_ServerCode = value; }
        }

        public override int Code
        {
            get { return m_ServerCode; }
        }

        public override string Message
        {
            get
            {
                // Checked in order: the server's text, then the WebException's full ToString(),
                // then the base message; e.g. with no response at all, the WebException text is
                // returned.
                if (!string.IsNullOrEmpty(ServerMessage))
                {
                    return ServerMessage;
                }
                if (!string.IsNullOrEmpty(WebExInfo.InnerMessage))
                {
                    return WebExInfo.InnerMessage;
                }
                return base.Message;
            }
        }

        public ServerException(WebException exception)
            : base(exception)
        {
            // Null when the WebException carries no response, e.g. on a timeout; then only the
            // status and the inner message are filled in.
            var resp = exception.Response as HttpWebResponse;

            this.WebExInfo = new WebExceptionInfo();
            this.WebExInfo.Status = exception.Status;
            this.WebExInfo.InnerMessage = exception.ToString();
            this.WebExInfo.InnerException = exception.InnerException;

            if (resp != null)
                using (resp)
                {
                    this.WebExInfo.StatusCode = resp.StatusCode;
                    this.WebExInfo.ContentType = resp.ContentType;
                    this.WebExInfo.Headers = new WebHeaderCollection();
                    // Copied into a new collection so the headers stay readable after the response
                    // is disposed.
                    this.WebExInfo.Headers.Add(resp.Headers);
                    var reader = new StreamReader(resp.GetResponseStream());
                    var status = reader.ReadToEnd();
                    // The media type is matched without its parameters, so a JSON body sent with
                    // a charset is parsed too; any other type takes the HTTP status as the code.
                    if (resp.ContentType != null && resp.ContentType.Split(';')[0].Trim() == "application/json")
                        //parsing to json should not be thrown from here, better to just not to have server Code\Message
                    {
                        try
                        {
                            GetErrorMessageContent(status);
                        }
                        catch (Exception ex) // Failed to parse Json
                        {
                            m_ServerMessage = "Failed to parse Json:\n" + ex.Message;
                            // On failure the server code stays 0, and the log shows this text
                            // instead of the raw body.
                            status = m_ServerMessage; //for the logger
                        }
                    }
                    else
                    {
                        // E.g. an HTML 404 page gives ServerCode 404 and no server message.
                        m_ServerCode = (int)resp.StatusCode;
                    }

                    reader.Close();
                    Logger.Log.ErrorException(string.Format("Response URL: {0}, status code: {1}, Response content: {2}", resp.ResponseUri, resp.StatusCode, status), exception);
                }
        }

        /// <summary>
        /// ServerMessage and the base message both come from error.ErrorMessage, while InnerMessage
        /// stays null.
        /// </summary>
        public ServerException(string url, IServerError error)
            : base(error.ErrorMessage)
        {
            m_ServerCode = error.ErrorCode;
            m_ServerMessage = error.ErrorMessage;

            var whi = new WebExceptionInfo();
            whi.ContentType = "application/json";
            whi.Headers = null;
            whi.Status = WebExceptionStatus.UnknownError;
            whi.StatusCode = HttpStatusCode.BadRequest;
            this.WebExInfo = whi;
            Logger.Log.Error(string.Format("Response URL: {0}, status code: {1}, Response content: {2}", url, m_ServerCode, m_ServerMessage));
        }


        private void GetErrorMessageContent(string message)
        {
            var js = new JavaScriptSerializer();
            // Expects {"messages":[{"code":…,"text":…}]} and reads only the first entry; a missing
            // key, an empty array or any other shape throws, and the constructor catches it.
            var all = (js.DeserializeObject(message) as System.Collections.Generic.Dictionary<string, object>)["messages"] as object[];
            var mess = all[0] as System.Collections.Generic.Dictionary<string, object>;
            var code = mess["code"].ToString();
            var text = (string)mess["text"];
            // Reassigning the parameter leaves the caller's string unchanged, so a successful
            // parse logs the raw body; e.g. code 300 with text "x" gives "Server returned error
            // with code 300: x".
            message = "Server returned error with code " + code + ": " + text;
            m_ServerMessage = message;
            // Quotes are stripped before parsing, so a code sent as a string also parses, while
            // non-numeric text throws.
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
