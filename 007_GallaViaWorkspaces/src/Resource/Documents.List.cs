/*
 * Wraps the document endpoints of a versioned web API as pairs of blocking and Task-returning
 * methods. Each method builds a resource path, which is either fixed or spliced from caller
 * strings. It hands that path and an optional request body to the shared m_ApiRunner field, which
 * sends the call and returns the reply typed as the generic argument. Every call here passes
 * APIVersion.v3_0 and the content type "application/json", even where the body is null. Only
 * ListV30 and its async twin send query parameters; the rest carry their inputs in the POST body
 * or the path.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace GallaVia.Workspaces.Resource
    {
    public partial class Documents
    {
        /// <summary>
		/// Get lightweight document info for documents with valid guids.
		/// </summary>
		public PagingItemListJson<DocumentJson> GetValidDocumentsInfoV30( GetValidDocumentsGuidsInfoJson getValidDocumentsGuidsInfoJson )
		{
            // The path has no version prefix; the version goes to the runner as a separate
            // argument, APIVersion.v3_0.
            var resourcePath = "/documents/info/valid/list";

            // The request object is passed through as the body unchanged; this wrapper does no
            // validation of its own, so whatever the caller supplies, including null, reaches
            // m_ApiRunner as is.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>( RequestMethod.POST, resourcePath, getValidDocumentsGuidsInfoJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Get lightweight document info for documents with valid guids.
		/// </summary>
		public Task<PagingItemListJson<DocumentJson>> GetValidDocumentsInfoV30Async( GetValidDocumentsGuidsInfoJson getValidDocumentsGuidsInfoJson )
		{
            // Same path literal as the blocking overload above. Each pair repeats its path rather
            // than sharing a constant, so an endpoint change must be made in both methods.
            var resourcePath = "/documents/info/valid/list";

            // The method is not marked async, so it returns the runner's Task as is, without a
            // state machine of its own; awaiting it is left to the caller.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>( RequestMethod.POST, resourcePath, getValidDocumentsGuidsInfoJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Get document information.
		/// </summary>
		public UnauthDocumentInfoJson GetViewerInfoUnauthV30( DocumentAndVersionJson documentAndVersionJson )
		{
            // The path has an unauth segment, but this method adds no credential handling of its
            // own; it posts the document and version selector the same way the other calls post
            // theirs.
            var resourcePath = "/documents/unauth/info";

            // The reply is read as UnauthDocumentInfoJson, not DocumentJson, so callers get a
            // different shape than the document list calls in this class return.
            return m_ApiRunner.SendAPIRequest<UnauthDocumentInfoJson>( RequestMethod.POST, resourcePath, documentAndVersionJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Get document information.
		/// </summary>
		public Task<UnauthDocumentInfoJson> GetViewerInfoUnauthV30Async( DocumentAndVersionJson documentAndVersionJson )
		{
            var resourcePath = "/documents/unauth/info";

            return m_ApiRunner.SendAPIRequestAsync<UnauthDocumentInfoJson>( RequestMethod.POST, resourcePath, documentAndVersionJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Translate external ids of documents to dalmedex ids
		/// </summary>
		public DocumentDalmedexIdsResultJson GetDalmedexIdsV30( DocumentDalmedexIdsGetJson documentDalmedexIdsGetJson )
		{
            // The translation from external ids is done by the endpoint; this method only posts
            // the request object and returns the result type as received.
            var resourcePath = "/documents/external/translateToIds";

            // As in the other POST calls, the request object is the only input; nothing is added
            // to the path or the query.
            return m_ApiRunner.SendAPIRequest<DocumentDalmedexIdsResultJson>( RequestMethod.POST, resourcePath, documentDalmedexIdsGetJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Translate external ids of documents to dalmedex ids
		/// </summary>
		public Task<DocumentDalmedexIdsResultJson> GetDalmedexIdsV30Async( DocumentDalmedexIdsGetJson documentDalmedexIdsGetJson )
		{
            var resourcePath = "/documents/external/translateToIds";

            return m_ApiRunner.SendAPIRequestAsync<DocumentDalmedexIdsResultJson>( RequestMethod.POST, resourcePath, documentDalmedexIdsGetJson, "application/json", APIVersion.v3_0 );
		}

        /// <summary>
        /// Obsolete is given with no message and no error flag, so callers are only warned at build
        /// time and the method still sends the request normally.
        /// </summary>
        [Obsolete]
		public BulkOperationResultJson HideDocumentsV30( DocumentsSelectionSdsJson documentsSelectionSdsJson )
		{
            var resourcePath = "/documents/hide";

            // Returns BulkOperationResultJson, the same result type that MarkV30 and
            // MarkCommentsAsReadV30 return, so outcomes of all three bulk calls can be handled by
            // one code path.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>( RequestMethod.POST, resourcePath, documentsSelectionSdsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Hide documents. Requires admin permission
		/// </summary>
        [Obsolete]
		public Task<BulkOperationResultJson> HideDocumentsV30Async( DocumentsSelectionSdsJson documentsSelectionSdsJson )
		{
            // Shares the endpoint and the Obsolete status of HideDocumentsV30; the two should keep
            // the same attribute if either is changed.
            var resourcePath = "/documents/hide";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>( RequestMethod.POST, resourcePath, documentsSelectionSdsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Determines if guid exists in a workspace
		/// </summary>
		public DocumentInWorkspaceJson IsGuidInWorkspaceV30( GuidJson guidJson )
		{
            // The guid travels wrapped in GuidJson inside the POST body, not in the URL, even
            // though the path sits under permissions/requests; the answer comes back as
            // DocumentInWorkspaceJson.
            var resourcePath = "/documents/permissions/requests/isWorkspace";

            return m_ApiRunner.SendAPIRequest<DocumentInWorkspaceJson>( RequestMethod.POST, resourcePath, guidJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Determines if guid exists in a workspace
		/// </summary>
		public Task<DocumentInWorkspaceJson> IsGuidInWorkspaceV30Async( GuidJson guidJson )
		{
            // Same endpoint and body as IsGuidInWorkspaceV30; the returned Task completes with
            // DocumentInWorkspaceJson.
            var resourcePath = "/documents/permissions/requests/isWorkspace";

            return m_ApiRunner.SendAPIRequestAsync<DocumentInWorkspaceJson>( RequestMethod.POST, resourcePath, guidJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List all comments for specified document
		/// </summary>
		public ItemListJson<DocumentCommentJson> ListCommentsUserMentionV30( ListUserMentionInCommentsJson listUserMentionInCommentsJson )
		{
            // This pair, ListCommentsV30 and ListUnreadCommentsUserMentionPerDocumentV30 all
            // return ItemListJson of DocumentCommentJson and differ only in path and request type,
            // so results from the three comment endpoints can be shown by the same code.
            var resourcePath = "/documents/comment/usermention/list";

            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>( RequestMethod.POST, resourcePath, listUserMentionInCommentsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List all comments for specified document
		/// </summary>
		public Task<ItemListJson<DocumentCommentJson>> ListCommentsUserMentionV30Async( ListUserMentionInCommentsJson listUserMentionInCommentsJson )
		{
            var resourcePath = "/documents/comment/usermention/list";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>( RequestMethod.POST, resourcePath, listUserMentionInCommentsJson, "application/json", APIVersion.v3_0 );
		}

        /// <summary>
        /// Posts ListDocumentCommentsJson to the general comment path and returns ItemListJson, not
        /// the PagingItemListJson that the document list calls use.
        /// </summary>
        public ItemListJson<DocumentCommentJson> ListCommentsV30( ListDocumentCommentsJson listDocumentCommentsJson )
		{
            var resourcePath = "/documents/comment/list";

            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>( RequestMethod.POST, resourcePath, listDocumentCommentsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List all comments for specified document
		/// </summary>
		public Task<ItemListJson<DocumentCommentJson>> ListCommentsV30Async( ListDocumentCommentsJson listDocumentCommentsJson )
		{
            // Async twin of ListCommentsV30, with the same path, body and result type.
            var resourcePath = "/documents/comment/list";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>( RequestMethod.POST, resourcePath, listDocumentCommentsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List Document Annotations
		/// </summary>
		public DocumentAnnotationsListJson ListDocumentAnnotationsV30( string guid, string versionUuid )
		{
            // guid and versionUuid are joined into the path by plain concatenation with no
            // escaping, so they must already be valid path text. A null argument becomes an empty
            // segment: guid "a1" with a null versionUuid gives "/documents/a1//annotations/list".
            var resourcePath = "/documents/" + guid + "/" + versionUuid + "/annotations/list";

            // GET with a null body; all the inputs are in the path, so no request object is
            // serialized.
            return m_ApiRunner.SendAPIRequest<DocumentAnnotationsListJson>( RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0 );
		}
        /// <summary>
        /// Async twin of the two-argument overload; it builds the same versioned path and returns
        /// the runner's Task directly.
        /// </summary>
        public Task<DocumentAnnotationsListJson> ListDocumentAnnotationsV30Async( string guid, string versionUuid )
		{
            var resourcePath = "/documents/" + guid + "/" + versionUuid + "/annotations/list";

            return m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsListJson>( RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0 );
		}
		/// <summary>
		/// Overload without a version id: it drops the version segment, so guid "a1" gives the path
		/// "/documents/a1/annotations/list".
		/// </summary>
		public DocumentAnnotationsListJson ListDocumentAnnotationsV30( string guid )
		{
            var resourcePath = "/documents/" + guid + "/annotations/list";

            return m_ApiRunner.SendAPIRequest<DocumentAnnotationsListJson>( RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List Document Annotations
		/// </summary>
		public Task<DocumentAnnotationsListJson> ListDocumentAnnotationsV30Async( string guid )
		{
            // Async form of the version-less overload; the same concatenation rules apply, so a
            // null guid gives "/documents//annotations/list".
            var resourcePath = "/documents/" + guid + "/annotations/list";

            return m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsListJson>( RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0 );
		}

        /// <summary>
        /// Takes no input and sends a null body, yet still declares "application/json" as the
        /// content type.
        /// </summary>
        public ItemListJson<DocumentTypeJson> ListDocumentTypesV30()
		{
            var resourcePath = "/documents/types/list";

            // Uses POST even though there is no body, unlike ListDocumentAnnotationsV30, which
            // also sends no body but uses GET.
            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentTypeJson>>( RequestMethod.POST, resourcePath, null, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List document types
		/// </summary>
		public Task<ItemListJson<DocumentTypeJson>> ListDocumentTypesV30Async()
		{
            // Async twin with the same POST verb and null body as the blocking call.
            var resourcePath = "/documents/types/list";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentTypeJson>>( RequestMethod.POST, resourcePath, null, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Gets list of pending document permission requests
		/// </summary>
		public ItemListJson<DocumentPermissionRequestsResultsJson> ListDocumentsPermissionRequestsV30( ListDocumentsPermissionRequestsJson listDocumentsPermissionRequestsJson )
		{
            // Pending requests come from permissions/requests/list, while
            // ListLastResolvedDocumentPermissionRequestsV30 reads the resolved ones from
            // permissions/requests/listLastResolve; both post a filter object and return
            // ItemListJson.
            var resourcePath = "/documents/permissions/requests/list";

            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentPermissionRequestsResultsJson>>( RequestMethod.POST, resourcePath, listDocumentsPermissionRequestsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Gets list of pending document permission requests
		/// </summary>
		public Task<ItemListJson<DocumentPermissionRequestsResultsJson>> ListDocumentsPermissionRequestsV30Async( ListDocumentsPermissionRequestsJson listDocumentsPermissionRequestsJson )
		{
            var resourcePath = "/documents/permissions/requests/list";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentPermissionRequestsResultsJson>>( RequestMethod.POST, resourcePath, listDocumentsPermissionRequestsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List documents and their unconfirmed versions
		/// </summary>
		public PagingItemListJson<DocumentJson> ListDocumentsReadConfirmedUnreadV30( ReadConfirmationUnreadJson readConfirmationUnreadJson )
		{
            // Returns PagingItemListJson of DocumentJson, the same type as ListV30 and
            // GetValidDocumentsInfoV30, so one paging routine can walk all three result sets.
            var resourcePath = "/documents/read/confirmation/unread";

            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>( RequestMethod.POST, resourcePath, readConfirmationUnreadJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List documents and their unconfirmed versions
		/// </summary>
		public Task<PagingItemListJson<DocumentJson>> ListDocumentsReadConfirmedUnreadV30Async( ReadConfirmationUnreadJson readConfirmationUnreadJson )
		{
            var resourcePath = "/documents/read/confirmation/unread";

            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>( RequestMethod.POST, resourcePath, readConfirmationUnreadJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Search document read confirmation events
		/// </summary>
		public ListVersionsReadConfirmationRetJson ListDocumentsVersionsReadConfirmedV30( ListVersionsReadConfirmationJson listVersionsReadConfirmationJson )
		{
            // Unlike the unread query above, results come back as the dedicated
            // ListVersionsReadConfirmationRetJson rather than as a paged document list.
            var resourcePath = "/documents/read/confirmation/list";

            return m_ApiRunner.SendAPIRequest<ListVersionsReadConfirmationRetJson>( RequestMethod.POST, resourcePath, listVersionsReadConfirmationJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Search document read confirmation events
		/// </summary>
		public Task<ListVersionsReadConfirmationRetJson> ListDocumentsVersionsReadConfirmedV30Async( ListVersionsReadConfirmationJson listVersionsReadConfirmationJson )
		{
            var resourcePath = "/documents/read/confirmation/list";

            return m_ApiRunner.SendAPIRequestAsync<ListVersionsReadConfirmationRetJson>( RequestMethod.POST, resourcePath, listVersionsReadConfirmationJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List Exchange deleted documents (from all folders):For Exchange company, user tenant USER, WORKSPACE mode, the caller must have read Permissions on all folders
		/// </summary>
		public PagingItemListJson<RecycleBinDocumentJson> ListExchangesRecycleBinDocumentsV30( ListExchangesRecycleBinDocumentsJson listExchangesRecycleBinDocumentsJson )
		{
            // This method makes no permission check of its own; it posts the filter and returns
            // the paged RecycleBinDocumentJson list from the reply.
            var resourcePath = "/documents/recycleBin/list";

            return m_ApiRunner.SendAPIRequest<PagingItemListJson<RecycleBinDocumentJson>>( RequestMethod.POST, resourcePath, listExchangesRecycleBinDocumentsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List Exchange deleted documents (from all folders):For Exchange company, user tenant USER, WORKSPACE mode, the caller must have read Permissions on all folders
		/// </summary>
		public Task<PagingItemListJson<RecycleBinDocumentJson>> ListExchangesRecycleBinDocumentsV30Async( ListExchangesRecycleBinDocumentsJson listExchangesRecycleBinDocumentsJson )
		{
            var resourcePath = "/documents/recycleBin/list";

            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<RecycleBinDocumentJson>>( RequestMethod.POST, resourcePath, listExchangesRecycleBinDocumentsJson, "application/json", APIVersion.v3_0 );
		}

        /// <summary>
        /// Blocking form of the external data lookup; it posts DocumentsExternalDataGetJson and
        /// returns a single DocumentsExternalDataJson object rather than a list wrapper.
        /// </summary>
        public DocumentsExternalDataJson ListExternalDataV30( DocumentsExternalDataGetJson documentsExternalDataGetJson )
		{
            var resourcePath = "/documents/external/data/list";

            return m_ApiRunner.SendAPIRequest<DocumentsExternalDataJson>( RequestMethod.POST, resourcePath, documentsExternalDataGetJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Get external ids of documents and documents version in Dalmedex
		/// </summary>
		public Task<DocumentsExternalDataJson> ListExternalDataV30Async( DocumentsExternalDataGetJson documentsExternalDataGetJson )
		{
            var resourcePath = "/documents/external/data/list";

            return m_ApiRunner.SendAPIRequestAsync<DocumentsExternalDataJson>( RequestMethod.POST, resourcePath, documentsExternalDataGetJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Gets list of last resolved document permission requests
		/// </summary>
		public ItemListJson<LastResolvedDocumentPermissionRequestResultJson> ListLastResolvedDocumentPermissionRequestsV30( ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson )
		{
            // Companion to ListDocumentsPermissionRequestsV30: that method reads pending requests
            // and this one reads the last resolved ones, from a separate path.
            var resourcePath = "/documents/permissions/requests/listLastResolve";

            return m_ApiRunner.SendAPIRequest<ItemListJson<LastResolvedDocumentPermissionRequestResultJson>>( RequestMethod.POST, resourcePath, listLastResolvedFolderPermissionRequestsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Gets list of last resolved document permission requests
		/// </summary>
		public Task<ItemListJson<LastResolvedDocumentPermissionRequestResultJson>> ListLastResolvedDocumentPermissionRequestsV30Async( ListLastResolvedFolderPermissionRequestsJson listLastResolvedFolderPermissionRequestsJson )
		{
            var resourcePath = "/documents/permissions/requests/listLastResolve";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<LastResolvedDocumentPermissionRequestResultJson>>( RequestMethod.POST, resourcePath, listLastResolvedFolderPermissionRequestsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Lists users that have permissions to a document
		/// </summary>
		public ItemListJson<PermittedEntityToUserJson> ListPermittedUsersToDocumentV30( ListPermittedUsersToDocumentJson listPermittedUsersToDocumentJson )
		{
            // Returns PermittedEntityToUserJson items, not the plain UserJson items that
            // ListRecipientsV30 returns.
            var resourcePath = "/documents/permissions/users/list";

            return m_ApiRunner.SendAPIRequest<ItemListJson<PermittedEntityToUserJson>>( RequestMethod.POST, resourcePath, listPermittedUsersToDocumentJson, "application/json", APIVersion.v3_0 );
		}

        /// <summary>
		/// Lists users that have permissions to a document
		/// </summary>
		public Task<ItemListJson<PermittedEntityToUserJson>> ListPermittedUsersToDocumentV30Async( ListPermittedUsersToDocumentJson listPermittedUsersToDocumentJson )
		{
            var resourcePath = "/documents/permissions/users/list";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<PermittedEntityToUserJson>>( RequestMethod.POST, resourcePath, listPermittedUsersToDocumentJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Get recipients for SDS files.
		/// Through this request, the caller gets the users to which a file was send out or context accounts that the file was changed in, as a file dashboard event.
		/// </summary>
		public ItemListJson<UserJson> ListRecipientsV30( SdsGetRecipientsJson sdsGetRecipientsJson )
		{
            // Posts SdsGetRecipientsJson; the recipients come back as ItemListJson of UserJson.
            var resourcePath = "/documents/recipients/list";

            return m_ApiRunner.SendAPIRequest<ItemListJson<UserJson>>( RequestMethod.POST, resourcePath, sdsGetRecipientsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Get recipients for SDS files.
		/// Through this request, the caller gets the users to which a file was send out or context accounts that the file was changed in, as a file dashboard event.
		/// </summary>
		public Task<ItemListJson<UserJson>> ListRecipientsV30Async( SdsGetRecipientsJson sdsGetRecipientsJson )
		{
            var resourcePath = "/documents/recipients/list";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<UserJson>>( RequestMethod.POST, resourcePath, sdsGetRecipientsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Reads only the unread mention comments, from their own path. The items have the same
		/// DocumentCommentJson type as the other two comment listings, so callers can tell the sets
		/// apart only by which method they called.
		/// </summary>
		public ItemListJson<DocumentCommentJson> ListUnreadCommentsUserMentionPerDocumentV30( ListUserMentionInUnreadDocumentCommentsJson listUserMentionInUnreadDocumentCommentsJson )
		{
            var resourcePath = "/documents/comment/usermention/unread/list";

            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>( RequestMethod.POST, resourcePath, listUserMentionInUnreadDocumentCommentsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// Async twin with the same path, body and result type as the blocking unread mention call.
		/// </summary>
		public Task<ItemListJson<DocumentCommentJson>> ListUnreadCommentsUserMentionPerDocumentV30Async( ListUserMentionInUnreadDocumentCommentsJson listUserMentionInUnreadDocumentCommentsJson )
		{
            var resourcePath = "/documents/comment/usermention/unread/list";

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>( RequestMethod.POST, resourcePath, listUserMentionInUnreadDocumentCommentsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List of user's revoked and deleted documents
		/// </summary>
		[Obsolete]
		public ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson ListUsersRevokedAndDeletedDocumentsV30( ListUserDocumentsRevokedAndDeletedDocumentsJson listUserDocumentsRevokedAndDeletedDocumentsJson )
		{
            // Both overloads carry Obsolete and name no replacement, so callers get a build-time
            // warning but the request is still sent.
            var resourcePath = "/documents/listRevokedAndDeleted";

            return m_ApiRunner.SendAPIRequest<ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson>( RequestMethod.POST, resourcePath, listUserDocumentsRevokedAndDeletedDocumentsJson, "application/json", APIVersion.v3_0 );
		}

		/// <summary>
		/// List of user's revoked and deleted documents
		/// </summary>
		[Obsolete]
		public Task<ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson> ListUsersRevokedAndDeletedDocumentsV30Async( ListUserDocumentsRevokedAndDeletedDocumentsJson listUserDocumentsRevokedAndDeletedDocumentsJson )
		{
            var resourcePath = "/documents/listRevokedAndDeleted";

            return m_ApiRunner.SendAPIRequestAsync<ListRevokedAndDeletedDocumentsForUserDocumentsResultsJson>( RequestMethod.POST, resourcePath, listUserDocumentsRevokedAndDeletedDocumentsJson, "application/json", APIVersion.v3_0 );
		}

        /// <summary>
        /// List the documents in your account
        /// </summary>
        public PagingItemListJson<DocumentJson> ListV30( ApiDocumentFilter filter = ApiDocumentFilter.ALL, ApiDocumentOrderSDS order = ApiDocumentOrderSDS.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20 )
        {
            // Unlike every other call here, ListV30 sends no body; it passes its options as query
            // parameters on the bare "/documents" path.
            var resourcePath = "/documents";
            // A new dictionary is made on each call, so concurrent calls share no parameter state;
            // each of the five distinct keys is set once.
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            // Values are stored as object, so the enums and the bool are boxed; how they become
            // query text is up to m_ApiRunner.
            queryParams["filter"] = filter;
            queryParams["order"] = order;
            queryParams["orderAscending"] = orderAscending;
            // The paging values are passed on without range checks, so a negative pageNumber or a
            // pageSize of zero reaches the server unchanged. With the defaults, the call sends
            // pageNumber 0 and pageSize 20.
            queryParams["pageNumber"] = pageNumber;
            queryParams["pageSize"] = pageSize;

            // The sixth argument is null and queryParams goes in the last position; only ListV30
            // and ListV30Async use these trailing arguments.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>( RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams );
        }

        /// <summary>
        /// List the documents in your account
        /// </summary>
        public Task<PagingItemListJson<DocumentJson>> ListV30Async( ApiDocumentFilter filter = ApiDocumentFilter.ALL, ApiDocumentOrderSDS order = ApiDocumentOrderSDS.LAST_UPDATED, bool orderAscending = true, int pageNumber = 0, int pageSize = 20 )
        {
            // The async twin builds the same five parameters with the same defaults; a change to
            // either parameter list must be mirrored in the other.
            var resourcePath = "/documents";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["filter"] = filter;
            queryParams["order"] = order;
            queryParams["orderAscending"] = orderAscending;
            queryParams["pageNumber"] = pageNumber;
            queryParams["pageSize"] = pageSize;

            // Returns the runner's own Task; this method does not touch the dictionary again after
            // handing it over.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>( RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams );
        }

        /// <summary>
        /// Marks specified documents' comments as read
        /// </summary>
        public BulkOperationResultJson MarkCommentsAsReadV30( MarkDocumentCommentsJson markDocumentCommentsJson )
        {
            // Posts MarkDocumentCommentsJson and returns BulkOperationResultJson, the same result
            // type that the document mark and hide calls return.
            var resourcePath = "/documents/comment/mark/read";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>( RequestMethod.POST, resourcePath, markDocumentCommentsJson, "application/json", APIVersion.v3_0 );
        }

        /// <summary>
        /// Marks specified documents' comments as read
        /// </summary>
        public Task<BulkOperationResultJson> MarkCommentsAsReadV30Async( MarkDocumentCommentsJson markDocumentCommentsJson )
        {
            // Async twin of MarkCommentsAsReadV30, with the same path and body.
            var resourcePath = "/documents/comment/mark/read";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>( RequestMethod.POST, resourcePath, markDocumentCommentsJson, "application/json", APIVersion.v3_0 );
        }

        /// <summary>
        /// Mark doucments (mark as read or favorite). Requires admin permission
        /// </summary>
        public BulkOperationResultJson MarkV30( MarkDocumentsSelectionSdsJson markDocumentsSelectionSdsJson )
        {
            // A single path serves every kind of mark, so the kind to apply has to be carried
            // inside MarkDocumentsSelectionSdsJson, not chosen by separate methods.
            var resourcePath = "/documents/mark";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>( RequestMethod.POST, resourcePath, markDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0 );
        }

        /// <summary>
        /// Mark doucments (mark as read or favorite). Requires admin permission
        /// </summary>
        public Task<BulkOperationResultJson> MarkV30Async( MarkDocumentsSelectionSdsJson markDocumentsSelectionSdsJson )
        {
            // Async twin of MarkV30; it posts to the same path, so the same request object yields
            // the same operation.
            var resourcePath = "/documents/mark";

            // As with every async call here, the Task comes straight from SendAPIRequestAsync and
            // the result type matches the blocking overload.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>( RequestMethod.POST, resourcePath, markDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0 );
        }
    }
}
