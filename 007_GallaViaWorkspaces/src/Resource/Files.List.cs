using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    public partial class Files
    {
        /// <summary>
        /// Returns documents info for valid guids
        /// </summary>
        /// <param name="getValidDocumentsGuidsInfoJson">getValidDocumentsGuidsInfoJson to use</param>
        /// <returns>PagingItemListJson&lt;DocumentJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public PagingItemListJson<DocumentJson> GetValidDocumentsInfoV30(GetValidDocumentsGuidsInfoJson getValidDocumentsGuidsInfoJson)
        {
            // Each blocking method and its Async twin share the same path, HTTP method, content
            // type and API version; change them together or the two forms will reach different
            // endpoints.
            const string url = "/documents/info/valid/list";
            // The request object is sent as the JSON body; both trailing null arguments mean no
            // extra values are added.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, url, getValidDocumentsGuidsInfoJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns documents info for valid guids
        /// </summary>
        /// <param name="getValidDocumentsGuidsInfoJson">getValidDocumentsGuidsInfoJson to use</param>
        /// <returns>Task&lt;PagingItemListJson&lt;DocumentJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<PagingItemListJson<DocumentJson>> GetValidDocumentsInfoV30Async(GetValidDocumentsGuidsInfoJson getValidDocumentsGuidsInfoJson)
        {
            const string url = "/documents/info/valid/list";
            // Same request as the blocking form, returned as a task.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, url, getValidDocumentsGuidsInfoJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns an url to the unauthenticated document viewer (link) and additional information about the document / document version
        /// </summary>
        /// <param name="documentAndVersionJson">documentAndVersionJson to use</param>
        /// <returns>UnauthDocumentInfoJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public UnauthDocumentInfoJson GetViewerInfoUnauthV30(DocumentAndVersionJson documentAndVersionJson)
        {
            const string url = "/documents/unauth/info";
            // The document and version are chosen by the request body, not the path, so the path
            // stays constant.
            return m_ApiRunner.SendAPIRequest<UnauthDocumentInfoJson>(RequestMethod.POST, url, documentAndVersionJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns an url to the unauthenticated document viewer (link) and additional information about the document / document version
        /// </summary>
        /// <param name="documentAndVersionJson">documentAndVersionJson to use</param>
        /// <returns>Task&lt;UnauthDocumentInfoJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<UnauthDocumentInfoJson> GetViewerInfoUnauthV30Async(DocumentAndVersionJson documentAndVersionJson)
        {
            const string url = "/documents/unauth/info";
            return m_ApiRunner.SendAPIRequestAsync<UnauthDocumentInfoJson>(RequestMethod.POST, url, documentAndVersionJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns the GallaVia Intelligent Security GUIDs of documents to be published to Dalmedex
        /// </summary>
        /// <param name="documentDalmedexIdsGetJson">documentDalmedexIdsGetJson to use</param>
        /// <returns>DocumentDalmedexIdsResultJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public DocumentDalmedexIdsResultJson GetDalmedexIdsV30(DocumentDalmedexIdsGetJson documentDalmedexIdsGetJson)
        {
            const string url = "/documents/external/translateToIds";
            return m_ApiRunner.SendAPIRequest<DocumentDalmedexIdsResultJson>(RequestMethod.POST, url, documentDalmedexIdsGetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns the GallaVia Intelligent Security GUIDs of documents to be published to Dalmedex
        /// </summary>
        /// <param name="documentDalmedexIdsGetJson">documentDalmedexIdsGetJson to use</param>
        /// <returns>Task&lt;DocumentDalmedexIdsResultJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<DocumentDalmedexIdsResultJson> GetDalmedexIdsV30Async(DocumentDalmedexIdsGetJson documentDalmedexIdsGetJson)
        {
            const string url = "/documents/external/translateToIds";
            return m_ApiRunner.SendAPIRequestAsync<DocumentDalmedexIdsResultJson>(RequestMethod.POST, url, documentDalmedexIdsGetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Hide documents from User Files (Deprecated)
        /// </summary>
        /// <param name="documentsSelectionSdsJson">documentsSelectionSdsJson to use</param>
        /// <returns>BulkOperationResultJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [Obsolete]
        public BulkOperationResultJson HideDocumentsV30(DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            // The method carries [Obsolete] with no message, so every caller compiles with a
            // deprecation warning but not an error.
            const string url = "/documents/hide";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, documentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Hide documents from User Files (Deprecated)
        /// </summary>
        /// <param name="documentsSelectionSdsJson">documentsSelectionSdsJson to use</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [Obsolete]
        public Task<BulkOperationResultJson> HideDocumentsV30Async(DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            // Marked [Obsolete] like its blocking twin; keep the path in step with it.
            const string url = "/documents/hide";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, documentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Checks if a given document/folder GUID is in the current user's workspace
        /// </summary>
        /// <param name="guidJson">guidJson to use</param>
        /// <returns>DocumentInWorkspaceJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", Justification = "Exposing the concrete type is intented, it represents the input to the method")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "workspace", Justification = "The keyword name is part of the method name and cannot be changed any other way")]
        public DocumentInWorkspaceJson IsGuidInWorkspaceV30(GuidJson guidJson)
        {
            // The path sits under the permission requests routes, although the call only asks
            // whether a GUID is in the user's workspace.
            const string url = "/documents/permissions/requests/isWorkspace";
            return m_ApiRunner.SendAPIRequest<DocumentInWorkspaceJson>(RequestMethod.POST, url, guidJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Checks if a given document/folder GUID is in the current user's workspace
        /// </summary>
        /// <param name="guidJson">guidJson to use</param>
        /// <returns>Task&lt;DocumentInWorkspaceJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", Justification = "Exposing the concrete type is intented, it represents the input to the method")]
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "workspace", Justification = "The keyword name is part of the method name and cannot be changed any other way")]
        public Task<DocumentInWorkspaceJson> IsGuidInWorkspaceV30Async(GuidJson guidJson)
        {
            const string url = "/documents/permissions/requests/isWorkspace";
            return m_ApiRunner.SendAPIRequestAsync<DocumentInWorkspaceJson>(RequestMethod.POST, url, guidJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List comments of document by filter direction, filter time and page
        /// </summary>
        /// <param name="listUserMentionInCommentsJson">listUserMentionInCommentsJson to use</param>
        /// <returns>ItemListJson&lt;DocumentCommentJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<DocumentCommentJson> ListCommentsUserMentionV30(ListUserMentionInCommentsJson listUserMentionInCommentsJson)
        {
            const string url = "/documents/comment/usermention/list";
            // Mention comments and plain document comments use different paths but return the same
            // item type, so callers can handle both results alike.
            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, url, listUserMentionInCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List comments of document by filter direction, filter time and page
        /// </summary>
        /// <param name="listUserMentionInCommentsJson">listUserMentionInCommentsJson to use</param>
        /// <returns>Task&lt;ItemListJson&lt;DocumentCommentJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<DocumentCommentJson>> ListCommentsUserMentionV30Async(ListUserMentionInCommentsJson listUserMentionInCommentsJson)
        {
            const string url = "/documents/comment/usermention/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, url, listUserMentionInCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List comments of document by filter direction, filter time and page
        /// </summary>
        /// <param name="listDocumentCommentsJson">listDocumentCommentsJson to use</param>
        /// <returns>ItemListJson&lt;DocumentCommentJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<DocumentCommentJson> ListCommentsV30(ListDocumentCommentsJson listDocumentCommentsJson)
        {
            const string url = "/documents/comment/list";
            // Differs from the mention listing only in path and request type.
            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, url, listDocumentCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List comments of document by filter direction, filter time and page
        /// </summary>
        /// <param name="listDocumentCommentsJson">listDocumentCommentsJson to use</param>
        /// <returns>Task&lt;ItemListJson&lt;DocumentCommentJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<DocumentCommentJson>> ListCommentsV30Async(ListDocumentCommentsJson listDocumentCommentsJson)
        {
            const string url = "/documents/comment/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, url, listDocumentCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all annotations for document
        /// </summary>
        /// <param name="guid">guid to use</param>
        /// <param name="versionUuid">versionUuid to use</param>
        /// <returns>DocumentAnnotationsListJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
        public DocumentAnnotationsListJson ListDocumentAnnotationsV30(string guid, string versionUuid)
        {
            // The path is built at runtime, so it cannot be a const. guid and versionUuid are put
            // in as given, with no escaping. A null argument concatenates as an empty string,
            // giving an empty path segment such as "/documents//x/annotations/list".
            string url = "/documents/" + guid + "/" + versionUuid + "/annotations/list";
            // GET with a null body; both identifiers travel only in the path.
            return m_ApiRunner.SendAPIRequest<DocumentAnnotationsListJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all annotations for document
        /// </summary>
        /// <param name="guid">guid to use</param>
        /// <param name="versionUuid">versionUuid to use</param>
        /// <returns>Task&lt;DocumentAnnotationsListJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
        public Task<DocumentAnnotationsListJson> ListDocumentAnnotationsV30Async(string guid, string versionUuid)
        {
            // Must build the same path as the blocking two-argument overload so both forms reach
            // the same resource.
            string url = "/documents/" + guid + "/" + versionUuid + "/annotations/list";
            return m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsListJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all annotations for document
        /// </summary>
        /// <param name="guid">guid to use</param>
        /// <returns>DocumentAnnotationsListJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
        public DocumentAnnotationsListJson ListDocumentAnnotationsV30(string guid)
        {
            // This overload has no version segment; the path ends directly after the guid. A null
            // guid concatenates as an empty string, giving "/documents//annotations/list".
            string url = "/documents/" + guid + "/annotations/list";
            return m_ApiRunner.SendAPIRequest<DocumentAnnotationsListJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all annotations for document
        /// </summary>
        /// <param name="guid">guid to use</param>
        /// <returns>Task&lt;DocumentAnnotationsListJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
        public Task<DocumentAnnotationsListJson> ListDocumentAnnotationsV30Async(string guid)
        {
            // Must build the same path as the blocking one-argument overload.
            string url = "/documents/" + guid + "/annotations/list";
            return m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsListJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List supported document types
        /// </summary>
        /// <returns>ItemListJson&lt;DocumentTypeJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<DocumentTypeJson> ListDocumentTypesV30()
        {
            // This call is a POST with a null body even though it only reads; the method and path
            // must match what the service expects, so do not change it to GET on its own.
            const string url = "/documents/types/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentTypeJson>>(RequestMethod.POST, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List supported document types
        /// </summary>
        /// <returns>Task&lt;ItemListJson&lt;DocumentTypeJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<DocumentTypeJson>> ListDocumentTypesV30Async()
        {
            // Same POST with a null body as the blocking form.
            const string url = "/documents/types/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentTypeJson>>(RequestMethod.POST, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists paginated permission requests and matching document names
        /// </summary>
        /// <param name="listDocumentsPermissionRequestsJson">listDocumentsPermissionRequestsJson to use</param>
        /// <returns>ItemListJson&lt;DocumentPermissionRequestsResultsJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<DocumentPermissionRequestsResultsJson> ListDocumentsPermissionRequestsV30(ListDocumentsPermissionRequestsJson listDocumentsPermissionRequestsJson)
        {
            const string url = "/documents/permissions/requests/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentPermissionRequestsResultsJson>>(RequestMethod.POST, url, listDocumentsPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists paginated permission requests and matching document names
        /// </summary>
        /// <param name="listDocumentsPermissionRequestsJson">listDocumentsPermissionRequestsJson to use</param>
        /// <returns>Task&lt;ItemListJson&lt;DocumentPermissionRequestsResultsJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<DocumentPermissionRequestsResultsJson>> ListDocumentsPermissionRequestsV30Async(ListDocumentsPermissionRequestsJson listDocumentsPermissionRequestsJson)
        {
            const string url = "/documents/permissions/requests/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentPermissionRequestsResultsJson>>(RequestMethod.POST, url, listDocumentsPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists paginated documents which require but haven’t been read-confirmed
        /// </summary>
        /// <param name="readConfirmationUnreadJson">readConfirmationUnreadJson to use</param>
        /// <returns>PagingItemListJson&lt;DocumentJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public PagingItemListJson<DocumentJson> ListDocumentsReadConfirmedUnreadV30(ReadConfirmationUnreadJson readConfirmationUnreadJson)
        {
            const string url = "/documents/read/confirmation/unread";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, url, readConfirmationUnreadJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists paginated documents which require but haven’t been read-confirmed
        /// </summary>
        /// <param name="readConfirmationUnreadJson">readConfirmationUnreadJson to use</param>
        /// <returns>Task&lt;PagingItemListJson&lt;DocumentJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<PagingItemListJson<DocumentJson>> ListDocumentsReadConfirmedUnreadV30Async(ReadConfirmationUnreadJson readConfirmationUnreadJson)
        {
            const string url = "/documents/read/confirmation/unread";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, url, readConfirmationUnreadJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists versions, and whether they've been read or not, which require but haven’t been
        /// </summary>
        /// <param name="listVersionsReadConfirmationJson">listVersionsReadConfirmationJson to use</param>
        /// <returns>ListVersionsReadConfirmationRetJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ListVersionsReadConfirmationRetJson ListDocumentsVersionsReadConfirmedV30(ListVersionsReadConfirmationJson listVersionsReadConfirmationJson)
        {
            const string url = "/documents/read/confirmation/list";
            return m_ApiRunner.SendAPIRequest<ListVersionsReadConfirmationRetJson>(RequestMethod.POST, url, listVersionsReadConfirmationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists versions, and whether they've been read or not, which require but haven’t been
        /// </summary>
        /// <param name="listVersionsReadConfirmationJson">listVersionsReadConfirmationJson to use</param>
        /// <returns>Task&lt;ListVersionsReadConfirmationRetJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ListVersionsReadConfirmationRetJson> ListDocumentsVersionsReadConfirmedV30Async(ListVersionsReadConfirmationJson listVersionsReadConfirmationJson)
        {
            const string url = "/documents/read/confirmation/list";
            return m_ApiRunner.SendAPIRequestAsync<ListVersionsReadConfirmationRetJson>(RequestMethod.POST, url, listVersionsReadConfirmationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List Exchanges recycle bin documents for the requested user
        /// </summary>
        /// <param name="listExchangesRecycleBinDocumentsJson">listExchangesRecycleBinDocumentsJson to use</param>
        /// <returns>PagingItemListJson&lt;RecycleBinDocumentJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public PagingItemListJson<RecycleBinDocumentJson> ListExchangesRecycleBinDocumentsV30(ListExchangesRecycleBinDocumentsJson listExchangesRecycleBinDocumentsJson)
        {
            const string url = "/documents/recycleBin/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<RecycleBinDocumentJson>>(RequestMethod.POST, url, listExchangesRecycleBinDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List Exchanges recycle bin documents for the requested user
        /// </summary>
        /// <param name="listExchangesRecycleBinDocumentsJson">listExchangesRecycleBinDocumentsJson to use</param>
        /// <returns>Task&lt;PagingItemListJson&lt;RecycleBinDocumentJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<PagingItemListJson<RecycleBinDocumentJson>> ListExchangesRecycleBinDocumentsV30Async(ListExchangesRecycleBinDocumentsJson listExchangesRecycleBinDocumentsJson)
        {
            const string url = "/documents/recycleBin/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<RecycleBinDocumentJson>>(RequestMethod.POST, url, listExchangesRecycleBinDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists external documents data
        /// </summary>
        /// <param name="documentsExternalDataGetJson">documentsExternalDataGetJson to use</param>
        /// <returns>DocumentsExternalDataJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public DocumentsExternalDataJson ListExternalDataV30(DocumentsExternalDataGetJson documentsExternalDataGetJson)
        {
            const string url = "/documents/external/data/list";
            return m_ApiRunner.SendAPIRequest<DocumentsExternalDataJson>(RequestMethod.POST, url, documentsExternalDataGetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists external documents data
        /// </summary>
        /// <param name="documentsExternalDataGetJson">documentsExternalDataGetJson to use</param>
        /// <returns>Task&lt;DocumentsExternalDataJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<DocumentsExternalDataJson> ListExternalDataV30Async(DocumentsExternalDataGetJson documentsExternalDataGetJson)
        {
            const string url = "/documents/external/data/list";
            return m_ApiRunner.SendAPIRequestAsync<DocumentsExternalDataJson>(RequestMethod.POST, url, documentsExternalDataGetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists last resolved document permission requests
        /// </summary>
        /// <param name="listLastResolvedFolderPermissionRequestsJson">listLastResolvedFolderPermissionRequestsJson to use</param>
        /// <returns>ItemListJson&lt;LastResolvedDocumentPermissionRequestResultJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<LastResolvedDocumentPermissionRequestResultJson> ListLastResolvedDocumentPermissionRequestsV30(ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson)
        {
            // The request type is named for folders while the path and result are for documents;
            // the service reads whatever the body holds, so the type name decides nothing here.
            const string url = "/documents/permissions/requests/listLastResolve";
            return m_ApiRunner.SendAPIRequest<ItemListJson<LastResolvedDocumentPermissionRequestResultJson>>(RequestMethod.POST, url, listLastResolvedFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists last resolved document permission requests
        /// </summary>
        /// <param name="listLastResolvedFolderPermissionRequestsJson">listLastResolvedFolderPermissionRequestsJson to use</param>
        /// <returns>Task&lt;ItemListJson&lt;LastResolvedDocumentPermissionRequestResultJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<LastResolvedDocumentPermissionRequestResultJson>> ListLastResolvedDocumentPermissionRequestsV30Async(ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson)
        {
            const string url = "/documents/permissions/requests/listLastResolve";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<LastResolvedDocumentPermissionRequestResultJson>>(RequestMethod.POST, url, listLastResolvedFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns the users permitted to access a given document
        /// </summary>
        /// <param name="listPermittedUsersToDocumentJson">listPermittedUsersToDocumentJson to use</param>
        /// <returns>ItemListJson&lt;PermittedEntityToUserJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<PermittedEntityToUserJson> ListPermittedUsersToDocumentV30(ListPermittedUsersToDocumentJson listPermittedUsersToDocumentJson)
        {
            const string url = "/documents/permissions/users/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<PermittedEntityToUserJson>>(RequestMethod.POST, url, listPermittedUsersToDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns the users permitted to access a given document
        /// </summary>
        /// <param name="listPermittedUsersToDocumentJson">listPermittedUsersToDocumentJson to use</param>
        /// <returns>Task&lt;ItemListJson&lt;PermittedEntityToUserJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<PermittedEntityToUserJson>> ListPermittedUsersToDocumentV30Async(ListPermittedUsersToDocumentJson listPermittedUsersToDocumentJson)
        {
            const string url = "/documents/permissions/users/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<PermittedEntityToUserJson>>(RequestMethod.POST, url, listPermittedUsersToDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all the intended documents recipients of given Exchange folder for given page configurated and user who is the owner
        /// </summary>
        /// <param name="sdsGetRecipientsJson">sdsGetRecipientsJson to use</param>
        /// <returns>ItemListJson&lt;UserJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<UserJson> ListRecipientsV30(SdsGetRecipientsJson sdsGetRecipientsJson)
        {
            const string url = "/documents/recipients/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<UserJson>>(RequestMethod.POST, url, sdsGetRecipientsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all the intended documents recipients of given Exchange folder for given page configurated and user who is the owner
        /// </summary>
        /// <param name="sdsGetRecipientsJson">sdsGetRecipientsJson to use</param>
        /// <returns>Task&lt;ItemListJson&lt;UserJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<UserJson>> ListRecipientsV30Async(SdsGetRecipientsJson sdsGetRecipientsJson)
        {
            const string url = "/documents/recipients/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<UserJson>>(RequestMethod.POST, url, sdsGetRecipientsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List comments of document by filter direction, filter time and page, per document
        /// </summary>
        /// <param name="listUserMentionInUnreadDocumentCommentsJson">listUserMentionInUnreadDocumentCommentsJson to use</param>
        /// <returns>ItemListJson&lt;DocumentCommentJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public ItemListJson<DocumentCommentJson> ListUnreadCommentsUserMentionPerDocumentV30(ListUserMentionInUnreadDocumentCommentsJson listUserMentionInUnreadDocumentCommentsJson)
        {
            const string url = "/documents/comment/usermention/unread/list";
            // Unread mention comments have their own path under the mention route; the result type
            // matches the other comment listings.
            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, url, listUserMentionInUnreadDocumentCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List comments of document by filter direction, filter time and page, per document
        /// </summary>
        /// <param name="listUserMentionInUnreadDocumentCommentsJson">listUserMentionInUnreadDocumentCommentsJson to use</param>
        /// <returns>Task&lt;ItemListJson&lt;DocumentCommentJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<ItemListJson<DocumentCommentJson>> ListUnreadCommentsUserMentionPerDocumentV30Async(ListUserMentionInUnreadDocumentCommentsJson listUserMentionInUnreadDocumentCommentsJson)
        {
            const string url = "/documents/comment/usermention/unread/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, url, listUserMentionInUnreadDocumentCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List revoked and deleted documents (Deprecated)
        /// </summary>
        /// <param name="listUserDocumentsRevokedAndDeletedDocumentsJson">listUserDocumentsRevokedAndDeletedDocumentsJson to use</param>
        /// <returns>ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "user", Justification = "The keyword name is part of the method name and cannot be changed any other way")]
        [Obsolete]
        public ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson ListUsersRevokedAndDeletedDocumentsV30(ListUserDocumentsRevokedAndDeletedDocumentsJson listUserDocumentsRevokedAndDeletedDocumentsJson)
        {
            // Also marked [Obsolete]; callers get a compiler warning, and the path must stay in
            // step with the async form below.
            const string url = "/documents/listRevokedAndDeleted";
            return m_ApiRunner.SendAPIRequest<ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson>(RequestMethod.POST, url, listUserDocumentsRevokedAndDeletedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List revoked and deleted documents (Deprecated)
        /// </summary>
        /// <param name="listUserDocumentsRevokedAndDeletedDocumentsJson">listUserDocumentsRevokedAndDeletedDocumentsJson to use</param>
        /// <returns>Task&lt;ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "user", Justification = "The keyword name is part of the method name and cannot be changed any other way")]
        [Obsolete]
        public Task<ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson> ListUsersRevokedAndDeletedDocumentsV30Async(ListUserDocumentsRevokedAndDeletedDocumentsJson listUserDocumentsRevokedAndDeletedDocumentsJson)
        {
            // Keep this path identical to the blocking form above.
            const string url = "/documents/listRevokedAndDeleted";
            return m_ApiRunner.SendAPIRequestAsync<ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson>(RequestMethod.POST, url, listUserDocumentsRevokedAndDeletedDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists the user's documents
        /// </summary>
        /// <param name="filter">filter to use</param>
        /// <param name="order">order to use</param>
        /// <param name="orderAscending">orderAscending to use</param>
        /// <param name="pageNumber">pageNumber to use</param>
        /// <param name="pageSize">pageSize to use</param>
        /// <returns>PagingItemListJson&lt;DocumentJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "order", Justification = "The keyword name is part of the method name and cannot be changed any other way")]
        public PagingItemListJson<DocumentJson> ListV30(ApiDocumentFilter filter = ApiDocumentFilter.ALL, ApiDocumentOrderSDS order = ApiDocumentOrderSDS.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20)
        {
            // The path is fixed, so it stays a const; only the query values below vary per call.
            const string url = "/documents";
            // These values travel in the last argument of the runner call, not in the body, which
            // stays null for this GET. With the defaults a call asks for page 0 with 20 entries,
            // filter ALL, ordered by LAST_UPDATED ascending. The collection initializer calls Add
            // for each entry, so listing the same key twice would throw ArgumentException when the
            // dictionary is built.
            var postParams = new Dictionary<string, object>
            {
                { "filter", filter },
                { "order", order },
                { "orderAscending", orderAscending },
                { "pageNumber", pageNumber },
                { "pageSize", pageSize },
            };
            // The body argument must stay null here because this is a GET; the paging and sort
            // values go only through the dictionary passed last.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, postParams);
        }

        /// <summary>
        /// Lists the user's documents
        /// </summary>
        /// <param name="filter">filter to use</param>
        /// <param name="order">order to use</param>
        /// <param name="orderAscending">orderAscending to use</param>
        /// <param name="pageNumber">pageNumber to use</param>
        /// <param name="pageSize">pageSize to use</param>
        /// <returns>Task&lt;PagingItemListJson&lt;DocumentJson&gt;&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "order", Justification = "The keyword name is part of the method name and cannot be changed any other way")]
        public Task<PagingItemListJson<DocumentJson>> ListV30Async(ApiDocumentFilter filter = ApiDocumentFilter.ALL, ApiDocumentOrderSDS order = ApiDocumentOrderSDS.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20)
        {
            const string url = "/documents";
            // Keep these keys and defaults identical to the blocking ListV30 so both forms send
            // the same query for the same arguments.
            var postParams = new Dictionary<string, object>
            {
                { "filter", filter },
                { "order", order },
                { "orderAscending", orderAscending },
                { "pageNumber", pageNumber },
                { "pageSize", pageSize },
            };
            // Same request as the blocking form; the returned task carries the response instead of
            // the calling thread waiting for it.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, postParams);
        }

        /// <summary>
        /// Change status of comments of document to read
        /// </summary>
        /// <param name="markDocumentCommentsJson">markDocumentCommentsJson to use</param>
        /// <returns>BulkOperationResultJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public BulkOperationResultJson MarkCommentsAsReadV30(MarkDocumentCommentsJson markDocumentCommentsJson)
        {
            // Returns a bulk result rather than throwing for each comment, so partial success has
            // to be read from the returned object.
            const string url = "/documents/comment/mark/read";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Change status of comments of document to read
        /// </summary>
        /// <param name="markDocumentCommentsJson">markDocumentCommentsJson to use</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<BulkOperationResultJson> MarkCommentsAsReadV30Async(MarkDocumentCommentsJson markDocumentCommentsJson)
        {
            const string url = "/documents/comment/mark/read";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Mark documents as favorites
        /// </summary>
        /// <param name="markDocumentsSelectionSdsJson">markDocumentsSelectionSdsJson to use</param>
        /// <returns>BulkOperationResultJson</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public BulkOperationResultJson MarkV30(MarkDocumentsSelectionSdsJson markDocumentsSelectionSdsJson)
        {
            const string url = "/documents/mark";
            // Also returns a bulk result; callers check it per document.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Mark documents as favorites
        /// </summary>
        /// <param name="markDocumentsSelectionSdsJson">markDocumentsSelectionSdsJson to use</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;</returns>
        /// <exception cref="ForbiddenException">Thrown on HTTP 403 Forbidden</exception>
        /// <exception cref="NotFoundException">Thrown on HTTP 404 Not Found</exception>
        /// <exception cref="RateLimitException">Thrown when the user exceeded the limiting quotas</exception>
        /// <exception cref="UnauthorizedException">Thrown on HTTP 401 Unauthorized and error code UNAUTHORIZED</exception>
        public Task<BulkOperationResultJson> MarkV30Async(MarkDocumentsSelectionSdsJson markDocumentsSelectionSdsJson)
        {
            const string url = "/documents/mark";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, markDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
