using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace GallaVia.Workspaces.Core
{
    public class ApiRunner
    {
        public const string CONTENT_TYPE_APPLICATION_JSON = "application/json";

        IConnection m_Connection;
        ISessionCallbacks m_SessionCallbacks;

        public ApiRunner(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_Connection = connection;
            m_SessionCallbacks = sessionCallbacks;
        }

        /// <summary>
        /// Sends a URL API POST request, containing a JSON request.
        /// </summary>
        /// <typeparam name="T">The return type of the JSON response</typeparam>
        /// <param name="verb">The HTTP verb</param>
        /// <param name="command">The URI command that is being executed</param>
        /// <param name="requestContent">The JSON object to use as the body of the request.
        /// The object will be converted to a JSON string, using Json.NET serialization.</param>
        /// <param name="contentType">The content type of the request contents</param>
        /// <param name="version">The API version for the endpoint</param>
        /// <param name="requestFormParameters">A dictionary of parameters to pass into the URI and form as a content.</param>
        /// <param name="requestQueryStringParameters">A dictionary of parameters to pass as query strings.</param>
        /// <returns>A response object of type <typeparamref name="T"/></returns>
        public T SendAPIRequest<T>(RequestMethod verb, string command, object requestContent, string contentType, APIVersion version = APIVersion.v3_0, Dictionary<string, object> requestFormParameters = null, Dictionary<string, object> requestQueryStringParameters = null)
        {
            // Running the async method on the thread pool and blocking on it keeps its
            // continuations off the caller's synchronization context. GetResult rethrows the
            // failure itself (ServerException, BaseException), which is what callers catch.
            return Task.Run(() => SendAPIRequestAsync<T>(verb, command, requestContent, contentType, version, requestFormParameters, requestQueryStringParameters)).GetAwaiter().GetResult();
        }
        public async Task<T> SendAPIRequestAsync<T>(RequestMethod verb, string command, object requestContent, string contentType, APIVersion version = APIVersion.v3_0, Dictionary<string, object> requestFormParameters = null, Dictionary<string, object> requestQueryStringParameters = null)
        {
            StringBuilder url = new StringBuilder();
            url.Append(m_Connection.ServerApiUrl).Append(command);

            DalmeDexRequest req = new DalmeDexRequest(m_Connection, m_SessionCallbacks.GetToken(), m_SessionCallbacks);

            // HttpWebRequest cannot send a body with a GET, so the fields of a GET's request object
            // go into the query string instead (lists as repeated keys, objects as JSON text).
            if (verb == RequestMethod.GET && requestContent != null)
            {
                requestQueryStringParameters = requestQueryStringParameters == null ? new Dictionary<string, object>() : new Dictionary<string, object>(requestQueryStringParameters);
                foreach (var field in Newtonsoft.Json.Linq.JObject.Parse(JsonConversion.SerializeObject(requestContent)).Properties())
                {
                    if (field.Value is Newtonsoft.Json.Linq.JArray)
                        requestQueryStringParameters[field.Name] = new HashSet<string>(field.Value.Select(x => x.ToString()));
                    else if (field.Value is Newtonsoft.Json.Linq.JValue)
                        requestQueryStringParameters[field.Name] = ((Newtonsoft.Json.Linq.JValue)field.Value).Value;
                    else
                        requestQueryStringParameters[field.Name] = field.Value.ToString(Formatting.None);
                }
                requestContent = null;
            }

            if (requestQueryStringParameters != null && requestQueryStringParameters.Count > 0)
            {
                // ParseQueryString on an empty string yields a collection whose ToString
                // URL-encodes its pairs, which a plain NameValueCollection does not do.
                NameValueCollection queryString = HttpUtility.ParseQueryString(string.Empty);
                foreach (var currParam in requestQueryStringParameters)
                {
                    if (currParam.Value != null)
                    {
                        if (currParam.Value is HashSet<string>)
                        {
                            foreach (var value in (HashSet<string>)currParam.Value)
                            {
                                queryString.Add(currParam.Key, value.ToString());
                            }
                        }
                        else
                        {
                            queryString.Add(currParam.Key, currParam.Value.ToString());
                        }
                    }
                }
                // Null values are skipped, and a HashSet<string> becomes repeated keys; for
                // example, {"id": {"a","b"}} gives "?id=a&id=b". The "?" is added even if every
                // value was null.
                url.Append("?").Append(queryString);
            }
            string requestString = JsonConversion.SerializeObject(requestContent, false);
            // A null requestContent serializes to the literal "null", so it is mapped back to null
            // to send no body at all.
            if (requestString.Equals("null"))
                requestString= null;
            
            if (requestFormParameters != null && requestFormParameters.Count != 0)
            {
                FormDataContentDisposition fileNameContentDisposition = new FormDataContentDisposition(string.Empty, string.Empty);
                foreach (var currParam in requestFormParameters)
                {

                    // The last FormDataContentDisposition found in the form parameters supplies
                    // the file name for any stream upload; without one, an empty name and
                    // disposition are used.
                    if ((currParam.Value is FormDataContentDisposition) && (currParam.Value != null))
                    {
                        fileNameContentDisposition = (FormDataContentDisposition)currParam.Value;
                    }
                }
                NameValueCollection formString = HttpUtility.ParseQueryString(string.Empty);
                foreach (var currParam in requestFormParameters)
                {

                    byte[] fileData = new byte[4000];
                    // The first Stream value ends the loop and returns directly, so any form
                    // fields not yet reached are not sent and the JSON body and verb are ignored;
                    // the request always goes out as API v3.0.
                    if ((currParam.Value is System.IO.Stream) && (currParam.Value != null))
                    {
                        if (currParam.Value is MemoryStream)
                        {
                            fileData = ((MemoryStream)currParam.Value).ToArray();
                        }
                        else
                        {
                            using (MemoryStream paramStream = new MemoryStream())
                            {
                                ((System.IO.Stream)currParam.Value).CopyTo(paramStream);
                                fileData = paramStream.ToArray();
                            }
                        }
                        return (T)(object)await req.HttpGetWebResponseStream(url.ToString(), fileData, APIVersion.v3_0, fileNameContentDisposition.GetFileName);

                    }
                    else if (currParam.Value is HashSet<string> && currParam.Value != null)
                    {
                        foreach (var value in (HashSet<string>)currParam.Value)
                        {
                            formString.Add(currParam.Key, value.ToString());
                        }
                    }
                    else if (currParam.Value != null)
                    {
                        formString.Add(currParam.Key, currParam.Value.ToString());
                    }
                }
                // When form parameters exist, their URL-encoded string replaces the serialized
                // JSON body entirely.
                requestString = formString.ToString();
            }
            HttpWebResponse response = await req.HttpGetWebResponse(url.ToString(), verb, null, requestString, null, contentType, true, 300, version, RequestCacheLevel.BypassCache);

            // A Stream result is handed back undisposed, so the caller owns it and, through it,
            // the open response; the finally block further down never runs on this path.
            if (typeof(T) == typeof(Stream))
            {
                return (T)(object)(response.GetResponseStream());
            }

            // Get response stream
            try
            {
                using (StreamReader responseReader = new StreamReader(response.GetResponseStream()))
                {
                    // Get response text
                    string responseText = responseReader.ReadToEnd();

                    // Responses from commands ending in "/license" (any case) are forced hidden in
                    // the debug log, so licence data is not written out.
                    bool forceHideFromLog = ShouldForceHideFromLog(command);

                    if (typeof(T) == typeof(string))
                    {
                        WorkspacesLogger.Log.Debug("Response for url: {0} Response content: {1}", url, JsonConversion.GetJsonToLog(responseText, forceHideFromLog));

                        return (T)(object)(responseText);
                    }
                    // This type needs the annotation converter and takes the plain Json.NET path,
                    // so its response text is not logged.
                    if (typeof(T) == typeof(DocumentAnnotationsForUsersJson))
                    {
                        return JsonConvert.DeserializeObject<T>(responseText, new JsonConversion.DocumentAnnotationConverter());
                    }

                    WorkspacesLogger.Log.Debug("Response for url: {0} Response content: {1}", url, JsonConversion.GetJsonToLog(responseText, forceHideFromLog));
                    // Deserialize JSON string
                    return JsonConversion.DeserializeObject<T>(responseText);
                }
            }
            finally
            {
                // The response is disposed only on the text and JSON paths; both the reader's
                // using block and this finally release it.
                response.Dispose();
            }
        }

        /// <summary>
        /// The check is suffix-based, so any command path that ends in "/license" is covered,
        /// whatever comes before it.
        /// </summary>
        private static bool ShouldForceHideFromLog(string command)
        {
            return command.EndsWith("/license", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Sends a URL SAPI POST request, containing a a document for upload.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="command">The URI command that is being executed</param>
        /// <param name="version">The API version for the endpoint</param>
        /// <param name="fileInfo">The File to upload.</param>
        /// <param name="formDataParams">Dictionary of form data parameters</param>
        /// <param name="progressedChanged">Optional progress reporting interface</param>
        /// <returns>An object of type <typeparamref name="T"/></returns>
        public T SendAPIUploadRequest<T>(string command, APIVersion version, FileInfo fileInfo, Dictionary<string, object> formDataParams, IProgressChanged progressedChanged = null)
        {
            // This blocks the same way as SendAPIRequest, rethrowing the failure itself.
            return Task.Run(() => SendAPIUploadRequestAsync<T>(command, version, fileInfo, formDataParams, progressedChanged)).GetAwaiter().GetResult();
        }
        public async Task<T> SendAPIUploadRequestAsync<T>(string command, APIVersion version, FileInfo fileInfo, Dictionary<string, object> formDataParams, IProgressChanged progressedChanged = null)
        {
            string fileName = fileInfo.Name;
            // A non-empty "documentName" form value overrides the file's own name as the uploaded
            // name.
            if (formDataParams != null && formDataParams.Count > 0 && formDataParams.ContainsKey("documentName") && !string.IsNullOrEmpty(formDataParams["documentName"].ToString()))
            {
                fileName = formDataParams["documentName"].ToString();
            }
            T retVal = default(T);
            Stream fileData = null;
            try
            {
                // The file is shared for ReadWrite and Delete, so another process writing to or
                // deleting the file does not make this open fail.
                fileData = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);

                if (fileData != null)
                {
                    string url = m_Connection.ServerApiUrl + command;
                    DalmeDexRequest req = new DalmeDexRequest(m_Connection, m_SessionCallbacks.GetToken(), m_SessionCallbacks);

                    string responseText;
                    // The presence of a "start" key selects the chunked upload. That overload also
                    // needs a "deviceType" entry and casts both values, so "start" must be boxed
                    // as a long and "deviceType" as a DeviceType.
                    if (formDataParams != null && formDataParams.ContainsKey("start"))
                    {
                        return SendAPIUploadRequest<T>(command, version, fileData, fileName, formDataParams, progressedChanged);
                    }

                    // Allocate array to read file data into
                    MemoryStream memoryStream;
                    using (memoryStream = new System.IO.MemoryStream())
                    {
                        // The whole file is buffered in memory before sending, so memory use grows
                        // with file size.
                        fileData.CopyTo(memoryStream);
                        byte[] data = memoryStream.ToArray();

                        // Write request 
                        responseText = await req.HttpGetWebResponse(url, data, version, fileName);
                    }

                    if (typeof(T) == typeof(string))
                    {
                        retVal = (T)(object)(responseText);
                    }
                    else
                    {
                        retVal = JsonConversion.DeserializeObject<T>(responseText);
                    }
                }
                else
                {
                    throw new Exception("Exception when reading JAXB object");
                }
            }
            catch (IOException e)
            {
                WorkspacesLogger.Log.Error(e, "Failed to send upload for file {0}", fileInfo.FullName);
                throw;
            }
            finally
            {
                if (fileData != null)
                    fileData.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Sends a URL SAPI POST request, containing a a document for upload.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="command">The URI command that is being executed</param>
        /// <param name="version">The API version for the endpoint</param>
        /// <param name="fileStream">The Stream to upload.</param>
        /// <param name="filename">The file name</param>
        /// <param name="formDataParams">Dictionary of form data parameters</param>
        /// <param name="progressedChanged">Optional progress reporting interface</param>
        /// <returns></returns>
        public T SendAPIUploadRequest<T>(string command, APIVersion version, Stream fileStream, string filename, Dictionary<string, object> formDataParams, IProgressChanged progressedChanged = null)
        {
            return Task.Run(() => SendAPIUploadRequestAsync<T>(command, version, fileStream, filename, formDataParams, progressedChanged)).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Chunked upload: the whole stream is sent as one chunk whose length is data.Length,
        /// starting at offset formDataParams["start"], with a one-hour timeout and progress
        /// reported to progressedChanged.
        /// </summary>
        public async Task<T> SendAPIUploadRequestAsync<T>(string command, APIVersion version, Stream fileStream, string filename, Dictionary<string, object> formDataParams, IProgressChanged progressedChanged = null)
        {
            string url = m_Connection.ServerApiUrl + command;
            DalmeDexRequest req = new DalmeDexRequest(m_Connection, m_SessionCallbacks.GetToken(), m_SessionCallbacks);


            // Allocate array to read file data into
            byte[] data;
            using (MemoryStream memoryStream = new System.IO.MemoryStream())
            {
                fileStream.CopyTo(memoryStream);
                data = memoryStream.ToArray();
            }

            // This call throws if formDataParams is null or lacks "start" or "deviceType". The
            // version argument is not passed on here; v3.0 is always used.
            HttpWebResponse response = await req.HttpGetWebResponse(url, RequestMethod.POST, filename, data, data.Length, (long)data.Length, (long)formDataParams["start"], (DeviceType)formDataParams["deviceType"], 3600, progressedChanged, APIVersion.v3_0, RequestCacheLevel.BypassCache);
            // As in SendAPIRequestAsync, a Stream result leaves the response open for the caller
            // to dispose.
            if (typeof(T) == typeof(Stream))
            {
                return (T)(object)response.GetResponseStream();
            }

            try
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // Get response text
                    string responseText = reader.ReadToEnd();
                    if (typeof(T) == typeof(string))
                    {
                        return (T)(object)(responseText);
                    }
                    else
                    {
                        // This path uses plain Json.NET rather than JsonConversion, so any
                        // settings that JsonConversion applies do not take effect here.
                        return JsonConvert.DeserializeObject<T>(responseText);

                    }
                }
            }
            finally
            {
                response.Dispose();
            }
        }
    }
}
