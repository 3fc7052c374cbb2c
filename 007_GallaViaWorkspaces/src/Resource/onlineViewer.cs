using System;
using System.Threading.Tasks;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Core;

namespace GallaVia.Workspaces.Resource
{    
    
    /// <summary>
    /// Thin wrapper over the onlineViewer endpoints. Every method has a synchronous and an
    /// asynchronous twin that must stay identical in path, method, body, content type, version and
    /// query parameters; change both together.
    /// </summary>
    public class onlineViewer
    {
        /// <summary>
        /// One ApiRunner per instance, built from the connection and session callbacks given to the
        /// constructor.
        /// </summary>
        private ApiRunner m_ApiRunner;
         
        public onlineViewer(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }


        /// <summary>
        /// This API is used to query the DRM info.\nSupports All File Type.
        /// </summary>
        /// <param name="getDecryptedDocInfoRequestJson">getDecryptedDocInfo request</param>
        public DecryptedDocInfoResultJson GetDecryptedDocInfoV30(GetDecryptedDocInfoRequestJson getDecryptedDocInfoRequestJson)
        {
            var _relativePath = "/onlineViewer/doc/decryptInfo";
            // POST with the request object as the JSON body and no query parameters; the trailing
            // nulls are the header and query arguments.
            return m_ApiRunner.SendAPIRequest<DecryptedDocInfoResultJson>(RequestMethod.POST, 
                _relativePath,
                getDecryptedDocInfoRequestJson,
                "application/json",
                APIVersion.v3_0, 
                null, 
                null
                );
        }

        /// <summary>
        /// This API is used to query the DRM info.\nSupports All File Type.
        /// </summary>
        /// <param name="getDecryptedDocInfoRequestJson">getDecryptedDocInfo request</param>
        public Task<DecryptedDocInfoResultJson> GetDecryptedDocInfoV30Async(GetDecryptedDocInfoRequestJson getDecryptedDocInfoRequestJson)
        {
            var _relativePath = "/onlineViewer/doc/decryptInfo";
            // Mirror of GetDecryptedDocInfoV30; keep the path and arguments in step with it.
            return m_ApiRunner.SendAPIRequestAsync<DecryptedDocInfoResultJson>(RequestMethod.POST, 
                _relativePath,
                getDecryptedDocInfoRequestJson,
                "application/json",
                APIVersion.v3_0, 
                null, 
                null
                );
        }

        /// <summary>
        /// This API is used to query the conversion status of the online viewer.\nSupports All File Type
        /// </summary>
        /// <param name="guid">document guid</param>
        /// <param name="versionUUID">version uuid</param>
        public UnauthDocumentConversionStatusJson GetDocumentConversionStatusV30(string guid, string versionUUID = "")
        {
            // The guid is concatenated into the path unescaped, so it must already be a valid path
            // segment; a null guid yields "/onlineViewer//conversion/status".
            var _relativePath = "/onlineViewer/" + guid + "/conversion/status";

            var _queryParameters = new System.Collections.Generic.Dictionary<string, object>();
            // The key is always added, so an omitted versionUUID is still passed along as an empty
            // string rather than left out; whether ApiRunner drops empty values is decided there.
            _queryParameters.Add("versionUUID", versionUUID);

            return m_ApiRunner.SendAPIRequest<UnauthDocumentConversionStatusJson>(RequestMethod.GET, 
                _relativePath,
                null,
                "application/json",
                APIVersion.v3_0, 
                null, 
                _queryParameters
                );
        }

        /// <summary>
        /// This API is used to query the conversion status of the online viewer.\nSupports All File Type
        /// </summary>
        /// <param name="guid">document guid</param>
        /// <param name="versionUUID">version uuid</param>
        public Task<UnauthDocumentConversionStatusJson> GetDocumentConversionStatusV30Async(string guid, string versionUUID = "")
        {
            var _relativePath = "/onlineViewer/" + guid + "/conversion/status";

            var _queryParameters = new System.Collections.Generic.Dictionary<string, object>();
            // Mirrors the synchronous version: versionUUID is always sent, even when empty.
            _queryParameters.Add("versionUUID", versionUUID);

            return m_ApiRunner.SendAPIRequestAsync<UnauthDocumentConversionStatusJson>(RequestMethod.GET, 
                _relativePath,
                null,
                "application/json",
                APIVersion.v3_0, 
                null, 
                _queryParameters
                );
        }

        /// <summary>
        /// For internal use only. This API is used to get the data of the transient viewer.\nSupports All File Type
        /// </summary>
        /// <param name="getViewerTransientPDFFileDataJson">getViewerTransientPDFFileData Json</param>
        public System.IO.Stream GetTransientViewerPDFFileDataV30(GetViewerTransientPDFFileDataJson getViewerTransientPDFFileDataJson)
        {
            var _relativePath = "/onlineViewer/transient/viewer/pdf/data";
            // The response is returned as a raw Stream rather than deserialized JSON; the caller
            // takes ownership of it and must dispose it after reading the PDF data.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, 
                _relativePath,
                getViewerTransientPDFFileDataJson,
                "application/json",
                APIVersion.v3_0, 
                null, 
                null
                );
        }

