/*
 * Wraps a set of version 3.0 POST endpoints under /rooms as typed methods, each of which hands one
 * request to a single ApiRunner built in the constructor. Most endpoints appear as a pair: a
 * blocking method and a Task-returning method ending in Async. Both members of a pair send the
 * same path, body object, content type and version, so a change to one must be made to the other.
 * Paths without placeholders are constants, while paths with {roomId} or {groupName} are filled in
 * by plain string replacement before the call. The runner field is the only state the methods
 * share.
 */
using GallaVia.Workspaces.Core;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
	public partial class Workspaces
	{

		/// <summary>
		/// Single runner shared by every method here. It is assigned only in the constructor, so
		/// every request goes through the connection and session callbacks given there.
		/// </summary>
		private ApiRunner m_ApiRunner;

		/// <summary>
		/// Builds the runner at once from the connection and session callbacks. Nothing is checked
		/// for null at this level, so whatever ApiRunner does with a null argument decides when a
		/// bad argument is noticed.
		/// </summary>
		public Workspaces(IConnection connection,  ISessionCallbacks sessionCallbacks)
		{
			m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
		}
		
		/// <summary>
		/// Sends the body object unchanged to a fixed path. The type argument
		/// BulkOperationResultJson is the type the runner is asked to produce from the response.
		/// Every call in this file passes the same two trailing nulls.
		/// </summary>
		public Json.BulkOperationResultJson AddEntityToDocumentV30(Json.AddDocumentEntityJson addDocumentEntityJson)
		{
			const string url = "/rooms/documents/entity/add";	
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, addDocumentEntityJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		/// <summary>
		/// Task-returning twin of AddEntityToDocumentV30, with the same path, body, content type
		/// and version; keep the two identical when either changes.
		/// </summary>
		public Task<Json.BulkOperationResultJson> AddEntityToDocumentV30Async(Json.AddDocumentEntityJson addDocumentEntityJson)
		{
			const string url = "/rooms/documents/entity/add";	
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, addDocumentEntityJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Folder counterpart of the document call above: only the path segment (folders rather
		/// than documents) and the body type differ, and a BulkOperationResultJson is again
		/// requested.
		/// </summary>
		public Json.BulkOperationResultJson AddEntityToFolderV30(Json.AddFolderEntityJson addFolderEntityJson)
		{
			const string url = "/rooms/folders/entity/add";	
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, addFolderEntityJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.BulkOperationResultJson> AddEntityToFolderV30Async(Json.AddFolderEntityJson addFolderEntityJson)
		{
			const string url = "/rooms/folders/entity/add";	
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, addFolderEntityJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// The path is a mutable string rather than a constant because {roomId} is filled in before
		/// sending. Replace inserts roomId exactly as given, with no encoding by this code: roomId
		/// "r1" gives "/rooms/r1/entities/add". The reply is requested as a plain string rather
		/// than a JSON type.
		/// </summary>
		public string AddEntityV30(string roomId, Json.AddEntityVdrJson addEntityVdrJson)
		{
			string url = "/rooms/{roomId}/entities/add";	
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST,url, addEntityVdrJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		/// <summary>
		/// Replace runs before SendAPIRequestAsync is called, so the path is fixed when the method
		/// is invoked, not when the Task completes.
		/// </summary>
		public Task<string> AddEntityV30Async(string roomId, Json.AddEntityVdrJson addEntityVdrJson)
		{
			string url = "/rooms/{roomId}/entities/add";	
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, addEntityVdrJson, "application/json", APIVersion.v3_0, null, null);
		}
	

		/// <summary>
		/// Posts a folder permission request body to a fixed path and requests a bulk result, like
		/// the other entity and permission calls that are not scoped to a room.
		/// </summary>
		public Json.BulkOperationResultJson AddFolderPermissionRequestV30(Json.AddFolderPermissionRequestJson addFolderPermissionRequestJson)
		{
			const string url = "/rooms/folders/permissions/requests/add";	
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, addFolderPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.BulkOperationResultJson> AddFolderPermissionRequestV30Async(Json.AddFolderPermissionRequestJson addFolderPermissionRequestJson)
		{
			const string url = "/rooms/folders/permissions/requests/add";	
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, addFolderPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// This overload sends a fixed path with no room or group segment, so nothing from the
		/// caller enters the URL and everything travels in the body object. This differs from the
		/// three-argument overload below.
		/// </summary>
		public string AddMembersToGroupV30(Json.AddMembersToGroupWithGroupJson addMembersToGroupWithGroupJson)
		{
			const string url = "/rooms/group/members/add";	
			
			return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST,url, addMembersToGroupWithGroupJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<string> AddMembersToGroupV30Async(Json.AddMembersToGroupWithGroupJson addMembersToGroupWithGroupJson)
		{
			const string url = "/rooms/group/members/add";	
			return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, addMembersToGroupWithGroupJson, "application/json", APIVersion.v3_0, null, null);
		}
	

		
		/// <summary>
		/// Fills two placeholders in turn, and the order matters. groupName is substituted first,
		/// so any literal {roomId} text inside the group name would also be rewritten by the second
		/// Replace. Example: groupName "Legal" and roomId "42" give
		/// "/rooms/42/groups/Legal/members/add".
		/// </summary>
		public string AddMembersToGroupV30(string groupName, string roomId, Json.AddMembersToGroupJson addMembersToGroupJson)
		{
			string url = "/rooms/{roomId}/groups/{groupName}/members/add";	
			url = url.Replace("{groupName}", groupName);
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST,url, addMembersToGroupJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		/// <summary>
		/// Performs the same two replacements in the same order as the blocking overload, so both
		/// forms build the same URL for the same arguments.
		/// </summary>
		public Task<string> AddMembersToGroupV30Async(string groupName, string roomId, Json.AddMembersToGroupJson addMembersToGroupJson)
		{
			string url = "/rooms/{roomId}/groups/{groupName}/members/add";	
			url = url.Replace("{groupName}", groupName);
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, addMembersToGroupJson, "application/json", APIVersion.v3_0, null, null);
		}
	

		
		/// <summary>
		/// Adds members to one room. roomId is the only route value, and the reply is requested as
		/// a string rather than a bulk result.
		/// </summary>
		public string AddMembersV30(string roomId, Json.AddRoomMembersJson addRoomMembersJson)
		{
			string url = "/rooms/{roomId}/members/add";	
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST,url, addRoomMembersJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<string> AddMembersV30Async(string roomId, Json.AddRoomMembersJson addRoomMembersJson)
		{
			string url = "/rooms/{roomId}/members/add";	
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, addRoomMembersJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Document permission changes scoped by roomId in the path. This differs from the folder
		/// permission request above, whose path carries no room.
		/// </summary>
		public Json.BulkOperationResultJson AddPermissionsV30(string roomId, Json.VdrAddPermissionsJson vdrAddPermissionsJson)
		{
			string url = "/rooms/{roomId}/documents/permissions/add";	
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, vdrAddPermissionsJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.BulkOperationResultJson> AddPermissionsV30Async(string roomId, Json.VdrAddPermissionsJson vdrAddPermissionsJson)
		{
			string url = "/rooms/{roomId}/documents/permissions/add";	
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, vdrAddPermissionsJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Tag values are posted to the room's documents/tag path, and the same bulk result type as
		/// the permission call is requested.
		/// </summary>
		public Json.BulkOperationResultJson AddTagsV30(string roomId, Json.AddDocumentsTagValuesJson addDocumentsTagValuesJson)
		{
			string url = "/rooms/{roomId}/documents/tag";	
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, addDocumentsTagValuesJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.BulkOperationResultJson> AddTagsV30Async(string roomId, Json.AddDocumentsTagValuesJson addDocumentsTagValuesJson)
		{
			string url = "/rooms/{roomId}/documents/tag";	
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, addDocumentsTagValuesJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// The Obsolete attribute makes the compiler warn at each call site. Only groupName and
		/// roomId enter the path, replaced in that order, and the email object is sent as the body.
		/// </summary>
		[System.Obsolete]
		
		public string AddUserToGroupV30(string domain, string groupName, string name, string roomId, Json.EmailJson emailJson)
		{
			string url = "/rooms/{roomId}/groups/{groupName}/users/add";	
			url = url.Replace("{groupName}", groupName);
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST,url, emailJson, "application/json", APIVersion.v3_0, null, null);

		}
			

		/// <summary>
		/// Obsolete like its blocking twin, and builds the path with the same two replacements in
		/// the same order.
		/// </summary>
		[System.Obsolete]
		
		public Task<string> AddUserToGroupV30Async(string domain, string groupName, string name, string roomId, Json.EmailJson emailJson)
		{
			string url = "/rooms/{roomId}/groups/{groupName}/users/add";	
			url = url.Replace("{groupName}", groupName);
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, emailJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Bulk form of the default-permissions change. No room appears in the path and a bulk
		/// result is requested, whereas the single form below is scoped by roomId and returns a
		/// string.
		/// </summary>
		public Json.BulkOperationResultJson ChangeDefaultPermissionsBulkV30(Json.ChangeEntitiesVdrJson changeEntitiesVdrJson)
		{
			const string url = "/rooms/entities/permissions/change/bulk";	
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, changeEntitiesVdrJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.BulkOperationResultJson> ChangeDefaultPermissionsBulkV30Async(Json.ChangeEntitiesVdrJson changeEntitiesVdrJson)
		{
			const string url = "/rooms/entities/permissions/change/bulk";	
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, changeEntitiesVdrJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Single-room default-permissions change; the bulk form above is the room-independent
		/// variant.
		/// </summary>
		public string ChangeDefaultPermissionsV30(string roomId, Json.ChangeEntityVdrJson changeEntityVdrJson)
		{
			string url = "/rooms/{roomId}/entities/permissions/change";	
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST,url, changeEntityVdrJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<string> ChangeDefaultPermissionsV30Async(string roomId, Json.ChangeEntityVdrJson changeEntityVdrJson)
		{
			string url = "/rooms/{roomId}/entities/permissions/change";	
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, changeEntityVdrJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// The word Async before V30 refers to the server path ending in /async, not to the .NET
		/// call: this method still blocks. It requests a transaction result rather than the
		/// DocumentJson that the plain copy call reads.
		/// </summary>
		public Json.ExternalDocumentsTransactionResultJson CopyDocumentsFromRoomsToExchangeAsyncV30(Json.CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			// The body names the documents to copy, as with the synchronous "/rooms/copy/exchange".
			const string url = "/rooms/copy/exchange/async";	
			
			return m_ApiRunner.SendAPIRequest<Json.ExternalDocumentsTransactionResultJson>(RequestMethod.POST,url, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		/// <summary>
		/// Task-returning form of the /async endpoint, hence the doubled Async in the name. The
		/// reply is still read as a transaction result.
		/// </summary>
		public Task<Json.ExternalDocumentsTransactionResultJson> CopyDocumentsFromRoomsToExchangeAsyncV30Async(Json.CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			const string url = "/rooms/copy/exchange/async";	
			return m_ApiRunner.SendAPIRequestAsync<Json.ExternalDocumentsTransactionResultJson>(RequestMethod.POST, url, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Plain copy endpoint with the same body type as the /async variant, but the reply is read
		/// as a DocumentJson instead of a transaction result, so the two calls return different
		/// shapes.
		/// </summary>
		public Json.DocumentJson CopyDocumentsFromRoomsToExchangeV30(Json.CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			const string url = "/rooms/copy/exchange";	
			
			return m_ApiRunner.SendAPIRequest<Json.DocumentJson>(RequestMethod.POST,url, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.DocumentJson> CopyDocumentsFromRoomsToExchangeV30Async(Json.CopyDocumentFromRoomJson copyDocumentFromRoomJson)
		{
			const string url = "/rooms/copy/exchange";	
			return m_ApiRunner.SendAPIRequestAsync<Json.DocumentJson>(RequestMethod.POST, url, copyDocumentFromRoomJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// roomId is the only route value. The rest of the request comes from the body object, and
		/// a bulk result is requested.
		/// </summary>
		public Json.BulkOperationResultJson CopyMembershipV30(string roomId, Json.CopyMembershipJson copyMembershipJson)
		{
			string url = "/rooms/{roomId}/copyMembership";	
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, copyMembershipJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.BulkOperationResultJson> CopyMembershipV30Async(string roomId, Json.CopyMembershipJson copyMembershipJson)
		{
			string url = "/rooms/{roomId}/copyMembership";	
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, copyMembershipJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Blocking call to the /async create path that requests a transaction result. The obsolete
		/// non-/async call below sends the same body type but reads an item list of BaseJson.
		/// </summary>
		public Json.ExternalDocumentsTransactionResultJson CreateExternalDocumnetsAsyncV30(Json.ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			const string url = "/rooms/external/documents/create/async";	
			
			return m_ApiRunner.SendAPIRequest<Json.ExternalDocumentsTransactionResultJson>(RequestMethod.POST,url, externalDocumentsCreateJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.ExternalDocumentsTransactionResultJson> CreateExternalDocumnetsAsyncV30Async(Json.ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			const string url = "/rooms/external/documents/create/async";	
			return m_ApiRunner.SendAPIRequestAsync<Json.ExternalDocumentsTransactionResultJson>(RequestMethod.POST, url, externalDocumentsCreateJson, "application/json", APIVersion.v3_0, null, null);
		}
	
		/// <summary>
		/// Obsolete non-/async create. Its reply is read as ItemListJson&lt;BaseJson&gt;, a
		/// different shape from the /async form's transaction result, so moving callers between the
		/// two changes what they receive.
		/// </summary>
		[System.Obsolete]
		public Json.ItemListJson<Json.BaseJson> CreateExternalDocumnetsV30(Json.ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			const string url = "/rooms/external/documents/create";	
			
			return m_ApiRunner.SendAPIRequest<Json.ItemListJson<Json.BaseJson>>(RequestMethod.POST,url, externalDocumentsCreateJson, "application/json", APIVersion.v3_0, null, null);

		}
			
		[System.Obsolete]
		public Task<Json.ItemListJson<Json.BaseJson>> CreateExternalDocumnetsV30Async(Json.ExternalDocumentsCreateJson externalDocumentsCreateJson)
		{
			const string url = "/rooms/external/documents/create";	
			return m_ApiRunner.SendAPIRequestAsync<Json.ItemListJson<Json.BaseJson>>(RequestMethod.POST, url, externalDocumentsCreateJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Same pattern as the copy calls: an /async path, a blocking .NET call and a transaction
		/// result. The non-/async path below returns an ItemListJson&lt;FolderJson&gt; instead.
		/// </summary>
		public Json.ExternalFoldersTransactionResultJson CreateExternalFoldersTreeAsyncV30(Json.CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			const string url = "/rooms/folders/external/create/async";	
			
			return m_ApiRunner.SendAPIRequest<Json.ExternalFoldersTransactionResultJson>(RequestMethod.POST,url, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.ExternalFoldersTransactionResultJson> CreateExternalFoldersTreeAsyncV30Async(Json.CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			const string url = "/rooms/folders/external/create/async";	
			return m_ApiRunner.SendAPIRequestAsync<Json.ExternalFoldersTransactionResultJson>(RequestMethod.POST, url, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Sends the same CreateWorkspaceExternalFoldersJson body as the /async variant; only the
		/// path and the requested result type differ.
		/// </summary>
		public Json.ItemListJson<Json.FolderJson> CreateExternalFoldersTreeV30(Json.CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			const string url = "/rooms/folders/external/create";	
			
			return m_ApiRunner.SendAPIRequest<Json.ItemListJson<Json.FolderJson>>(RequestMethod.POST,url, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.ItemListJson<Json.FolderJson>> CreateExternalFoldersTreeV30Async(Json.CreateWorkspaceExternalFoldersJson createWorkspaceExternalFoldersJson)
		{
			const string url = "/rooms/folders/external/create";	
			return m_ApiRunner.SendAPIRequestAsync<Json.ItemListJson<Json.FolderJson>>(RequestMethod.POST, url, createWorkspaceExternalFoldersJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Bulk folder creation. The reply is requested as a TransactionStatusJson, not the
		/// BulkOperationResultJson used by the other bulk paths in this file.
		/// </summary>
		public Json.TransactionStatusJson CreateFoldersBulkV30(Json.CreateFolderAsyncJson createFolderAsyncJson)
		{
			const string url = "/rooms/folders/create/bulk";	
			
			return m_ApiRunner.SendAPIRequest<Json.TransactionStatusJson>(RequestMethod.POST,url, createFolderAsyncJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.TransactionStatusJson> CreateFoldersBulkV30Async(Json.CreateFolderAsyncJson createFolderAsyncJson)
		{
			const string url = "/rooms/folders/create/bulk";	
			return m_ApiRunner.SendAPIRequestAsync<Json.TransactionStatusJson>(RequestMethod.POST, url, createFolderAsyncJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Posts to create/check with the same CreateFolderJson body as CreateFoldersInFolderV30,
		/// but reads a FolderSuggestedNameJson instead of a FolderJson, so the two calls cannot be
		/// swapped.
		/// </summary>
		public Json.FolderSuggestedNameJson CreateFoldersInFolderIfNewV30(Json.CreateFolderJson createFolderJson)
		{
			const string url = "/rooms/folders/create/check";	
			
			return m_ApiRunner.SendAPIRequest<Json.FolderSuggestedNameJson>(RequestMethod.POST,url, createFolderJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.FolderSuggestedNameJson> CreateFoldersInFolderIfNewV30Async(Json.CreateFolderJson createFolderJson)
		{
			const string url = "/rooms/folders/create/check";	
			return m_ApiRunner.SendAPIRequestAsync<Json.FolderSuggestedNameJson>(RequestMethod.POST, url, createFolderJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Direct create with the same body as the check call above; the reply is read as a
		/// FolderJson.
		/// </summary>
		public Json.FolderJson CreateFoldersInFolderV30(Json.CreateFolderJson createFolderJson)
		{
			const string url = "/rooms/folders/create";	
			
			return m_ApiRunner.SendAPIRequest<Json.FolderJson>(RequestMethod.POST,url, createFolderJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.FolderJson> CreateFoldersInFolderV30Async(Json.CreateFolderJson createFolderJson)
		{
			const string url = "/rooms/folders/create";	
			return m_ApiRunner.SendAPIRequestAsync<Json.FolderJson>(RequestMethod.POST, url, createFolderJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Tree creation over the /async path. It shares ExternalFoldersTransactionResultJson with
		/// the external folder tree call, while the non-/async tree call below requests a bulk
		/// result.
		/// </summary>
		public Json.ExternalFoldersTransactionResultJson CreateFoldersTreeAsyncV30(Json.CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			const string url = "/rooms/folders/tree/create/async";	
			
			return m_ApiRunner.SendAPIRequest<Json.ExternalFoldersTransactionResultJson>(RequestMethod.POST,url, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.ExternalFoldersTransactionResultJson> CreateFoldersTreeAsyncV30Async(Json.CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			const string url = "/rooms/folders/tree/create/async";	
			return m_ApiRunner.SendAPIRequestAsync<Json.ExternalFoldersTransactionResultJson>(RequestMethod.POST, url, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Non-/async tree creation that sends the same body type as the /async form; the reply is
		/// read as a BulkOperationResultJson.
		/// </summary>
		public Json.BulkOperationResultJson CreateFoldersTreeV30(Json.CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			const string url = "/rooms/folders/tree/create";	
			
			return m_ApiRunner.SendAPIRequest<Json.BulkOperationResultJson>(RequestMethod.POST,url, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.BulkOperationResultJson> CreateFoldersTreeV30Async(Json.CreateWorkspaceFolderTreeJson createWorkspaceFolderTreeJson)
		{
			const string url = "/rooms/folders/tree/create";	
			return m_ApiRunner.SendAPIRequestAsync<Json.BulkOperationResultJson>(RequestMethod.POST, url, createWorkspaceFolderTreeJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Obsolete room-scoped folder creation. roomId enters the path, the body is a
		/// PathAndExternalIdJson, and the reply is read as a string.
		/// </summary>
		[System.Obsolete]
		
		public string CreateFoldersV30(string roomId, Json.PathAndExternalIdJson pathAndExternalIdJson)
		{
			string url = "/rooms/{roomId}/folders/create";	
			url = url.Replace("{roomId}", roomId);
			
			return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST,url, pathAndExternalIdJson, "application/json", APIVersion.v3_0, null, null);

		}
			

		/// <summary>
		/// Obsolete twin that uses the same replacement, body and result type as the blocking form.
		/// </summary>
		[System.Obsolete]
		
		public Task<string> CreateFoldersV30Async(string roomId, Json.PathAndExternalIdJson pathAndExternalIdJson)
		{
			string url = "/rooms/{roomId}/folders/create";	
			url = url.Replace("{roomId}", roomId);
			return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, pathAndExternalIdJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Creates several rooms in one request at a fixed path. The reply uses its own response
		/// type rather than a bulk or transaction result.
		/// </summary>
		public Json.CreateMultipleRoomsResponseJson CreateMultipleRoomsV30(Json.CreateMultipleRoomsJson createMultipleRoomsJson)
		{
			const string url = "/rooms/multiple/create";	
			
			return m_ApiRunner.SendAPIRequest<Json.CreateMultipleRoomsResponseJson>(RequestMethod.POST,url, createMultipleRoomsJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.CreateMultipleRoomsResponseJson> CreateMultipleRoomsV30Async(Json.CreateMultipleRoomsJson createMultipleRoomsJson)
		{
			const string url = "/rooms/multiple/create";	
			return m_ApiRunner.SendAPIRequestAsync<Json.CreateMultipleRoomsResponseJson>(RequestMethod.POST, url, createMultipleRoomsJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// The reply is read as SubmitIfNewJson, not as a DocumentJson, so callers receive whatever
		/// that type holds.
		/// </summary>
		public Json.SubmitIfNewJson CreateNewDocumentV30(Json.CreateNewDocumentJson createNewDocumentJson)
		{
			const string url = "/rooms/document/new/create";	
			
			return m_ApiRunner.SendAPIRequest<Json.SubmitIfNewJson>(RequestMethod.POST,url, createNewDocumentJson, "application/json", APIVersion.v3_0, null, null);

		}
						
		public Task<Json.SubmitIfNewJson> CreateNewDocumentV30Async(Json.CreateNewDocumentJson createNewDocumentJson)
		{
			const string url = "/rooms/document/new/create";	
			return m_ApiRunner.SendAPIRequestAsync<Json.SubmitIfNewJson>(RequestMethod.POST, url, createNewDocumentJson, "application/json", APIVersion.v3_0, null, null);
		}

		
		/// <summary>
		/// Creates one room at the fixed /rooms/create path and reads the reply as a RoomJson. The
		/// body object is sent unchanged, with the same content type and version as every other
		/// call here.
		/// </summary>
		public Json.RoomJson CreateRoomV30(Json.CreateRoomJson createRoomJson)
		{
			const string url = "/rooms/create";	
			
			return m_ApiRunner.SendAPIRequest<Json.RoomJson>(RequestMethod.POST,url, createRoomJson, "application/json", APIVersion.v3_0, null, null);

		}
						
	}	

}
