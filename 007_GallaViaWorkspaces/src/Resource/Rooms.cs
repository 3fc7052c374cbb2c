/*
 * Exposes room-related operations of the workspaces web API as methods of Rooms. Each operation
 * comes as a blocking method and a Task-returning twin that post to the same endpoint. Every
 * method starts from a literal path template and fills any {roomId} or {groupName} placeholder
 * from its string arguments. It then hands ApiRunner the path, the caller's JSON body object, the
 * "application/json" content type, APIVersion.v3_0 and the POST method. The generic type argument
 * tells ApiRunner what to deserialize the reply into, from a raw string to bulk-result,
 * transaction and folder objects. The ApiRunner built in the constructor is the only state; the
 * methods here keep none of their own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
	public partial class Rooms
	{

		/// <summary>
		/// The single channel through which every request in this class is sent. It is assigned in
		/// the constructor shown here, and each endpoint method only reads it.
		/// </summary>
		private ApiRunner m_ApiRunner;

        /// <summary>
        /// Both arguments go straight into the ApiRunner, so the connection and session callbacks
        /// passed here decide where every request of this instance goes and how its session is
        /// handled.
        /// </summary>
        public Rooms(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

		/// <summary>
		/// The path has no placeholders, so which documents get the entity is decided entirely by
		/// the AddDocumentEntityJson body. The reply is read as a BulkOperationResultJson.
		/// </summary>
		public BulkOperationResultJson AddEntityToDocumentV30(AddDocumentEntityJson addDocumentEntityJson)
		{
			// The asterisk escape runs on the template text only. Since this template has no
			// placeholders, the path is final after this line.
			string path = @"/rooms/documents/entity/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, addDocumentEntityJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Same request as AddEntityToDocumentV30. The Task from ApiRunner is returned without
		/// awaiting, so its completion, result and any fault all come from ApiRunner.
		/// </summary>
		public Task<BulkOperationResultJson> AddEntityToDocumentV30Async(AddDocumentEntityJson addDocumentEntityJson)
		{
			string path = @"/rooms/documents/entity/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, addDocumentEntityJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Folder counterpart of AddEntityToDocumentV30: a fixed-path POST with an
		/// AddFolderEntityJson body and a BulkOperationResultJson reply.
		/// </summary>
		public BulkOperationResultJson AddEntityToFolderV30(AddFolderEntityJson addFolderEntityJson)
		{
			string path = @"/rooms/folders/entity/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, addFolderEntityJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Task-returning twin of AddEntityToFolderV30. It returns ApiRunner's Task directly, so
		/// callers await ApiRunner's own work.
		/// </summary>
		public Task<BulkOperationResultJson> AddEntityToFolderV30Async(AddFolderEntityJson addFolderEntityJson)
		{
			string path = @"/rooms/folders/entity/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, addFolderEntityJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// The room is chosen by the path rather than the body, and the reply is handed back as an
		/// unparsed string rather than a typed object.
		/// </summary>
		public string AddEntityV30(string roomId, AddEntityVdrJson addEntityVdrJson)
		{
			// The escape runs before the placeholder is filled, so an asterisk inside roomId is
			// not turned into %2A.
			string path = @"/rooms/{roomId}/entities/add".Replace("*", "%2A");
			// roomId is spliced in as given, with no URL encoding; roomId "r1" gives
			// "/rooms/r1/entities/add". A null roomId makes string.Replace remove the placeholder,
			// giving "/rooms//entities/add".
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, addEntityVdrJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Builds the same room-scoped path as AddEntityV30 and returns ApiRunner's Task of the raw
		/// reply string.
		/// </summary>
		public Task<string> AddEntityV30Async(string roomId, AddEntityVdrJson addEntityVdrJson)
		{
			string path = @"/rooms/{roomId}/entities/add".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, addEntityVdrJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Posts folder permission requests to a fixed path. Which folders and permissions are
		/// involved is carried entirely in the AddFolderPermissionRequestJson body.
		/// </summary>
		public BulkOperationResultJson AddFolderPermissionRequestV30(AddFolderPermissionRequestJson addFolderPermissionRequestJson)
		{
			string path = @"/rooms/folders/permissions/requests/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, addFolderPermissionRequestJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<BulkOperationResultJson> AddFolderPermissionRequestV30Async(AddFolderPermissionRequestJson addFolderPermissionRequestJson)
		{
			string path = @"/rooms/folders/permissions/requests/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, addFolderPermissionRequestJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// This overload identifies the group only through its body object, so the path has no room
		/// or group placeholder. The three-argument overload below puts both room and group in the
		/// path instead.
		/// </summary>
		public string AddMembersToGroupV30(AddMembersToGroupWithGroupJson addMembersToGroupWithGroupJson)
		{
			string path = @"/rooms/group/members/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, addMembersToGroupWithGroupJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<string> AddMembersToGroupV30Async(AddMembersToGroupWithGroupJson addMembersToGroupWithGroupJson)
		{
			string path = @"/rooms/group/members/add".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, addMembersToGroupWithGroupJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Both the room and the group come from the path, and the AddMembersToGroupJson body is
		/// sent unchanged.
		/// </summary>
		public string AddMembersToGroupV30(string groupName, string roomId, AddMembersToGroupJson addMembersToGroupJson)
		{
			string path = @"/rooms/{roomId}/groups/{groupName}/members/add".Replace("*", "%2A");
			// groupName is substituted before roomId. If a group name contained the text
			// "{roomId}", the next line would also replace it with the room id. groupName "g" and
			// roomId "r" yield "/rooms/r/groups/g/members/add".
			path = path.Replace("{groupName}", groupName);
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, addMembersToGroupJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Same two-step substitution as the blocking overload, in the same order, so both produce
		/// identical paths for identical arguments.
		/// </summary>
		public Task<string> AddMembersToGroupV30Async(string groupName, string roomId, AddMembersToGroupJson addMembersToGroupJson)
		{
			string path = @"/rooms/{roomId}/groups/{groupName}/members/add".Replace("*", "%2A");
			path = path.Replace("{groupName}", groupName);
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, addMembersToGroupJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Adds members to the room named in the path. The reply string is passed back without
		/// parsing.
		/// </summary>
		public string AddMembersV30(string roomId, AddRoomMembersJson addRoomMembersJson)
		{
			string path = @"/rooms/{roomId}/members/add".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, addRoomMembersJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<string> AddMembersV30Async(string roomId, AddRoomMembersJson addRoomMembersJson)
		{
			string path = @"/rooms/{roomId}/members/add".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, addRoomMembersJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// The path is scoped to one room's documents, while the VdrAddPermissionsJson body
		/// describes the permissions to add. The result comes back as a BulkOperationResultJson.
		/// </summary>
		public BulkOperationResultJson AddPermissionsV30(string roomId, VdrAddPermissionsJson vdrAddPermissionsJson)
		{
			string path = @"/rooms/{roomId}/documents/permissions/add".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, vdrAddPermissionsJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<BulkOperationResultJson> AddPermissionsV30Async(string roomId, VdrAddPermissionsJson vdrAddPermissionsJson)
		{
			string path = @"/rooms/{roomId}/documents/permissions/add".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, vdrAddPermissionsJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Posts tag values for documents of the room in the path. The AddDocumentsTagValuesJson
		/// body carries the tags and their targets, and the reply is a BulkOperationResultJson.
		/// </summary>
		public BulkOperationResultJson AddTagsV30(string roomId, AddDocumentsTagValuesJson addDocumentsTagValuesJson)
		{
			string path = @"/rooms/{roomId}/documents/tag".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, addDocumentsTagValuesJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Task-returning twin of AddTagsV30 that builds the same room-scoped path before
		/// delegating.
		/// </summary>
		public Task<BulkOperationResultJson> AddTagsV30Async(string roomId, AddDocumentsTagValuesJson addDocumentsTagValuesJson)
		{
			string path = @"/rooms/{roomId}/documents/tag".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, addDocumentsTagValuesJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Marked Obsolete. The path takes the group and room, and the EmailJson object is what
		/// gets sent as the body.
		/// </summary>
		[Obsolete]
		public string AddUserToGroupV30(string domain, string groupName, string name, string roomId, EmailJson emailJson)
		{
			// Same placeholder order as AddMembersToGroupV30: groupName first, then roomId, so
			// group-name text is in place before the room id is inserted.
			string path = @"/rooms/{roomId}/groups/{groupName}/users/add".Replace("*", "%2A");
			path = path.Replace("{groupName}", groupName);
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, emailJson, "application/json", APIVersion.v3_0);
			return result;
		}

		[Obsolete]
		public Task<string> AddUserToGroupV30Async(string domain, string groupName, string name, string roomId, EmailJson emailJson)
		{
			string path = @"/rooms/{roomId}/groups/{groupName}/users/add".Replace("*", "%2A");
			path = path.Replace("{groupName}", groupName);
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, emailJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// The path has no room placeholder, so every entity whose permissions change must be
		/// described in the ChangeEntitiesVdrJson body. The reply is a BulkOperationResultJson.
		/// </summary>
		public BulkOperationResultJson ChangeDefaultPermissionsBulkV30(ChangeEntitiesVdrJson changeEntitiesVdrJson)
		{
			string path = @"/rooms/entities/permissions/change/bulk".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, changeEntitiesVdrJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<BulkOperationResultJson> ChangeDefaultPermissionsBulkV30Async(ChangeEntitiesVdrJson changeEntitiesVdrJson)
		{
			string path = @"/rooms/entities/permissions/change/bulk".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, changeEntitiesVdrJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Single-room form of the bulk call above. The room goes in the path, a
		/// ChangeEntityVdrJson body is sent, and the reply is a plain string.
		/// </summary>
		public string ChangeDefaultPermissionsV30(string roomId, ChangeEntityVdrJson changeEntityVdrJson)
		{
			string path = @"/rooms/{roomId}/entities/permissions/change".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, changeEntityVdrJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<string> ChangeDefaultPermissionsV30Async(string roomId, ChangeEntityVdrJson changeEntityVdrJson)
		{
			string path = @"/rooms/{roomId}/entities/permissions/change".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, changeEntityVdrJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Despite "Async" in its name, this call blocks until ApiRunner returns. The word matches
		/// the "/async" endpoint, whose reply is an ExternalDocumentsTransactionResultJson rather
		/// than the DocumentJson from "/rooms/copy/exchange".
		/// </summary>
		public ExternalDocumentsTransactionResultJson CopyDocumentsFromRoomsToExchangeAsyncV30(CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			string path = @"/rooms/copy/exchange/async".Replace("*", "%2A");

			// The body names the documents to copy, as with the synchronous "/rooms/copy/exchange".
			var result = m_ApiRunner.SendAPIRequest<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Task-returning form of the "/async" endpoint, hence the doubled suffix. It posts the
		/// same CopyDocumentFromRoomJson body as the blocking form.
		/// </summary>
		public Task<ExternalDocumentsTransactionResultJson> CopyDocumentsFromRoomsToExchangeAsyncV30Async(CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			string path = @"/rooms/copy/exchange/async".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Posts the same CopyDocumentFromRoomJson body as the "/async" variant. The reply is
		/// deserialized as a single DocumentJson.
		/// </summary>
		public DocumentJson CopyDocumentsFromRoomsToExchangeV30(CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			string path = @"/rooms/copy/exchange".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<DocumentJson>(RequestMethod.POST, path, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<DocumentJson> CopyDocumentsFromRoomsToExchangeV30Async(CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			string path = @"/rooms/copy/exchange".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<DocumentJson>(RequestMethod.POST, path, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// The room is named in the path; everything else about the copy travels in the
		/// CopyMembershipJson body. The reply is a BulkOperationResultJson.
		/// </summary>
		public BulkOperationResultJson CopyMembershipV30(string roomId, CopyMembershipJson copyMembershipJson)
		{
			string path = @"/rooms/{roomId}/copyMembership".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, copyMembershipJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<BulkOperationResultJson> CopyMembershipV30Async(string roomId, CopyMembershipJson copyMembershipJson)
		{
			string path = @"/rooms/{roomId}/copyMembership".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, copyMembershipJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Posts to the "/async" creation endpoint and returns a transaction result. The Obsolete
		/// pair below takes the same body type but returns an ItemListJson&lt;BaseJson&gt;.
		/// </summary>
		public ExternalDocumentsTransactionResultJson CreateExternalDocumnetsAsyncV30(ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			string path = @"/rooms/external/documents/create/async".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, externalDocumentsCreateJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<ExternalDocumentsTransactionResultJson> CreateExternalDocumnetsAsyncV30Async(ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			string path = @"/rooms/external/documents/create/async".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, externalDocumentsCreateJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Marked Obsolete. It has the same body as the "/async" form, but its reply is
		/// deserialized as a list of BaseJson items.
		/// </summary>
		[Obsolete]
		public ItemListJson<BaseJson> CreateExternalDocumnetsV30(ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			string path = @"/rooms/external/documents/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<ItemListJson<BaseJson>>(RequestMethod.POST, path, externalDocumentsCreateJson, "application/json", APIVersion.v3_0);
			return result;
		}

		[Obsolete]
		public Task<ItemListJson<BaseJson>> CreateExternalDocumnetsV30Async(ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			string path = @"/rooms/external/documents/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<ItemListJson<BaseJson>>(RequestMethod.POST, path, externalDocumentsCreateJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Same CreateWorkspaceExternalFoldersJson body as CreateExternalFoldersTreeV30. This
		/// endpoint ends in "/async" and its reply is an ExternalFoldersTransactionResultJson
		/// instead of a folder list.
		/// </summary>
		public ExternalFoldersTransactionResultJson CreateExternalFoldersTreeAsyncV30(CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			string path = @"/rooms/folders/external/create/async".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<ExternalFoldersTransactionResultJson>(RequestMethod.POST, path, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<ExternalFoldersTransactionResultJson> CreateExternalFoldersTreeAsyncV30Async(CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			string path = @"/rooms/folders/external/create/async".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<ExternalFoldersTransactionResultJson>(RequestMethod.POST, path, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// The blocking endpoint's reply is read as an ItemListJson&lt;FolderJson&gt;, a list of
		/// folder objects.
		/// </summary>
		public ItemListJson<FolderJson> CreateExternalFoldersTreeV30(CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			string path = @"/rooms/folders/external/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<ItemListJson<FolderJson>>(RequestMethod.POST, path, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<ItemListJson<FolderJson>> CreateExternalFoldersTreeV30Async(CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			string path = @"/rooms/folders/external/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<ItemListJson<FolderJson>>(RequestMethod.POST, path, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Bulk folder creation returns a TransactionStatusJson rather than the created folders
		/// themselves.
		/// </summary>
		public TransactionStatusJson CreateFoldersBulkV30(CreateFolderAsyncJson createFolderAsyncJson)
		{
			string path = @"/rooms/folders/create/bulk".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<TransactionStatusJson>(RequestMethod.POST, path, createFolderAsyncJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<TransactionStatusJson> CreateFoldersBulkV30Async(CreateFolderAsyncJson createFolderAsyncJson)
		{
			string path = @"/rooms/folders/create/bulk".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<TransactionStatusJson>(RequestMethod.POST, path, createFolderAsyncJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Posts the same CreateFolderJson body as CreateFoldersInFolderV30, but to
		/// "/rooms/folders/create/check". The reply is a FolderSuggestedNameJson instead of a
		/// FolderJson.
		/// </summary>
		public FolderSuggestedNameJson CreateFoldersInFolderIfNewV30(CreateFolderJson createFolderJson)
		{
			string path = @"/rooms/folders/create/check".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<FolderSuggestedNameJson>(RequestMethod.POST, path, createFolderJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<FolderSuggestedNameJson> CreateFoldersInFolderIfNewV30Async(CreateFolderJson createFolderJson)
		{
			string path = @"/rooms/folders/create/check".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<FolderSuggestedNameJson>(RequestMethod.POST, path, createFolderJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Plain folder creation with a CreateFolderJson body; the reply is read as a single
		/// FolderJson.
		/// </summary>
		public FolderJson CreateFoldersInFolderV30(CreateFolderJson createFolderJson)
		{
			string path = @"/rooms/folders/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<FolderJson>(RequestMethod.POST, path, createFolderJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<FolderJson> CreateFoldersInFolderV30Async(CreateFolderJson createFolderJson)
		{
			string path = @"/rooms/folders/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<FolderJson>(RequestMethod.POST, path, createFolderJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// The tree "/async" endpoint returns the same ExternalFoldersTransactionResultJson type as
		/// the external-folders "/async" endpoint.
		/// </summary>
		public ExternalFoldersTransactionResultJson CreateFoldersTreeAsyncV30(CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			string path = @"/rooms/folders/tree/create/async".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<ExternalFoldersTransactionResultJson>(RequestMethod.POST, path, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<ExternalFoldersTransactionResultJson> CreateFoldersTreeAsyncV30Async(CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			string path = @"/rooms/folders/tree/create/async".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<ExternalFoldersTransactionResultJson>(RequestMethod.POST, path, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// The blocking tree endpoint takes the same CreateWorkspaceFolderTreeJson body but returns
		/// a BulkOperationResultJson.
		/// </summary>
		public BulkOperationResultJson CreateFoldersTreeV30(CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			string path = @"/rooms/folders/tree/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<BulkOperationResultJson> CreateFoldersTreeV30Async(CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			string path = @"/rooms/folders/tree/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Marked Obsolete. It is room-scoped through the path, sends a PathAndExternalIdJson body
		/// and returns the reply as a raw string.
		/// </summary>
		[Obsolete]
		public string CreateFoldersV30(string roomId, PathAndExternalIdJson pathAndExternalIdJson)
		{
			string path = @"/rooms/{roomId}/folders/create".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, pathAndExternalIdJson, "application/json", APIVersion.v3_0);
			return result;
		}

		[Obsolete]
		public Task<string> CreateFoldersV30Async(string roomId, PathAndExternalIdJson pathAndExternalIdJson)
		{
			string path = @"/rooms/{roomId}/folders/create".Replace("*", "%2A");
			path = path.Replace("{roomId}", roomId);

			var result = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, pathAndExternalIdJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Creates several rooms in one POST. The CreateMultipleRoomsJson body describes them, and
		/// the reply is a CreateMultipleRoomsResponseJson.
		/// </summary>
		public CreateMultipleRoomsResponseJson CreateMultipleRoomsV30(CreateMultipleRoomsJson createMultipleRoomsJson)
		{
			string path = @"/rooms/multiple/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<CreateMultipleRoomsResponseJson>(RequestMethod.POST, path, createMultipleRoomsJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<CreateMultipleRoomsResponseJson> CreateMultipleRoomsV30Async(CreateMultipleRoomsJson createMultipleRoomsJson)
		{
			string path = @"/rooms/multiple/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<CreateMultipleRoomsResponseJson>(RequestMethod.POST, path, createMultipleRoomsJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Posts a CreateNewDocumentJson body to a fixed path and reads the reply as a
		/// SubmitIfNewJson.
		/// </summary>
		public SubmitIfNewJson CreateNewDocumentV30(CreateNewDocumentJson createNewDocumentJson)
		{
			string path = @"/rooms/document/new/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<SubmitIfNewJson>(RequestMethod.POST, path, createNewDocumentJson, "application/json", APIVersion.v3_0);
			return result;
		}

		public Task<SubmitIfNewJson> CreateNewDocumentV30Async(CreateNewDocumentJson createNewDocumentJson)
		{
			string path = @"/rooms/document/new/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequestAsync<SubmitIfNewJson>(RequestMethod.POST, path, createNewDocumentJson, "application/json", APIVersion.v3_0);
			return result;
		}

		/// <summary>
		/// Creates one room from a CreateRoomJson body. The path is fixed with no placeholders, and
		/// the reply is a RoomJson.
		/// </summary>
		public RoomJson CreateRoomV30(CreateRoomJson createRoomJson)
		{
			string path = @"/rooms/create".Replace("*", "%2A");

			var result = m_ApiRunner.SendAPIRequest<RoomJson>(RequestMethod.POST, path, createRoomJson, "application/json", APIVersion.v3_0);
			return result;
		}
	}
}