        /// <summary>
        /// For internal use only. This API is used to get the data of the transient viewer.\nSupports All File Type
        /// </summary>
        /// <param name="getViewerTransientPDFFileDataJson">getViewerTransientPDFFileData Json</param>
        public Task<System.IO.Stream> GetTransientViewerPDFFileDataV30Async(GetViewerTransientPDFFileDataJson getViewerTransientPDFFileDataJson)
        {
            var _relativePath = "/onlineViewer/transient/viewer/pdf/data";
            // Same Stream ownership rule as the synchronous call: dispose the stream once the task
            // completes and the data has been read.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, 
                _relativePath,
                getViewerTransientPDFFileDataJson,
                "application/json",
                APIVersion.v3_0, 
                null, 
                null
                );
        }

        /// <summary>
        /// This API is used to query the online viewer information.\nSupports All File Type.
        /// </summary>
        /// <param name="guid">document guid</param>
        /// <param name="signature">unauth file view signature</param>
        /// <param name="versionUUID">version uuid</param>
        /// <param name="watermark">true or false</param>
        public UnauthDocumentInfoJson GetViewerInfoV30(string guid, string signature = "", string versionUUID = "", string watermark = "")
        {
            // The guid is inserted into the path as given, with no encoding, so a value containing
            // '/' or '?' would change the route.
            var _relativePath = "/onlineViewer/" + guid + "/viewer";

            var _queryParameters = new System.Collections.Generic.Dictionary<string, object>();
            // All three keys are always present, each defaulting to an empty string; watermark is
            // a string, not a bool, so callers pass the text the server expects (for example
            // "true").
            _queryParameters.Add("signature", signature);
            _queryParameters.Add("versionUUID", versionUUID);
            _queryParameters.Add("watermark", watermark);

            return m_ApiRunner.SendAPIRequest<UnauthDocumentInfoJson>(RequestMethod.GET, 
                _relativePath,
                null,
                "application/json",
                APIVersion.v3_0, 
                null, 
                _queryParameters
                );
        }

        /// <summary>
        /// This API is used to query the online viewer information.\nSupports All File Type.
        /// </summary>
        /// <param name="guid">document guid</param>
        /// <param name="signature">unauth file view signature</param>
        /// <param name="versionUUID">version uuid</param>
        /// <param name="watermark">true or false</param>
        public Task<UnauthDocumentInfoJson> GetViewerInfoV30Async(string guid, string signature = "", string versionUUID = "", string watermark = "")
        {
            var _relativePath = "/onlineViewer/" + guid + "/viewer";

            var _queryParameters = new System.Collections.Generic.Dictionary<string, object>();
            // Keep the key names and order in step with GetViewerInfoV30.
            _queryParameters.Add("signature", signature);
            _queryParameters.Add("versionUUID", versionUUID);
            _queryParameters.Add("watermark", watermark);

            return m_ApiRunner.SendAPIRequestAsync<UnauthDocumentInfoJson>(RequestMethod.GET, 
                _relativePath,
                null,
                "application/json",
                APIVersion.v3_0, 
                null, 
                _queryParameters
                );
        }

        /// <summary>
        /// This API is used to get the PDF file data of the online viewer.\nSupports All File Type.
        /// </summary>
        /// <param name="guid">document guid</param>
        /// <param name="getViewerPDFFileDataJson">getViewerPDFFileData Json</param>
        public System.IO.Stream GetViewerPDFFileDataV30(string guid, GetViewerPDFFileDataJson getViewerPDFFileDataJson)
        {
            // The guid goes into the path while the request options travel in the JSON body; both
            // are required for this route.
            var _relativePath = "/onlineViewer/" + guid + "/viewer/pdf/data";

            // The caller owns and must dispose the returned Stream.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, 
                _relativePath,
                getViewerPDFFileDataJson,
                "application/json",
                APIVersion.v3_0, 
                null, 
                null
                );
        }

        /// <summary>
        /// This API is used to get the PDF file data of the online viewer.\nSupports All File Type.
        /// </summary>
        /// <param name="guid">document guid</param>
        /// <param name="getViewerPDFFileDataJson">getViewerPDFFileData Json</param>
        public Task<System.IO.Stream> GetViewerPDFFileDataV30Async(string guid, GetViewerPDFFileDataJson getViewerPDFFileDataJson)
        {
            var _relativePath = "/onlineViewer/" + guid + "/viewer/pdf/data";

            // Mirror of GetViewerPDFFileDataV30; dispose the stream after the task completes.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, 
                _relativePath,
                getViewerPDFFileDataJson,
                "application/json",
                APIVersion.v3_0, 
                null, 
                null
                );
        }
    }
}
