using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.IO;

namespace GallaVia.Workspaces.Resource
{
    public partial class Documents
    {
        /// <summary>
        /// Only support document owner that has document management permission. The API returns the document activity log records up to 1000 records per page.Sorted by date in a descending order.If there are no activities, the API returns an empty list.
        /// </summary>
        /// <param name="guid">The document unique identifier</param>
        /// <param name="lastActionPerUser">
        /// Default value= False
        /// This field activates the int \"action\" display in one record (per user - remove all others)
        /// </param>
        /// <param name="pageNumber">
        /// Default value= 0
        /// The page number to return
        /// </param>
        /// <param name="pageSize">
        /// Default value= 100
        /// Number of entries to reurn for each page. Default (and max) is 100
        /// </param>
        /// <returns>GallaVia.Workspaces.Json.PagingItemListJson&lt;GallaVia.Workspaces.Json.ActivityLogRecordJson&gt;</returns>
        [Obsolete]
        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>> GetActivityLogV30Async(string guid, SendNotificationsJson sendNotificationsJson, Boolean lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            // The synchronous and asynchronous forms of each call build the same path, so a change
            // to a template here must be made to its partner as well.
            string UrlTemplate = "/documents/{guid}/activityLog";
            // The guid is put into the path as given, with no escaping, so for "abc" the path is
            // "/documents/abc/activityLog".
            string UrlStr = UrlTemplate.Replace("{guid}", guid);
            // These go out as query parameters, with the defaults pageNumber 0 and pageSize 100
            // when the caller passes nothing; the doc comment gives 100 as the largest page size.
            Dictionary<string, object> Pms = new Dictionary<string, object>()
            {
                { "lastActionPerUser", lastActionPerUser },
                { "pageNumber", pageNumber },
                { "pageSize", pageSize },
            };

            // The sendNotificationsJson argument is passed as the request object even though the
            // method is GET; the runner sends its fields as query values.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>>(GallaVia.Workspaces.Core.RequestMethod.GET, UrlStr, sendNotificationsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, Pms);
        }

        /// <summary>
        /// Only support Managers (global or for chains) permission. This API generates a CSV that contains the document activity log (up to 50,000 records) and returns to client a link to a the file. Support filtering the report date by optional 'fromDate' and 'toDate' parameters.
        /// </summary>
        /// <param name="documentGuid">document unique identifier</param>
        /// <param name="fromDate">
        /// Filter log events starts from the given date (from is exclusive)
        /// Defaults to minus infinity if missing
        /// </param>
        /// <param name="toDate">
        /// Filter log events end to the given date (to is inclusive)
        /// Defaults to current date if missing
        /// </param>
        /// <param name="lastActionPerUser">
        /// Default value= False
        /// This field activates the int \"action\" display in one record (per user - remove all others)
        /// </param>
        /// <param name="pageNumber">
        /// Default value= 0
        /// The page number to return
        /// </param>
        /// <param name="pageSize">
        /// Default value= 100
        /// Number of entries to reurn for each page. Default (and max) is 100
        /// </param>
        /// <returns>System.IO.Stream</returns>
        public System.IO.Stream GetActivityLogV30(string documentGuid, string fromDate, string toDate, Boolean lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            // This path has no placeholders; the document guid travels in the form fields below
            // instead.
            string UrlTemplate = "/documents/activityLog/csv/export";
            string UrlStr = UrlTemplate;
            // The entries are in alphabetical order, which decides the order they are written in.
            // A null fromDate or toDate still gets a key, with a null value.
            Dictionary<string, object> Pms = new Dictionary<string, object>()
            {
                { "documentGuid", documentGuid },
                { "fromDate", fromDate },
                { "lastActionPerUser", lastActionPerUser },
                { "pageNumber", pageNumber },
                { "pageSize", pageSize },
                { "toDate", toDate },
            };

            // The dictionary goes in the argument slot after the API version rather than the named
            // queryparams slot the GET calls use, and the content type is form encoding. The
            // result is read as a raw stream, and the caller owns it and must dispose it.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/x-www-form-urlencoded", GallaVia.Workspaces.Core.APIVersion.v3_0, Pms, null);
        }

