using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Collections.Generic;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.Security;


namespace GallaVia.Workspaces.Resource
{
    /// <summary />
    public partial class Files
    {
		#region Get ActivityLog V3.0
        /// <summary>
        /// Get document activity log details (alternative to &quot;/documents/activityLog/csv/export&quot;)
        ///  * <p>Request: GET /v3/documents/{guid}/activityLog
        /// </summary>
        /// <param name="guid">ID of the document expected to be retrieved from SDS. Maximum length: 32 characters.</param>
        /// <param name="sendNotificationsJson">The parameters to send activity log notification via email in JSON format</param>
        /// <param name="lastActionPerUser"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize">The number of items that should be included in the page. Maximum value:200.</param>
        [Obsolete]
        public async Task<PagingItemListJson<ActivityLogRecordJson>> GetActivityLogV30Async(String guid, SendNotificationsJson sendNotificationsJson, 
            System.Boolean lastActionPerUser = false, System.Int32 pageNumber = 0, System.Int32 pageSize = 100
        )
        {
            // The guid is joined into the path as is, so it must be a bare identifier. A value
            // containing "/" or "?" would change which route is called.
            var path = "/documents/" + guid  + "/activityLog";
			var queryParams = new Dictionary<string, Object>();
            queryParams["lastActionPerUser"] = lastActionPerUser;
            queryParams["pageNumber"] = pageNumber;
            queryParams["pageSize"] = pageSize;
            // The body argument carries the notification settings alongside a GET (the runner sends
            // them as query values), and the paging
            // values go in the last argument, the one the other GET calls in this file use for
            // query parameters. Keep this combination together if the call is edited, since this
            // is the only method here that sends both a body and query parameters.
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.GET, path, sendNotificationsJson, "application/json", APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// Get document activity log details in CSV format (alternative to &quot;/documents/{guid}/activityLog&quot;)
        ///  * <p>Request: POST /v3/documents/activityLog/csv/export
        /// </summary>
        /// <param name="documentGuid">Required. ID of the document. Maximum length: 32 characters.</param>
        /// <param name="fromDate">Required. Date and time of the beginning of the period. Maximum length: 24 characters.</param>
        /// <param name="lastActionPerUser"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize">The number of items that should be included in the page. Maximum value:200.</param>
        /// <param name="toDate">Required. Date and time of the end of the period. Maximum length: 24 characters.</param>
        public System.IO.Stream GetActivityLogV30(String documentGuid, String fromDate, String toDate, 
            System.Boolean lastActionPerUser = false, System.Int32 pageNumber = 0, System.Int32 pageSize = 100
        )
        {
            var path = "/documents/activityLog/csv/export";
			var queryParams = new Dictionary<string, Object>();
            // Every key is set even when the caller relies on the defaults, so the service always
            // receives all six values. The defaults are page 0 with 100 items, which is under the
            // documented cap of 200.
            queryParams["documentGuid"] = documentGuid;
            queryParams["fromDate"] = fromDate;
            queryParams["lastActionPerUser"] = lastActionPerUser;
            queryParams["pageNumber"] = pageNumber;
            queryParams["pageSize"] = pageSize;
            queryParams["toDate"] = toDate;
            // With the form-urlencoded content type, the parameter dictionary goes in the slot
            // before last, not the last slot used by the GET calls. Here it carries all six
            // values, including the three the summary marks as required. Moving it to the other
            // slot would change how the values reach the service.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, queryParams, null);
        }
        /// <summary>
        /// Get document activity log details in CSV format (alternative to &quot;/documents/{guid}/activityLog&quot;)
        ///  * <p>Request: POST /v3/documents/activityLog/csv/export
        /// </summary>
        /// <param name="documentGuid">Required. ID of the document. Maximum length: 32 characters.</param>
        /// <param name="fromDate">Required. Date and time of the beginning of the period. Maximum length: 24 characters.</param>
        /// <param name="lastActionPerUser"></param>
        /// <param name="pageNumber"></param>
        /// <param name="pageSize">The number of items that should be included in the page. Maximum value:200.</param>
        /// <param name="toDate">Required. Date and time of the end of the period. Maximum length: 24 characters.</param>
        public async Task<System.IO.Stream> GetActivityLogV30Async(String documentGuid, String fromDate, String toDate, 
            System.Boolean lastActionPerUser = false, System.Int32 pageNumber = 0, System.Int32 pageSize = 100
        )
        {
            var path = "/documents/activityLog/csv/export";
			var queryParams = new Dictionary<string, Object>();
            // Same key set and order as the blocking form; a change to one list belongs in both.
            queryParams["documentGuid"] = documentGuid;
            queryParams["fromDate"] = fromDate;
            queryParams["lastActionPerUser"] = lastActionPerUser;
            queryParams["pageNumber"] = pageNumber;
            queryParams["pageSize"] = pageSize;
            queryParams["toDate"] = toDate;
            // This must stay identical to the blocking export above, including the argument slot
            // for the dictionary, so that both forms send the same request.
            return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, queryParams, null);
        }
        #endregion

        #region Get AnnotationURL V3.0
        /// <summary>
        /// Link document annotations file to anther document version
        ///  * <p>Request: POST /v3/documents/{guid}/{versionUuid}/annotations/link
        /// </summary>
        /// <param name="guid">ID of the document. Maximum length: 32 characters</param>
        /// <param name="versionUuid">ID of the document new version the link to which is to be set. Maximum length: 36 characters.</param>
        /// <param name="documentAnnotationLinkJson">document new version the link to which is to be set</param>
        public AnnotationURLJson GetAnnotationURLV30(String guid, String versionUuid, DocumentAnnotationLinkJson documentAnnotationLinkJson
        )
        {
            // Both the guid and the version id are joined raw into the path. The guid is up to 32
            // characters and the version id up to 36, and neither may contain path separators.
            var path = "/documents/" + guid  + "/" + versionUuid + "/annotations/link";
			return m_ApiRunner.SendAPIRequest<AnnotationURLJson>(RequestMethod.POST, path, documentAnnotationLinkJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Link document annotations file to anther document version
        ///  * <p>Request: POST /v3/documents/{guid}/{versionUuid}/annotations/link
        /// </summary>
        /// <param name="guid">ID of the document. Maximum length: 32 characters</param>
        /// <param name="versionUuid">ID of the document new version the link to which is to be set. Maximum length: 36 characters.</param>
        /// <param name="documentAnnotationLinkJson">document new version the link to which is to be set</param>
        public async Task<AnnotationURLJson> GetAnnotationURLV30Async(String guid, String versionUuid, DocumentAnnotationLinkJson documentAnnotationLinkJson
        )
        {
            var path = "/documents/" + guid  + "/" + versionUuid + "/annotations/link";
			return await m_ApiRunner.SendAPIRequestAsync<AnnotationURLJson>(RequestMethod.POST, path, documentAnnotationLinkJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Link document annotations (based on actual version of document)
        ///  * <p>Request: POST /v3/documents/{guid}/annotations/link
        /// </summary>
        /// <param name="guid">ID of the document. Maximum length: 32 characters</param>
        /// <param name="documentAnnotationLinkJson">The JSON with link data</param>
        public AnnotationURLJson GetAnnotationURLV30(String guid, DocumentAnnotationLinkJson documentAnnotationLinkJson
        )
        {
            // Without a version segment, the link is made against the document's current version.
            // The overload above targets an explicit version instead.
            var path = "/documents/" + guid  + "/annotations/link";
			return m_ApiRunner.SendAPIRequest<AnnotationURLJson>(RequestMethod.POST, path, documentAnnotationLinkJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Link document annotations (based on actual version of document)
        ///  * <p>Request: POST /v3/documents/{guid}/annotations/link
        /// </summary>
        /// <param name="guid">ID of the document. Maximum length: 32 characters</param>
        /// <param name="documentAnnotationLinkJson">The JSON with link data</param>
        public async Task<AnnotationURLJson> GetAnnotationURLV30Async(String guid, DocumentAnnotationLinkJson documentAnnotationLinkJson
        )
        {
            var path = "/documents/" + guid  + "/annotations/link";
			return await m_ApiRunner.SendAPIRequestAsync<AnnotationURLJson>(RequestMethod.POST, path, documentAnnotationLinkJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Document Chunks Status V3.0
        /// <summary>
        /// Gets status of chunks for a document
        ///  * <p>Request: POST /v3/documents/{guid}/chunks
        /// </summary>
        /// <param name="guid">ID of the document expected to be retrieved from SDS. Maximum length: 32 characters.</param>
        public DocumentChunksJson GetDocumentChunksStatusV30(String guid
        )
        {
            var path = "/documents/" + guid  + "/chunks";
			// The route is POST even though no body is sent; the verb must match the request line
			// in the summary, not the read-only intent.
			return m_ApiRunner.SendAPIRequest<DocumentChunksJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Gets status of chunks for a document
        ///  * <p>Request: POST /v3/documents/{guid}/chunks
        /// </summary>
        /// <param name="guid">ID of the document expected to be retrieved from SDS. Maximum length: 32 characters.</param>
        public async Task<DocumentChunksJson> GetDocumentChunksStatusV30Async(String guid
        )
        {
            var path = "/documents/" + guid  + "/chunks";
			return await m_ApiRunner.SendAPIRequestAsync<DocumentChunksJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Document Conversion Status Unauth V3.0
        /// <summary>
        /// Get document conversion status (PDF version) for the list of documents and versions (unauth)
        ///  * <p>Request: POST /v3/documents/unauth/conversion/status/list
        /// </summary>
        /// <param name="documentAndVersionJson">List of documents and versions</param>
        public UnauthDocumentConversionStatusJson GetDocumentConversionStatusUnauthV30(DocumentAndVersionJson documentAndVersionJson
        )
        {
            var path = "/documents/unauth/conversion/status/list";
			// This is an unauth route, so the request relies on the ids in the body rather than
			// the caller's session. The body lists pairs of document and version.
			return m_ApiRunner.SendAPIRequest<UnauthDocumentConversionStatusJson>(RequestMethod.POST, path, documentAndVersionJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get document conversion status (PDF version) for the list of documents and versions (unauth)
        ///  * <p>Request: POST /v3/documents/unauth/conversion/status/list
        /// </summary>
        /// <param name="documentAndVersionJson">List of documents and versions</param>
        public async Task<UnauthDocumentConversionStatusJson> GetDocumentConversionStatusUnauthV30Async(DocumentAndVersionJson documentAndVersionJson
        )
        {
            var path = "/documents/unauth/conversion/status/list";
			return await m_ApiRunner.SendAPIRequestAsync<UnauthDocumentConversionStatusJson>(RequestMethod.POST, path, documentAndVersionJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Document Conversion Status V3.0
        /// <summary>
        /// Get document conversion status (PDF version)
        ///  * <p>Request: POST /v3/documents/{guid}/conversion/status
        /// </summary>
        /// <param name="guid">ID of the document expected to be retrieved from SDS. Maximum length: 32 characters.</param>
        public DocumentConversionStatusJson GetDocumentConversionStatusV30(String guid
        )
        {
            var path = "/documents/" + guid  + "/conversion/status";
			// POST with an empty body, as the route requires. The status is read for the
			// document's PDF conversion only.
			return m_ApiRunner.SendAPIRequest<DocumentConversionStatusJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get document conversion status (PDF version)
        ///  * <p>Request: POST /v3/documents/{guid}/conversion/status
        /// </summary>
        /// <param name="guid">ID of the document expected to be retrieved from SDS. Maximum length: 32 characters.</param>
        public async Task<DocumentConversionStatusJson> GetDocumentConversionStatusV30Async(String guid
        )
        {
            var path = "/documents/" + guid  + "/conversion/status";
			return await m_ApiRunner.SendAPIRequestAsync<DocumentConversionStatusJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Document ID V3.0
        /// <summary>
        /// Returns document ID for GUID
        ///  * <p>Request: GET /v3/documents/getid/{guid}
        /// </summary>
        /// <param name="guid">The GUID of document. Maximum length: 32 characters.</param>
        public String GetDocumentIdV30(String guid
        )
        {
            // The guid is again appended raw as the final path segment; the response is read as a
            // plain string id.
            var path = "/documents/getid/" + guid ?? "";
			return m_ApiRunner.SendAPIRequest<String>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns document ID for GUID
        ///  * <p>Request: GET /v3/documents/getid/{guid}
        /// </summary>
        /// <param name="guid">The GUID of document. Maximum length: 32 characters.</param>
        public async Task<String> GetDocumentIdV30Async(String guid
        )
        {
            var path = "/documents/getid/" + guid ?? "";
			return await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Document Link Info V3.0
        /// <summary>
        /// Get all available information about provided link to the document.
        ///  * <p>Request: POST /v3/documents/doclink/info
        /// </summary>
        /// <param name="getDocumentLinkInfoRequestJson">Definition of request to get document's information by document's link</param>
        public DocumentLinkInfoResultJson GetDocumentLinkInfoV30(GetDocumentLinkInfoRequestJson getDocumentLinkInfoRequestJson
        )
        {
            var path = "/documents/doclink/info";
			return m_ApiRunner.SendAPIRequest<DocumentLinkInfoResultJson>(RequestMethod.POST, path, getDocumentLinkInfoRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get all available information about provided link to the document.
        ///  * <p>Request: POST /v3/documents/doclink/info
        /// </summary>
        /// <param name="getDocumentLinkInfoRequestJson">Definition of request to get document's information by document's link</param>
        public async Task<DocumentLinkInfoResultJson> GetDocumentLinkInfoV30Async(GetDocumentLinkInfoRequestJson getDocumentLinkInfoRequestJson
        )
        {
            var path = "/documents/doclink/info";
			return await m_ApiRunner.SendAPIRequestAsync<DocumentLinkInfoResultJson>(RequestMethod.POST, path, getDocumentLinkInfoRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Document Version Info V3.0
        /// <summary>
        /// The method allows to get information about documents by GUIDs
        ///  * <p>Request: POST /v3/documents/versions/
        /// </summary>
        /// <param name="getDocumentVersionInfoSDSJson">Object with GUID list</param>
        public ItemListJson<DocumentVersionJson> GetDocumentVersionInfoV30(GetDocumentVersionInfoSDSJson getDocumentVersionInfoSDSJson
        )
        {
            // The trailing slash is part of this route; the versions list route below is a
            // separate endpoint.
            var path = "/documents/versions/";
			return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentVersionJson>>(RequestMethod.POST, path, getDocumentVersionInfoSDSJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The method allows to get information about documents by GUIDs
        ///  * <p>Request: POST /v3/documents/versions/
        /// </summary>
        /// <param name="getDocumentVersionInfoSDSJson">Object with GUID list</param>
        public async Task<ItemListJson<DocumentVersionJson>> GetDocumentVersionInfoV30Async(GetDocumentVersionInfoSDSJson getDocumentVersionInfoSDSJson
        )
        {
            var path = "/documents/versions/";
			return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentVersionJson>>(RequestMethod.POST, path, getDocumentVersionInfoSDSJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Document Viewer PDF File Unauth V3.0
        /// <summary>
        /// Get document viewer file containing editable PDF (.pdf) data (unauth)
        ///  * <p>Request: POST /v3/documents/unauth/{guid}/data/pdf
        /// </summary>
        /// <param name="guid">ID of the document. Maximum length: 32 characters.</param>
        /// <param name="getViewerPDFFileDataUnauthJson">The of file to get data for and deviceInfo if not in HTTP header</param>
        public System.IO.Stream GetDocumentViewerPDFFileUnauthV30(String guid, GetViewerPDFFileDataUnauthJson getViewerPDFFileDataUnauthJson
        )
        {
            var path = "/documents/unauth/" + guid  + "/data/pdf";
			// The body names the file and may carry device info when it is not sent in an HTTP
			// header. The result is a raw stream that the caller must dispose of.
			return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, getViewerPDFFileDataUnauthJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get document viewer file containing editable PDF (.pdf) data (unauth)
        ///  * <p>Request: POST /v3/documents/unauth/{guid}/data/pdf
        /// </summary>
        /// <param name="guid">ID of the document. Maximum length: 32 characters.</param>
        /// <param name="getViewerPDFFileDataUnauthJson">The of file to get data for and deviceInfo if not in HTTP header</param>
        public async Task<System.IO.Stream> GetDocumentViewerPDFFileUnauthV30Async(String guid, GetViewerPDFFileDataUnauthJson getViewerPDFFileDataUnauthJson
        )
        {
            var path = "/documents/unauth/" + guid  + "/data/pdf";
			return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, getViewerPDFFileDataUnauthJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Documents Activity Log V3.0
        /// <summary>
        /// Returns a list of document activity log records
        ///  * <p>Request: POST /v3/documents/activityLog/list
        /// </summary>
        /// <param name="getDocumentsActivityLogRequestJson">The information about documents</param>
        public PagingItemListJson<ActivityLogRecordJson> GetDocumentsActivityLogV30(GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson
        )
        {
            var path = "/documents/activityLog/list";
			return m_ApiRunner.SendAPIRequest<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, path, getDocumentsActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns a list of document activity log records
        ///  * <p>Request: POST /v3/documents/activityLog/list
        /// </summary>
        /// <param name="getDocumentsActivityLogRequestJson">The information about documents</param>
        public async Task<PagingItemListJson<ActivityLogRecordJson>> GetDocumentsActivityLogV30Async(GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson
        )
        {
            var path = "/documents/activityLog/list";
			return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, path, getDocumentsActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Documents Conversion Status V3.0
        /// <summary>
        /// Get conversion status (PDF version) for the list of documents and versions
        ///  * <p>Request: POST /v3/documents/conversion/status
        /// </summary>
        /// <param name="getDocumentsConversionStatusJson">The parameters to determine  list of requested document</param>
        public ItemListJson<DocumentConversionStatusJson> GetDocumentsConversionStatusV30(GetDocumentsConversionStatusJson getDocumentsConversionStatusJson
        )
        {
            var path = "/documents/conversion/status";
			return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentConversionStatusJson>>(RequestMethod.POST, path, getDocumentsConversionStatusJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get conversion status (PDF version) for the list of documents and versions
        ///  * <p>Request: POST /v3/documents/conversion/status
        /// </summary>
        /// <param name="getDocumentsConversionStatusJson">The parameters to determine  list of requested document</param>
        public async Task<ItemListJson<DocumentConversionStatusJson>> GetDocumentsConversionStatusV30Async(GetDocumentsConversionStatusJson getDocumentsConversionStatusJson
        )
        {
            var path = "/documents/conversion/status";
			return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentConversionStatusJson>>(RequestMethod.POST, path, getDocumentsConversionStatusJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Documents Info V3.0
        /// <summary>
        /// The method allows to get information about documents by GUIDs
        ///  * <p>Request: POST /v3/documents/info/list
        /// </summary>
        /// <param name="getDocumentsGuidsInfoJson">Document's GUID list</param>
        public PagingItemListJson<DocumentJson> GetDocumentsInfoV30(GetDocumentsGuidsInfoJson getDocumentsGuidsInfoJson
        )
        {
            // The guid list is sent in the body and the result comes back paged.
            var path = "/documents/info/list";
			return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, getDocumentsGuidsInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The method allows to get information about documents by GUIDs
        ///  * <p>Request: POST /v3/documents/info/list
        /// </summary>
        /// <param name="getDocumentsGuidsInfoJson">Document's GUID list</param>
        public async Task<PagingItemListJson<DocumentJson>> GetDocumentsInfoV30Async(GetDocumentsGuidsInfoJson getDocumentsGuidsInfoJson
        )
        {
            var path = "/documents/info/list";
			return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, getDocumentsGuidsInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Documents Versions Info V3.0
        /// <summary>
        /// Get document's versions information for the list of documents
        ///  * <p>Request: POST /v3/documents/versions/list
        /// </summary>
        /// <param name="getDocumentsVersionsInfoJson">The parameters to determine  limit and offset</param>
        public DocumentsVersionsJson GetDocumentsVersionsInfoV30(GetDocumentsVersionsInfoJson getDocumentsVersionsInfoJson
        )
        {
            var path = "/documents/versions/list";
			return m_ApiRunner.SendAPIRequest<DocumentsVersionsJson>(RequestMethod.POST, path, getDocumentsVersionsInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get document's versions information for the list of documents
        ///  * <p>Request: POST /v3/documents/versions/list
        /// </summary>
        /// <param name="getDocumentsVersionsInfoJson">The parameters to determine  limit and offset</param>
        public async Task<DocumentsVersionsJson> GetDocumentsVersionsInfoV30Async(GetDocumentsVersionsInfoJson getDocumentsVersionsInfoJson
        )
        {
            var path = "/documents/versions/list";
			return await m_ApiRunner.SendAPIRequestAsync<DocumentsVersionsJson>(RequestMethod.POST, path, getDocumentsVersionsInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Download Prepare Document Status V3.0
        /// <summary>
        /// Get document download preparation status by wdUniqueDownloadKey
        ///  * <p>Request: POST /v3/documents/download/prepare/status
        /// </summary>
        /// <param name="downloadPrepareDocumentStatusInputJson">Parameters containing wdUniqueDownloadKey</param>
        public DownloadPrepareDocumentStatusOutputJson GetDownloadPrepareDocumentStatusV30(DownloadPrepareDocumentStatusInputJson downloadPrepareDocumentStatusInputJson
        )
        {
            var path = "/documents/download/prepare/status";
			// Polls the state of a download that was prepared earlier. The key in the input is the
			// same wdUniqueDownloadKey later passed to GetFileUnauthV30.
			return m_ApiRunner.SendAPIRequest<DownloadPrepareDocumentStatusOutputJson>(RequestMethod.POST, path, downloadPrepareDocumentStatusInputJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get document download preparation status by wdUniqueDownloadKey
        ///  * <p>Request: POST /v3/documents/download/prepare/status
        /// </summary>
        /// <param name="downloadPrepareDocumentStatusInputJson">Parameters containing wdUniqueDownloadKey</param>
        public async Task<DownloadPrepareDocumentStatusOutputJson> GetDownloadPrepareDocumentStatusV30Async(DownloadPrepareDocumentStatusInputJson downloadPrepareDocumentStatusInputJson
        )
        {
            var path = "/documents/download/prepare/status";
			return await m_ApiRunner.SendAPIRequestAsync<DownloadPrepareDocumentStatusOutputJson>(RequestMethod.POST, path, downloadPrepareDocumentStatusInputJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get File Unauth V3.0
        /// <summary>
        /// Downloads a document (unauth)
        ///  * <p>Request: POST /v3/documents/unauth/data/{filename}
        /// </summary>
        /// <param name="filename">The name of document which should be used as a name of downloaded file. Maximum length: 255 symbols</param>
        /// <param name="guid">The ID of document. Maximum length: 32 symbols</param>
        /// <param name="versionUuid">The ID of version to be downloaded for a specified document. Maximum length: 36 symbols</param>
        /// <param name="wdUniqueDownloadKey">Unique Key needed in case of Asynchronous file download</param>
        public System.IO.Stream GetFileUnauthV30(String filename, String guid, String versionUuid, String wdUniqueDownloadKey
        )
        {
            // The filename becomes the last path segment and names the downloaded file. It may be
            // up to 255 characters and must not contain "/", or the route changes.
            var path = "/documents/unauth/data/" + filename ?? "";
			var queryParams = new Dictionary<string, Object>();
            // These three ids go as form fields, not in the path. The download key is only needed
            // when the file was prepared asynchronously, so it can be left out otherwise.
            queryParams["guid"] = guid;
            queryParams["versionUuid"] = versionUuid;
            queryParams["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            // The caller owns the returned stream and is responsible for disposing of it.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, queryParams, null);
        }
        /// <summary>
        /// Downloads a document (unauth)
        ///  * <p>Request: POST /v3/documents/unauth/data/{filename}
        /// </summary>
        /// <param name="filename">The name of document which should be used as a name of downloaded file. Maximum length: 255 symbols</param>
        /// <param name="guid">The ID of document. Maximum length: 32 symbols</param>
        /// <param name="versionUuid">The ID of version to be downloaded for a specified document. Maximum length: 36 symbols</param>
        /// <param name="wdUniqueDownloadKey">Unique Key needed in case of Asynchronous file download</param>
        public async Task<System.IO.Stream> GetFileUnauthV30Async(String filename, String guid, String versionUuid, String wdUniqueDownloadKey
        )
        {
            var path = "/documents/unauth/data/" + filename ?? "";
			var queryParams = new Dictionary<string, Object>();
            queryParams["guid"] = guid;
            queryParams["versionUuid"] = versionUuid;
            queryParams["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, queryParams, null);
        }
        #endregion

        #region Get Info Unauth V3.0
        /// <summary>
        /// Returns document information (unauth)
        ///  * <p>Request: POST /v3/documents/unauth
        /// </summary>
        /// <param name="unauthDocumentJson">Filename, document GUID and version UUID</param>
        public GetInfoUnauthDocumentResultJson GetInfoUnauthV30(UnauthDocumentJson unauthDocumentJson
        )
        {
            var path = "/documents/unauth";
			return m_ApiRunner.SendAPIRequest<GetInfoUnauthDocumentResultJson>(RequestMethod.POST, path, unauthDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns document information (unauth)
        ///  * <p>Request: POST /v3/documents/unauth
        /// </summary>
        /// <param name="unauthDocumentJson">Filename, document GUID and version UUID</param>
        public async Task<GetInfoUnauthDocumentResultJson> GetInfoUnauthV30Async(UnauthDocumentJson unauthDocumentJson
        )
        {
            var path = "/documents/unauth";
			return await m_ApiRunner.SendAPIRequestAsync<GetInfoUnauthDocumentResultJson>(RequestMethod.POST, path, unauthDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Info V3.0
        /// <summary>
        /// Returns document information
        ///  * <p>Request: GET /v3/documents/{guid}
        /// </summary>
        /// <param name="guid">GUID of the document to return</param>
        /// <param name="fetchEvenIfDeleted">The identifier which allows to request document info even if Document has been deleted. Group is used only if documents is deleted.In this case user with Group role can access document. Other parameters are ignored.Default value - false</param>
        /// <param name="markAsExplicit">The identifier which emulates a user's desire to access a document. In that case document in view's history will be updated. Should be used only if you emulate user's actions. Default value - false</param>
        public DocumentJson GetInfoV30(String guid, 
            System.Boolean fetchEvenIfDeleted = false, System.Boolean markAsExplicit = false
        )
        {
            // GET with the two flags as query parameters. When fetchEvenIfDeleted is set, the
            // service ignores the other parameters and applies the group-role access rule to
            // deleted documents.
            var path = "/documents/" + guid ?? "";
			var queryParams = new Dictionary<string, Object>();
            queryParams["fetchEvenIfDeleted"] = fetchEvenIfDeleted;
            // Setting markAsExplicit updates the user's view history, so it should be passed as
            // true only when acting on a user's behalf.
            queryParams["markAsExplicit"] = markAsExplicit;
            return m_ApiRunner.SendAPIRequest<DocumentJson>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParams);
        }
        /// <summary>
        /// Returns document information
        ///  * <p>Request: GET /v3/documents/{guid}
        /// </summary>
        /// <param name="guid">GUID of the document to return</param>
        /// <param name="fetchEvenIfDeleted">The identifier which allows to request document info even if Document has been deleted. Group is used only if documents is deleted.In this case user with Group role can access document. Other parameters are ignored.Default value - false</param>
        /// <param name="markAsExplicit">The identifier which emulates a user's desire to access a document. In that case document in view's history will be updated. Should be used only if you emulate user's actions. Default value - false</param>
        public async Task<DocumentJson> GetInfoV30Async(String guid, 
            System.Boolean fetchEvenIfDeleted = false, System.Boolean markAsExplicit = false
        )
        {
            var path = "/documents/" + guid ?? "";
			var queryParams = new Dictionary<string, Object>();
            queryParams["fetchEvenIfDeleted"] = fetchEvenIfDeleted;
            queryParams["markAsExplicit"] = markAsExplicit;
            return await m_ApiRunner.SendAPIRequestAsync<DocumentJson>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParams);
        }
        #endregion

        #region Get Last Docs With Activity V3.0
        /// <summary>
        /// Returns last documents with activity info
        ///  * <p>Request: POST /v3/documents/last/list
        /// </summary>
        public LastDocsWithActivityJson GetLastDocsWithActivityV30(
        )
        {
            var path = "/documents/last/list";
			// There are no parameters; the result depends only on the calling account.
			return m_ApiRunner.SendAPIRequest<LastDocsWithActivityJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns last documents with activity info
        ///  * <p>Request: POST /v3/documents/last/list
        /// </summary>
        public async Task<LastDocsWithActivityJson> GetLastDocsWithActivityV30Async(
        )
        {
            var path = "/documents/last/list";
			return await m_ApiRunner.SendAPIRequestAsync<LastDocsWithActivityJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Pdf On Demand Time Estimation V3.0
        /// <summary>
        /// Get estimated time for document conversion
        ///  * <p>Request: POST /v3/documents/{guid}/onDemand/pdf/timeEstimation
        /// </summary>
        /// <param name="guid">The GUID of document. Maximum length: 32 characters.</param>
        public TimeEstimationJson GetPdfOnDemandTimeEstimationV30(String guid
        )
        {
            // For one document the guid travels in the path, while the list overload below sends
            // its guids in the body to a route without a guid segment.
            var path = "/documents/" + guid  + "/onDemand/pdf/timeEstimation";
			return m_ApiRunner.SendAPIRequest<TimeEstimationJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get estimated time for document conversion
        ///  * <p>Request: POST /v3/documents/{guid}/onDemand/pdf/timeEstimation
        /// </summary>
        /// <param name="guid">The GUID of document. Maximum length: 32 characters.</param>
        public async Task<TimeEstimationJson> GetPdfOnDemandTimeEstimationV30Async(String guid
        )
        {
            var path = "/documents/" + guid  + "/onDemand/pdf/timeEstimation";
			return await m_ApiRunner.SendAPIRequestAsync<TimeEstimationJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get estimated time for document conversion
        ///  * <p>Request: POST /v3/documents/onDemand/pdf/timeEstimation
        /// </summary>
        /// <param name="onDemandRequestJson">Documents GUIDs list</param>
        public TimeEstimationJson GetPdfOnDemandTimeEstimationV30(OnDemandRequestJson onDemandRequestJson
        )
        {
            // This overload and the guid overload share a name, so a literal null argument is
            // ambiguous between String and OnDemandRequestJson and will not compile without a
            // cast.
            var path = "/documents/onDemand/pdf/timeEstimation";
			return m_ApiRunner.SendAPIRequest<TimeEstimationJson>(RequestMethod.POST, path, onDemandRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get estimated time for document conversion
        ///  * <p>Request: POST /v3/documents/onDemand/pdf/timeEstimation
        /// </summary>
        /// <param name="onDemandRequestJson">Documents GUIDs list</param>
        public async Task<TimeEstimationJson> GetPdfOnDemandTimeEstimationV30Async(OnDemandRequestJson onDemandRequestJson
        )
        {
            var path = "/documents/onDemand/pdf/timeEstimation";
			return await m_ApiRunner.SendAPIRequestAsync<TimeEstimationJson>(RequestMethod.POST, path, onDemandRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Permission Templates V3.0
        /// <summary>
        /// Gets permission templates list
        ///  * <p>Request: POST /v3/documents/permission/template/list
        /// </summary>
        [Obsolete]
        public BulkOperationResultJson GetPermissionTemplatesV30(
        )
        {
            var path = "/documents/permission/template/list";
			// Marked obsolete, and the list is returned in a bulk-operation result rather than as
			// a typed item list.
			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Gets permission templates list
        ///  * <p>Request: POST /v3/documents/permission/template/list
        /// </summary>
        [Obsolete]
        public async Task<BulkOperationResultJson> GetPermissionTemplatesV30Async(
        )
        {
            var path = "/documents/permission/template/list";
			return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Permissions V3.0
        /// <summary>
        /// Get document permissions
        ///  * <p>Request: GET /v3/documents/{guid}/permissions
        /// </summary>
        /// <param name="guid">GUID of the document</param>
        public ItemListJson<EntityPermissionJson> GetPermissionsV30(String guid
        )
        {
            // GET with no query parameters; the result is a flat item list, not paged.
            var path = "/documents/" + guid  + "/permissions";
			return m_ApiRunner.SendAPIRequest<ItemListJson<EntityPermissionJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get document permissions
        ///  * <p>Request: GET /v3/documents/{guid}/permissions
        /// </summary>
        /// <param name="guid">GUID of the document</param>
        public async Task<ItemListJson<EntityPermissionJson>> GetPermissionsV30Async(String guid
        )
        {
            var path = "/documents/" + guid  + "/permissions";
			return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<EntityPermissionJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Subdomain For Document V3.0
        /// <summary>
        /// Get subdomain connected with provided document
        ///  * <p>Request: POST /v3/documents/unauth/subdomain/info
        /// </summary>
        /// <param name="getSubdomainForDocumentRequestJson">The request to obtain subdomain</param>
        public GetSubdomainForDocumentResponseJson GetSubdomainForDocumentV30(GetSubdomainForDocumentRequestJson getSubdomainForDocumentRequestJson
        )
        {
            // This is an unauth route, so the request body alone identifies the document.
            var path = "/documents/unauth/subdomain/info";
			return m_ApiRunner.SendAPIRequest<GetSubdomainForDocumentResponseJson>(RequestMethod.POST, path, getSubdomainForDocumentRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get subdomain connected with provided document
        ///  * <p>Request: POST /v3/documents/unauth/subdomain/info
        /// </summary>
        /// <param name="getSubdomainForDocumentRequestJson">The request to obtain subdomain</param>
        public async Task<GetSubdomainForDocumentResponseJson> GetSubdomainForDocumentV30Async(GetSubdomainForDocumentRequestJson getSubdomainForDocumentRequestJson
        )
        {
            var path = "/documents/unauth/subdomain/info";
			return await m_ApiRunner.SendAPIRequestAsync<GetSubdomainForDocumentResponseJson>(RequestMethod.POST, path, getSubdomainForDocumentRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

        #region Get Transaction Status V3.0
        /// <summary>
        /// Get a transaction status of a stack of actions (secure access)
        ///  * <p>Request: POST /v3/documents/transaction/status
        /// </summary>
        /// <param name="transactionInputJson">The input containing the request ID</param>
        public TransactionStatusJson GetTransactionStatusV30(TransactionInputJson transactionInputJson
        )
        {
            var path = "/documents/transaction/status";
			// The request id in the input identifies the stack of actions whose combined status is
			// returned.
			return m_ApiRunner.SendAPIRequest<TransactionStatusJson>(RequestMethod.POST, path, transactionInputJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Get a transaction status of a stack of actions (secure access)
        ///  * <p>Request: POST /v3/documents/transaction/status
        /// </summary>
        /// <param name="transactionInputJson">The input containing the request ID</param>
        public async Task<TransactionStatusJson> GetTransactionStatusV30Async(TransactionInputJson transactionInputJson
        )
        {
            var path = "/documents/transaction/status";
			return await m_ApiRunner.SendAPIRequestAsync<TransactionStatusJson>(RequestMethod.POST, path, transactionInputJson, "application/json", APIVersion.v3_0, null, null);
        }
        #endregion

    }
}