        /// <summary>
        /// Only support Managers (global or for chains) permission. This API generates a CSV that contains the document activity log (up to 50,000 records) and returns to client a link to a the file. Support filtering the report date by optional 'fromDate' and 'toDate' parameters.
        /// </summary>
        /// <param name="documentGuid">document unique identifier</param>
        /// <param name="fromDate">
        /// Filter log events starts from the given date (from is exclusive)
        /// Defaults to minus infinity if missing
        /// </param>
        /// <param name="toDate">
        /// Filter log events end to the given date (to is inclusive)
        /// Defaults to current date if missing
        /// </param>
        /// <param name="lastActionPerUser">
        /// Default value= False
        /// This field activates the int \"action\" display in one record (per user - remove all others)
        /// </param>
        /// <param name="pageNumber">
        /// Default value= 0
        /// The page number to return
        /// </param>
        /// <param name="pageSize">
        /// Default value= 100
        /// Number of entries to reurn for each page. Default (and max) is 100
        /// </param>
        /// <returns>System.Threading.Tasks.Task&lt;System.IO.Stream&gt;</returns>
        public Task<System.IO.Stream> GetActivityLogV30Async(string documentGuid, string fromDate, string toDate, Boolean lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            // The path is the same as the blocking export above, and both must stay identical.
            string UrlTemplate = "/documents/activityLog/csv/export";
            string UrlStr = UrlTemplate;
            // The fields and their alphabetical order match the blocking form, so both forms send
            // the same request.
            Dictionary<string, object> Pms = new Dictionary<string, object>()
            {
                { "documentGuid", documentGuid },
                { "fromDate", fromDate },
                { "lastActionPerUser", lastActionPerUser },
                { "pageNumber", pageNumber },
                { "pageSize", pageSize },
                { "toDate", toDate },
            };

            // The returned task yields a stream that the caller must dispose once the CSV has been
            // read.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/x-www-form-urlencoded", GallaVia.Workspaces.Core.APIVersion.v3_0, Pms, null);
        }

        /// <summary>
        /// Supported for Document Owner, Managers, and annotation. This API returns the annotation link for a given document and version uuid.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <param name="versionUuid">document version unique identifier</param>
        /// <returns>GallaVia.Workspaces.Json.AnnotationURLJson</returns>
        public GallaVia.Workspaces.Json.AnnotationURLJson GetAnnotationURLV30(string guid, string versionUuid, GallaVia.Workspaces.Json.DocumentAnnotationLinkJson documentAnnotationLinkJson)
        {
            // This overload targets one version. The overload without versionUuid uses a shorter
            // path and means the latest version.
            string UrlTemplate = "/documents/{guid}/{versionuuid}/annotations/link";
            // Each placeholder is distinct, so each value lands in its own path segment. For guid
            // "d1" and versionUuid "v7" the path is "/documents/d1/v7/annotations/link".
            string UrlStr = UrlTemplate.Replace("{versionuuid}", versionUuid).Replace("{guid}", guid);

            // The annotation link options are sent as the JSON body of a POST.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.AnnotationURLJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, documentAnnotationLinkJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supported for Document Owner, Managers, and annotation. This API returns the annotation link for a given document and version uuid.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <param name="versionUuid">document version unique identifier</param>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.AnnotationURLJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.AnnotationURLJson> GetAnnotationURLV30Async(string guid, string versionUuid, GallaVia.Workspaces.Json.DocumentAnnotationLinkJson documentAnnotationLinkJson)
        {
            // The template and the replacement order must match the blocking overload above.
            string UrlTemplate = "/documents/{guid}/{versionuuid}/annotations/link";
            string UrlStr = UrlTemplate.Replace("{versionuuid}", versionUuid).Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.AnnotationURLJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, documentAnnotationLinkJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supported for Document Owner, Managers, and annotation. This API returns the annotation link for the latest document version uuid, for a given document.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>GallaVia.Workspaces.Json.AnnotationURLJson</returns>
        public GallaVia.Workspaces.Json.AnnotationURLJson GetAnnotationURLV30(string guid, GallaVia.Workspaces.Json.DocumentAnnotationLinkJson documentAnnotationLinkJson)
        {
            // With no version segment the service picks the latest version, so the result can
            // change after a new version is uploaded.
            string UrlTemplate = "/documents/{guid}/annotations/link";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.AnnotationURLJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, documentAnnotationLinkJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supported for Document Owner, Managers, and annotation. This API returns the annotation link for the latest document version uuid, for a given document.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.AnnotationURLJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.AnnotationURLJson> GetAnnotationURLV30Async(string guid, GallaVia.Workspaces.Json.DocumentAnnotationLinkJson documentAnnotationLinkJson)
        {
            string UrlTemplate = "/documents/{guid}/annotations/link";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.AnnotationURLJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, documentAnnotationLinkJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports Accountant and higher permissions
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>GallaVia.Workspaces.Json.DocumentChunksJson</returns>
        public GallaVia.Workspaces.Json.DocumentChunksJson GetDocumentChunksStatusV30(string guid)
        {
            // This call reads status but is sent as a POST with no body, and the method has to
            // stay POST for this path.
            string UrlTemplate = "/documents/{guid}/chunks";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            // A null body with a JSON content type means nothing is serialized into the request.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DocumentChunksJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports Accountant and higher permissions
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.DocumentChunksJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.DocumentChunksJson> GetDocumentChunksStatusV30Async(string guid)
        {
            // This must stay in step with the blocking chunk status call.
            string UrlTemplate = "/documents/{guid}/chunks";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DocumentChunksJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// This API is used by anonymous users Returns document conversion status for the specified and specific version uuid 
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.UnauthDocumentConversionStatusJson</returns>
        public GallaVia.Workspaces.Json.UnauthDocumentConversionStatusJson GetDocumentConversionStatusUnauthV30(GallaVia.Workspaces.Json.DocumentAndVersionJson documentAndVersionJson)
        {
            // The path sits under "unauth", and the document and version to check are named only
            // in the request body.
            string UrlTemplate = "/documents/unauth/conversion/status/list";
            string UrlStr = UrlTemplate;

            // The response type is the unauthenticated variant, which is different from the
            // DocumentConversionStatusJson the signed-in call returns.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.UnauthDocumentConversionStatusJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, documentAndVersionJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// This API is used by anonymous users Returns document conversion status for the specified and specific version uuid 
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.UnauthDocumentConversionStatusJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.UnauthDocumentConversionStatusJson> GetDocumentConversionStatusUnauthV30Async(GallaVia.Workspaces.Json.DocumentAndVersionJson documentAndVersionJson)
        {
            // This is the same path as the blocking anonymous status call.
            string UrlTemplate = "/documents/unauth/conversion/status/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.UnauthDocumentConversionStatusJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, documentAndVersionJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Returns document conversion status 
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>GallaVia.Workspaces.Json.DocumentConversionStatusJson</returns>
        public GallaVia.Workspaces.Json.DocumentConversionStatusJson GetDocumentConversionStatusV30(string guid)
        {
            // This is the single-document form. The list form further down takes its guids in a
            // body and returns an item list.
            string UrlTemplate = "/documents/{guid}/conversion/status";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            // The call is a POST with no body, even though it only reads status.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DocumentConversionStatusJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Returns document conversion status 
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.DocumentConversionStatusJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.DocumentConversionStatusJson> GetDocumentConversionStatusV30Async(string guid)
        {
            // This must stay in step with the blocking conversion status call.
            string UrlTemplate = "/documents/{guid}/conversion/status";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DocumentConversionStatusJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// The result is read as a plain string, so whatever the service returns for the id comes
        /// back unparsed.
        /// </summary>
        public string GetDocumentIdV30(string guid)
        {
            // The guid is the last path segment. A null guid is replaced with an empty string,
            // which gives "/documents/getid/".
            string UrlTemplate = "/documents/getid/{guid}";
            string UrlStr = UrlTemplate.Replace("{guid}", guid ?? "");

            // Unlike most calls in this class, this one is a GET.
            return m_ApiRunner.SendAPIRequest<string>(GallaVia.Workspaces.Core.RequestMethod.GET, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// The method is GET and there are no query parameters, the same as the blocking form.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetDocumentIdV30Async(string guid)
        {
            string UrlTemplate = "/documents/getid/{guid}";
            // The null guid is handled the same way as in the blocking form, so both send the same
            // path.
            string UrlStr = UrlTemplate.Replace("{guid}", guid ?? "");

            return m_ApiRunner.SendAPIRequestAsync<string>(GallaVia.Workspaces.Core.RequestMethod.GET, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports users with any permission except Voer security officers. This call accepts a list of items (links) and return the document information associated with them.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.DocumentLinkInfoResultJson</returns>
        public GallaVia.Workspaces.Json.DocumentLinkInfoResultJson GetDocumentLinkInfoV30(GallaVia.Workspaces.Json.GetDocumentLinkInfoRequestJson getDocumentLinkInfoRequestJson)
        {
            // The links to look up are sent as a list in the body, so one request covers many
            // links.
            string UrlTemplate = "/documents/doclink/info";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DocumentLinkInfoResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentLinkInfoRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports users with any permission except Voer security officers. This call accepts a list of items (links) and return the document information associated with them.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.DocumentLinkInfoResultJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.DocumentLinkInfoResultJson> GetDocumentLinkInfoV30Async(GallaVia.Workspaces.Json.GetDocumentLinkInfoRequestJson getDocumentLinkInfoRequestJson)
        {
            // This is the same path as the blocking link lookup.
            string UrlTemplate = "/documents/doclink/info";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DocumentLinkInfoResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentLinkInfoRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// The template ends with a slash and must be kept that way. Dropping it gives
        /// "/documents/versions", which is a different path from the "/documents/versions/list"
        /// call below.
        /// </summary>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentVersionJson> GetDocumentVersionInfoV30(GallaVia.Workspaces.Json.GetDocumentVersionInfoSDSJson getDocumentVersionInfoSDSJson)
        {
            // The trailing slash is part of the path sent.
            string UrlTemplate = "/documents/versions/";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentVersionJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentVersionInfoSDSJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentVersionJson>> GetDocumentVersionInfoV30Async(GallaVia.Workspaces.Json.GetDocumentVersionInfoSDSJson getDocumentVersionInfoSDSJson)
        {
            // The trailing slash must match the blocking form.
            string UrlTemplate = "/documents/versions/";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentVersionJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentVersionInfoSDSJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// This API is used by anonymous users. Returns document viewer PDF data.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>System.IO.Stream</returns>
        public System.IO.Stream GetDocumentViewerPDFFileUnauthV30(string guid, GallaVia.Workspaces.Json.GetViewerPDFFileDataUnauthJson getViewerPDFFileDataUnauthJson)
        {
            // This is an anonymous call, so the guid in the path and the body contents are all
            // that identify the request.
            string UrlTemplate = "/documents/unauth/{guid}/data/pdf";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            // The PDF data comes back as a stream that the caller must dispose.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getViewerPDFFileDataUnauthJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// This API is used by anonymous users. Returns document viewer PDF data.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>System.Threading.Tasks.Task&lt;System.IO.Stream&gt;</returns>
        public Task<System.IO.Stream> GetDocumentViewerPDFFileUnauthV30Async(string guid, GallaVia.Workspaces.Json.GetViewerPDFFileDataUnauthJson getViewerPDFFileDataUnauthJson)
        {
            // This must stay in step with the blocking anonymous PDF call.
            string UrlTemplate = "/documents/unauth/{guid}/data/pdf";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getViewerPDFFileDataUnauthJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Only support document owner, managers, external security officers and whoever has permission on the document. The API returns the document activity log records up to 500 records per page. Sorted by date in a descending order. If there are no activities, the API returns an empty list. In the case of an error or permission issue, the API returns the error in the API response headers.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.PagingItemListJson&lt;GallaVia.Workspaces.Json.ActivityLogRecordJson&gt;</returns>
        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson> GetDocumentsActivityLogV30(GallaVia.Workspaces.Json.GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson)
        {
            // This is the body-driven activity log. The doc comment says errors and permission
            // problems come back in response headers, not in the list.
            string UrlTemplate = "/documents/activityLog/list";
            string UrlStr = UrlTemplate;

            // An empty list is a normal result when there is no activity, so an empty list alone
            // does not signal failure.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsActivityLogRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Only support document owner, managers, external security officers and whoever has permission on the document. The API returns the document activity log records up to 500 records per page. Sorted by date in a descending order. If there are no activities, the API returns an empty list. In the case of an error or permission issue, the API returns the error in the API response headers.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.PagingItemListJson&lt;GallaVia.Workspaces.Json.ActivityLogRecordJson&gt;&gt;</returns>
        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>> GetDocumentsActivityLogV30Async(GallaVia.Workspaces.Json.GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson)
        {
            // This is the same path as the blocking documents activity log.
            string UrlTemplate = "/documents/activityLog/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsActivityLogRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Returns document conversion status 
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.ItemListJson&lt;GallaVia.Workspaces.Json.DocumentConversionStatusJson&gt;</returns>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentConversionStatusJson> GetDocumentsConversionStatusV30(GallaVia.Workspaces.Json.GetDocumentsConversionStatusJson getDocumentsConversionStatusJson)
        {
            // The path matches the one-document conversion status path without the guid segment.
            // The guids to check are taken from the body here.
            string UrlTemplate = "/documents/conversion/status";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentConversionStatusJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsConversionStatusJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Returns document conversion status 
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.ItemListJson&lt;GallaVia.Workspaces.Json.DocumentConversionStatusJson&gt;&gt;</returns>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentConversionStatusJson>> GetDocumentsConversionStatusV30Async(GallaVia.Workspaces.Json.GetDocumentsConversionStatusJson getDocumentsConversionStatusJson)
        {
            // This must stay in step with the blocking list form.
            string UrlTemplate = "/documents/conversion/status";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.DocumentConversionStatusJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsConversionStatusJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Only support Personal/Corporate Users. This calls accepts a list of guids and return their documents information
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.PagingItemListJson&lt;GallaVia.Workspaces.Json.DocumentJson&gt;</returns>
        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson> GetDocumentsInfoV30(GallaVia.Workspaces.Json.GetDocumentsGuidsInfoJson getDocumentsGuidsInfoJson)
        {
            // The guids to look up are sent in the body, and the result is paged.
            string UrlTemplate = "/documents/info/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsGuidsInfoJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Only support Personal/Corporate Users. This calls accepts a list of guids and return their documents information
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.PagingItemListJson&lt;GallaVia.Workspaces.Json.DocumentJson&gt;&gt;</returns>
        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson>> GetDocumentsInfoV30Async(GallaVia.Workspaces.Json.GetDocumentsGuidsInfoJson getDocumentsGuidsInfoJson)
        {
            // This is the same path as the blocking info list.
            string UrlTemplate = "/documents/info/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.DocumentJson>>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsGuidsInfoJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Only support Personal/Corporate Users. For each of the requested Documents, Managers and Participants, the response includes a list of up to 100 versions and a flag that indicates whether the Document has more DocumentVersions than are listed.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.DocumentsVersionsJson</returns>
        public GallaVia.Workspaces.Json.DocumentsVersionsJson GetDocumentsVersionsInfoV30(GallaVia.Workspaces.Json.GetDocumentsVersionsInfoJson getDocumentsVersionsInfoJson)
        {
            // The doc comment says each document lists up to 100 versions, with a flag set when
            // more exist, so the caller must check that flag before treating the list as complete.
            string UrlTemplate = "/documents/versions/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DocumentsVersionsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsVersionsInfoJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Only support Personal/Corporate Users. For each of the requested Documents, Managers and Participants, the response includes a list of up to 100 versions and a flag that indicates whether the Document has more DocumentVersions than are listed.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.DocumentsVersionsJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.DocumentsVersionsJson> GetDocumentsVersionsInfoV30Async(GallaVia.Workspaces.Json.GetDocumentsVersionsInfoJson getDocumentsVersionsInfoJson)
        {
            // This must stay in step with the blocking versions list.
            string UrlTemplate = "/documents/versions/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DocumentsVersionsJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getDocumentsVersionsInfoJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports document download permission. This call returns status and data (file stream or file generation:URL) for a given request unique identifier from the prepare method. This data is valid for 30 minutes only.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusOutputJson</returns>
        public GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusOutputJson GetDownloadPrepareDocumentStatusV30(GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusInputJson downloadPrepareDocumentStatusInputJson)
        {
            // The input carries the request id returned by the prepare step, so that step has to
            // run first. The doc comment says the returned data is valid for 30 minutes.
            string UrlTemplate = "/documents/download/prepare/status";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusOutputJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, downloadPrepareDocumentStatusInputJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports document download permission. This call returns status and data (file stream or file generation:URL) for a given request unique identifier from the prepare method. This data is valid for 30 minutes only.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusOutputJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusOutputJson> GetDownloadPrepareDocumentStatusV30Async(GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusInputJson downloadPrepareDocumentStatusInputJson)
        {
            // This is the same path as the blocking prepare status call.
            string UrlTemplate = "/documents/download/prepare/status";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DownloadPrepareDocumentStatusOutputJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, downloadPrepareDocumentStatusInputJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// This API is used by anonymous users. Returns original file data or Get the specific version of the document. Use GET /documents/{guid}/{versionuuid}/data/content?filename = {filename}&amp;wdUniqueDownloadKey = {wdUniqueDownloadKey}, if filename has a special characters. Content-Disposition-Warning! When using this request, the content headers are as follows:Content-Disposition header = &apos;inline&apos; Content-Type header = &apos;application/octet-stream&apos; Use key value 'open' through cookies in order to get: Content-Disposition header = &apos;attachment&apos; Content-Type header = the original content type. files with an xss warning will return the following private cookies: Cache-Control header = &apos;no-cache, no-store, must-revalidate&apos; Pragma header = &apos;no-cache&apos; Expires header = &apos;0&apos;
        /// </summary>
        /// <param name="filename">document filename</param>
        /// <param name="guid">document unique identifier</param>
        /// <param name="versionUuid">document version unique identifier</param>
        /// <param name="wdUniqueDownloadKey">
        /// unique key that was sent along with encrypted document in the Document Open API
        /// Required: True
        /// </param>
        /// <returns>System.IO.Stream</returns>
        public System.IO.Stream GetFileUnauthV30(string filename, string guid, string versionUuid, string wdUniqueDownloadKey)
        {
            // The filename becomes a path segment without escaping. The doc comment points to a
            // different GET form for names with special characters. A null filename gives
            // "/documents/unauth/data/".
            string UrlTemplate = "/documents/unauth/data/{filename}";
            string UrlStr = UrlTemplate.Replace("{filename}", filename ?? "");
            // The guid, the version and the download key go as form fields, not in the path. The
            // doc comment marks the key as required.
            Dictionary<string, object> Pms = new Dictionary<string, object>()
            {
                { "guid", guid },
                { "versionUuid", versionUuid },
                { "wdUniqueDownloadKey", wdUniqueDownloadKey },
            };

            // The form fields are passed in the same slot as the CSV export, and the file data
            // comes back as a stream the caller must dispose.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/x-www-form-urlencoded", GallaVia.Workspaces.Core.APIVersion.v3_0, Pms, null);
        }

        /// <summary>
        /// This API is used by anonymous users. Returns original file data or Get the specific version of the document. Use GET /documents/{guid}/{versionuuid}/data/content?filename = {filename}&amp;wdUniqueDownloadKey = {wdUniqueDownloadKey}, if filename has a special characters. Content-Disposition-Warning! When using this request, the content headers are as follows:Content-Disposition header = &apos;inline&apos; Content-Type header = &apos;application/octet-stream&apos; Use key value 'open' through cookies in order to get: Content-Disposition header = &apos;attachment&apos; Content-Type header = the original content type. files with an xss warning will return the following private cookies: Cache-Control header = &apos;no-cache, no-store, must-revalidate&apos; Pragma header = &apos;no-cache&apos; Expires header = &apos;0&apos;
        /// </summary>
        /// <param name="filename">document filename</param>
        /// <param name="guid">document unique identifier</param>
        /// <param name="versionUuid">document version unique identifier</param>
        /// <param name="wdUniqueDownloadKey">
        /// unique key that was sent along with encrypted document in the Document Open API
        /// Required: True
        /// </param>
        /// <returns>System.Threading.Tasks.Task&lt;System.IO.Stream&gt;</returns>
        public Task<System.IO.Stream> GetFileUnauthV30Async(string filename, string guid, string versionUuid, string wdUniqueDownloadKey)
        {
            // The filename handling must match the blocking form.
            string UrlTemplate = "/documents/unauth/data/{filename}";
            string UrlStr = UrlTemplate.Replace("{filename}", filename ?? "");
            // These are the same three form fields as the blocking form, in the same order.
            Dictionary<string, object> Pms = new Dictionary<string, object>()
            {
                { "guid", guid },
                { "versionUuid", versionUuid },
                { "wdUniqueDownloadKey", wdUniqueDownloadKey },
            };

            // The task yields a stream that the caller disposes.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/x-www-form-urlencoded", GallaVia.Workspaces.Core.APIVersion.v3_0, Pms, null);
        }

        /// <summary>
        /// This API is used by anonymous users. Returns document information.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.GetInfoUnauthDocumentResultJson</returns>
        public GallaVia.Workspaces.Json.GetInfoUnauthDocumentResultJson GetInfoUnauthV30(GallaVia.Workspaces.Json.UnauthDocumentJson unauthDocumentJson)
        {
            // This is the bare "unauth" path, and the document to describe is named in the body.
            string UrlTemplate = "/documents/unauth";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.GetInfoUnauthDocumentResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, unauthDocumentJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// This API is used by anonymous users. Returns document information.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.GetInfoUnauthDocumentResultJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.GetInfoUnauthDocumentResultJson> GetInfoUnauthV30Async(GallaVia.Workspaces.Json.UnauthDocumentJson unauthDocumentJson)
        {
            // This is the same path as the blocking anonymous info call.
            string UrlTemplate = "/documents/unauth";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.GetInfoUnauthDocumentResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, unauthDocumentJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Both flags default to false and are always sent, so the query string carries them even
        /// when the caller leaves them at their defaults.
        /// </summary>
        public GallaVia.Workspaces.Json.DocumentJson GetInfoV30(string guid, Boolean fetchEvenIfDeleted = false, Boolean markAsExplicit = false)
        {
            // A null guid becomes an empty segment, which gives "/documents/".
            string UrlTemplate = "/documents/{guid}";
            string UrlStr = UrlTemplate.Replace("{guid}", guid ?? "");
            // With the defaults the query is fetchEvenIfDeleted=false and markAsExplicit=false.
            Dictionary<string, object> Pms = new Dictionary<string, object>()
            {
                { "fetchEvenIfDeleted", fetchEvenIfDeleted },
                { "markAsExplicit", markAsExplicit },
            };

            // This is a GET, and the flags go in the query-string slot.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DocumentJson>(GallaVia.Workspaces.Core.RequestMethod.GET, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, Pms);
        }

        /// <summary>
        /// This must stay in step with the blocking info call, including the two default flags.
        /// </summary>
        public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.DocumentJson> GetInfoV30Async(string guid, Boolean fetchEvenIfDeleted = false, Boolean markAsExplicit = false)
        {
            // A null guid is handled the same way as in the blocking form.
            string UrlTemplate = "/documents/{guid}";
            string UrlStr = UrlTemplate.Replace("{guid}", guid ?? "");
            // These are the same flags and defaults as the blocking form.
            Dictionary<string, object> Pms = new Dictionary<string, object>()
            {
                { "fetchEvenIfDeleted", fetchEvenIfDeleted },
                { "markAsExplicit", markAsExplicit },
            };

            // The flags go in the query-string slot, the same as the blocking GET.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DocumentJson>(GallaVia.Workspaces.Core.RequestMethod.GET, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, Pms);
        }

        /// <summary>
        /// This result is relative to the user that received the invitation to view the documents.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.LastDocsWithActivityJson</returns>
        public GallaVia.Workspaces.Json.LastDocsWithActivityJson GetLastDocsWithActivityV30()
        {
            // There is no input at all. The result depends only on the signed-in user, per the doc
            // comment.
            string UrlTemplate = "/documents/last/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.LastDocsWithActivityJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// This result is relative to the user that received the invitation to view the documents.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.LastDocsWithActivityJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.LastDocsWithActivityJson> GetLastDocsWithActivityV30Async()
        {
            // This is the same path as the blocking form and also takes no body.
            string UrlTemplate = "/documents/last/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.LastDocsWithActivityJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports all user permissions
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>GallaVia.Workspaces.Json.TimeEstimationJson</returns>
        public GallaVia.Workspaces.Json.TimeEstimationJson GetPdfOnDemandTimeEstimationV30(string guid)
        {
            // This one-document form has the guid in the path. The overload below takes many guids
            // and versions in a body.
            string UrlTemplate = "/documents/{guid}/onDemand/pdf/timeEstimation";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            // The call is a POST with no body.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.TimeEstimationJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports all user permissions
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.TimeEstimationJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.TimeEstimationJson> GetPdfOnDemandTimeEstimationV30Async(string guid)
        {
            // This must stay in step with the blocking one-document estimate.
            string UrlTemplate = "/documents/{guid}/onDemand/pdf/timeEstimation";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.TimeEstimationJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// By supplying documents list guids and document version uuids, the response will look like this and will include all files that need to be converted.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.TimeEstimationJson</returns>
        public GallaVia.Workspaces.Json.TimeEstimationJson GetPdfOnDemandTimeEstimationV30(GallaVia.Workspaces.Json.OnDemandRequestJson onDemandRequestJson)
        {
            // This path leaves out the guid segment. The guids and version uuids to estimate come
            // from the body.
            string UrlTemplate = "/documents/onDemand/pdf/timeEstimation";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.TimeEstimationJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, onDemandRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// By supplying documents list guids and document version uuids, the response will look like this and will include all files that need to be converted.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.TimeEstimationJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.TimeEstimationJson> GetPdfOnDemandTimeEstimationV30Async(GallaVia.Workspaces.Json.OnDemandRequestJson onDemandRequestJson)
        {
            // This is the same path as the blocking list estimate.
            string UrlTemplate = "/documents/onDemand/pdf/timeEstimation";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.TimeEstimationJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, onDemandRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Personal only. Returns definitions for the up to 3 permission templates the currently authenticated user has access to. The API is replaced by new Get Option Roles API. The new API get optionRoles will return a unified list that provides roles for Corporate Rights Management and eDiscovery. See the Developer Guide&apos;s Metadata API for more details.If currently authenticated user is an Admin, returns a typical eDiscovery module.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.BulkOperationResultJson</returns>
        [Obsolete]
        public GallaVia.Workspaces.Json.BulkOperationResultJson GetPermissionTemplatesV30()
        {
            // This is marked obsolete, and the doc comment names a replacement. The result type is
            // BulkOperationResultJson, not a template type.
            string UrlTemplate = "/documents/permission/template/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Personal only. Returns definitions for the up to 3 permission templates the currently authenticated user has access to. The API is replaced by new Get Option Roles API. The new API get optionRoles will return a unified list that provides roles for Corporate Rights Management and eDiscovery. See the Developer Guide&apos;s Metadata API for more details.If currently authenticated user is an Admin, returns a typical eDiscovery module.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.BulkOperationResultJson&gt;</returns>
        [Obsolete]
        public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> GetPermissionTemplatesV30Async()
        {
            // This is marked obsolete like its blocking partner, and uses the same path.
            string UrlTemplate = "/documents/permission/template/list";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supported for Document Owner or users with Manager (global or for chains) permissions. This API returns the permissions of the document by guid.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>GallaVia.Workspaces.Json.ItemListJson&lt;GallaVia.Workspaces.Json.EntityPermissionJson&gt;</returns>
        public GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.EntityPermissionJson> GetPermissionsV30(string guid)
        {
            // This is a GET with no query parameters, and the guid is inserted unescaped.
            string UrlTemplate = "/documents/{guid}/permissions";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.EntityPermissionJson>>(GallaVia.Workspaces.Core.RequestMethod.GET, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supported for Document Owner or users with Manager (global or for chains) permissions. This API returns the permissions of the document by guid.
        /// </summary>
        /// <param name="guid">document unique identifier</param>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.ItemListJson&lt;GallaVia.Workspaces.Json.EntityPermissionJson&gt;&gt;</returns>
        public Task<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.EntityPermissionJson>> GetPermissionsV30Async(string guid)
        {
            // This must stay in step with the blocking permissions call.
            string UrlTemplate = "/documents/{guid}/permissions";
            string UrlStr = UrlTemplate.Replace("{guid}", guid);

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ItemListJson<GallaVia.Workspaces.Json.EntityPermissionJson>>(GallaVia.Workspaces.Core.RequestMethod.GET, UrlStr, null, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supported for Document Owner, Managers, and participants.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.GetSubdomainForDocumentResponseJson</returns>
        public GallaVia.Workspaces.Json.GetSubdomainForDocumentResponseJson GetSubdomainForDocumentV30(GallaVia.Workspaces.Json.GetSubdomainForDocumentRequestJson getSubdomainForDocumentRequestJson)
        {
            // The path is under "unauth", but the doc comment lists owner, manager and participant
            // roles.
            string UrlTemplate = "/documents/unauth/subdomain/info";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.GetSubdomainForDocumentResponseJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getSubdomainForDocumentRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supported for Document Owner, Managers, and participants.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.GetSubdomainForDocumentResponseJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.GetSubdomainForDocumentResponseJson> GetSubdomainForDocumentV30Async(GallaVia.Workspaces.Json.GetSubdomainForDocumentRequestJson getSubdomainForDocumentRequestJson)
        {
            // This is the same path as the blocking subdomain call.
            string UrlTemplate = "/documents/unauth/subdomain/info";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.GetSubdomainForDocumentResponseJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, getSubdomainForDocumentRequestJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports users with any permission except Personal Security Officers. This call is used on behalf of an Enterprise or Corporate Security Officer to access a User&apos;s email address from a transaction ID.
        /// </summary>
        /// <returns>GallaVia.Workspaces.Json.TransactionStatusJson</returns>
        public GallaVia.Workspaces.Json.TransactionStatusJson GetTransactionStatusV30(GallaVia.Workspaces.Json.TransactionInputJson transactionInputJson)
        {
            // The transaction id goes in the body, and the path has no placeholders.
            string UrlTemplate = "/documents/transaction/status";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.TransactionStatusJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, transactionInputJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }

        /// <summary>
        /// Supports users with any permission except Personal Security Officers. This call is used on behalf of an Enterprise or Corporate Security Officer to access a User&apos;s email address from a transaction ID.
        /// </summary>
        /// <returns>System.Threading.Tasks.Task&lt;GallaVia.Workspaces.Json.TransactionStatusJson&gt;</returns>
        public Task<GallaVia.Workspaces.Json.TransactionStatusJson> GetTransactionStatusV30Async(GallaVia.Workspaces.Json.TransactionInputJson transactionInputJson)
        {
            // This is the same path as the blocking transaction status call.
            string UrlTemplate = "/documents/transaction/status";
            string UrlStr = UrlTemplate;

            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.TransactionStatusJson>(GallaVia.Workspaces.Core.RequestMethod.POST, UrlStr, transactionInputJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0);
        }
    }
}
