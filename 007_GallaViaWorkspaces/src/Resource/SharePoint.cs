/*
 * Wraps the SharePoint endpoints of the v3.0 API as pairs of blocking and Task-returning methods.
 * Each method only fixes a route and hands the request to the one ApiRunner built in the
 * constructor. JSON calls pass the caller's object as the request body with content type
 * application/json. The unseal calls build a fresh multipart form dictionary, and the upload calls
 * go through the runner's separate upload entry point with a FileInfo. Every JSON and form request
 * here is a POST, and none passes query parameters. The class holds no state besides the runner,
 * so it enforces no call order between methods.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace GallaVia.Workspaces.Resource
{
   /// <summary>
   /// Instances are independent: two SharePoint objects built from the same connection each create
   /// their own ApiRunner.
   /// </summary>
   public class SharePoint
    {


        /// <summary>
        /// Set once in the constructor and used by every method. Nothing here reassigns it, so all
        /// requests share the connection and session callbacks given at construction.
        /// </summary>
        ApiRunner m_ApiRunner;

        public SharePoint(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            // Neither argument is checked for null here; any such handling belongs to ApiRunner.
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }
        
        /// <summary>
        /// Add the filtered list of libraries to background iterative scanning.
        /// </summary>
        public BulkOperationResultJson AddLibraryToSyncV30(SyncSiteListEntityJson syncSiteListEntityJson)
        {
            // The filter object goes out unchanged as the JSON body, and the
            // BulkOperationResultJson from the runner is returned as is.
            string localVarPath = "/sharepoint/sync/libraries/apply";

		// The last two arguments are the form and query dictionaries. The Sessions class puts its
		// query dictionary in the last slot, and both are null here because everything travels in
		// the JSON body.
		return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, syncSiteListEntityJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Add the filtered list of libraries to background iterative scanning.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddLibraryToSyncV30Async (SyncSiteListEntityJson syncSiteListEntityJson)
        {
			// Same route and body as the blocking version, so the two stay interchangeable apart
			// from how the result is delivered.
			string localVarPath = "/sharepoint/sync/libraries/apply";
			
			// The runner's Task is returned directly without awaiting. Because this method is not
			// async, an exception thrown synchronously inside SendAPIRequestAsync escapes from the
			// call itself rather than through the Task.
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, syncSiteListEntityJson, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Add members to SharePoint groups.
		/// </summary>
        public BulkOperationResultJson AddMembersToSharePointGroupsV30(SharePointGroupListWithMembersJson sharePointGroupListWithMembersJson)
        {
			// The body type SharePointGroupListWithMembersJson is also used by the delete-members
			// route, so only the path decides whether members are added or removed.
			string localVarPath = "/sharepoint/groups/members/add";

			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST,
                                      localVarPath, sharePointGroupListWithMembersJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Add members to SharePoint groups.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddMembersToSharePointGroupsV30Async (SharePointGroupListWithMembersJson sharePointGroupListWithMembersJson)
        {
			// Mirrors the blocking add-members call: same path, same body, same null form and
			// query arguments.
			string localVarPath = "/sharepoint/groups/members/add";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST,
                        localVarPath, sharePointGroupListWithMembersJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Add SharePoint groups.
		/// </summary>
        public BulkOperationResultJson AddSharePointGroupsV30(SharePointGroupListJson sharePointGroupListJson)
        {
			// Groups are added and deleted with the same SharePointGroupListJson body; the route
			// alone selects the operation.
			string localVarPath = "/sharepoint/groups/add";

			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST,
                    localVarPath, sharePointGroupListJson, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Add SharePoint groups.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddSharePointGroupsV30Async (SharePointGroupListJson sharePointGroupListJson)
        {
			string localVarPath = "/sharepoint/groups/add";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST,
                                      localVarPath, sharePointGroupListJson,
					    "application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Remove harvested SharePoint user credentials from secure storage.
		/// </summary>
        public BulkOperationResultJson DeleteCredentialsV30(SharePointExternalRepositoryDataJson sharePointExternalRepositoryDataJson)
        {
			// Takes the repository data as the body. The parameterless obsolete overload below
			// targets a different route, /credentials/delete, and sends no body.
			string localVarPath = "/sharepoint/credentials/clear";

		return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localVarPath,
                                 sharePointExternalRepositoryDataJson, "application/json",
						APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Remove harvested SharePoint user credentials from secure storage.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteCredentialsV30Async (SharePointExternalRepositoryDataJson sharePointExternalRepositoryDataJson)
        {
			// Async form of the /credentials/clear call, with the same repository data body.
			string localVarPath = "/sharepoint/credentials/clear";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localVarPath,
                                       sharePointExternalRepositoryDataJson,
					"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// [Deprecated] Remove harvested SharePoint user credentials from secure storage.
		/// </summary>
		[Obsolete]
        public BulkOperationResultJson DeleteCredentialsV30()
        {
			// A call with no arguments binds to this obsolete overload and gets a compiler
			// warning. A call passing null binds to the one-parameter version and sends a null
			// body to /credentials/clear.
			string localVarPath = "/sharepoint/credentials/delete";

		// The null third argument means no body object is supplied, while the content type
		// argument stays application/json.
		return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, null, "application/json",
						APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// [Deprecated] Remove harvested SharePoint user credentials from secure storage.
		/// </summary>
		[Obsolete]
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteCredentialsV30Async ()
        {
			// Async form of the obsolete parameterless route; it too has no body.
			string localVarPath = "/sharepoint/credentials/delete";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, null, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Delete members to SharePoint groups.
		/// </summary>
        public BulkOperationResultJson DeleteMembersFromSharePointGroupsV30(SharePointGroupListWithMembersJson sharePointGroupListWithMembersJson)
        {
			// Same body type as the add-members call; only this path makes it a removal.
			string localVarPath = "/sharepoint/groups/members/delete";

			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, sharePointGroupListWithMembersJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Delete members to SharePoint groups.
		/// </summary>
		public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteMembersFromSharePointGroupsV30Async (SharePointGroupListWithMembersJson sharePointGroupListWithMembersJson)
        {
			// Async mirror of the delete-members call above.
			string localVarPath = "/sharepoint/groups/members/delete";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>
                       (RequestMethod.POST, localVarPath, sharePointGroupListWithMembersJson,
					"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Deletes SharePoint groups.
		/// </summary>
        public BulkOperationResultJson DeleteSharePointGroupsV30(SharePointGroupListJson sharePointGroupListJson)
        {
			// Shares the SharePointGroupListJson body with AddSharePointGroupsV30, so a list used
			// to add groups can be sent here unchanged.
			string localVarPath = "/sharepoint/groups/delete";

		return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST,
                    localVarPath, sharePointGroupListJson, "application/json",
						APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Deletes SharePoint groups.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteSharePointGroupsV30Async (SharePointGroupListJson sharePointGroupListJson)
        {
			// Async mirror of the group deletion call.
			string localVarPath = "/sharepoint/groups/delete";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, sharePointGroupListJson,
					"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Edit document permissions.
		/// </summary>
        public BulkOperationResultJson EditPermissionsV30(ChangeDocumentsPermissionsSharePointJson changeDocumentsPermissionsSharePointJson)
        {
			// Works at document level with ChangeDocumentsPermissionsSharePointJson. The
			// room-level EditWorkspacePermissionsV30 below uses a separate route and body type and
			// is marked obsolete.
			string localVarPath = "/sharepoint/rooms/documents/permissions/edit";

			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST,
                localVarPath, changeDocumentsPermissionsSharePointJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Edit document permissions.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditPermissionsV30Async (ChangeDocumentsPermissionsSharePointJson changeDocumentsPermissionsSharePointJson)
        {
			// Async mirror of the document permission edit.
			string localVarPath = "/sharepoint/rooms/documents/permissions/edit";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localVarPath,
                    changeDocumentsPermissionsSharePointJson, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Change permissions to existing rooms.
		/// </summary>
		[Obsolete]
        public BulkOperationResultJson EditWorkspacePermissionsV30(SharePointRoomPermissionChangeJson sharePointRoomPermissionChangeJson)
        {
			// [Obsolete] without a message only produces a compiler warning, so this request is
			// still built and sent the same way as the others.
			string localVarPath = "/sharepoint/rooms/permissions/edit";

			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST,
                            localVarPath, sharePointRoomPermissionChangeJson, "application/json",
						APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Change permissions to existing rooms.
		/// </summary>
		[Obsolete]
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditWorkspacePermissionsV30Async (SharePointRoomPermissionChangeJson sharePointRoomPermissionChangeJson)
        {
			// Async mirror of the obsolete room permission edit, with the same warning for
			// callers.
			string localVarPath = "/sharepoint/rooms/permissions/edit";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST,
                        localVarPath, sharePointRoomPermissionChangeJson, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns secured SharePoint user credentials to be used to connect to SharePoint.
		/// </summary>
        public SharePointCredentialsJson GetCredentialsV30(SharePointExternalRepositoryDataJson sharePointExternalRepositoryDataJson)
        {
			// Credential lookup is a POST with the repository data as the body, so the identifying
			// data travels in the body rather than the URL.
			string localVarPath = "/sharepoint/credentials/get";

			return m_ApiRunner.SendAPIRequest<SharePointCredentialsJson>(RequestMethod.POST,
                                localVarPath, sharePointExternalRepositoryDataJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns secured SharePoint user credentials to be used to connect to SharePoint.
		/// </summary>
        public System.Threading.Tasks.Task<SharePointCredentialsJson> GetCredentialsV30Async (SharePointExternalRepositoryDataJson sharePointExternalRepositoryDataJson)
        {
			// Async mirror of the credential lookup by repository data.
			string localVarPath = "/sharepoint/credentials/get";
			
			return m_ApiRunner.SendAPIRequestAsync<SharePointCredentialsJson>(RequestMethod.POST, localVarPath,
                                        sharePointExternalRepositoryDataJson, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns secured SharePoint user credentials to be used to connect to SharePoint.
		/// </summary>
		[Obsolete]
        public SharePointCredentialsJson GetCredentialsV30()
        {
			// Obsolete parameterless overload: it posts to /credentials/list with no body, unlike
			// /credentials/get above. Both parse the reply into SharePointCredentialsJson.
			string localVarPath = "/sharepoint/credentials/list";

			return m_ApiRunner.SendAPIRequest<SharePointCredentialsJson>(RequestMethod.POST,
                       localVarPath, null, "application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns secured SharePoint user credentials to be used to connect to SharePoint.
		/// </summary>
		[Obsolete]
        public System.Threading.Tasks.Task<SharePointCredentialsJson> GetCredentialsV30Async ()
        {
			// Async mirror of the obsolete list call; a no-argument call binds here, not to the
			// repository-data overload.
			string localVarPath = "/sharepoint/credentials/list";
			
			return m_ApiRunner.SendAPIRequestAsync<SharePointCredentialsJson>
                    (RequestMethod.POST, localVarPath, null,
					"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns download type for each item according to Rights Management.
		/// </summary>
        public ProtectorDownloadTypeResultJson GetDownloadTypeV30(ProtectorExtendedRequestJson protectorExtendedRequestJson)
        {
			// ProtectorDownloadTypeResultJson is also the result type of the upload methods at the
			// end of the class.
			string localVarPath = "/sharepoint/rooms/documents/info/list";

			return m_ApiRunner.SendAPIRequest<ProtectorDownloadTypeResultJson>(RequestMethod.POST,
                        localVarPath, protectorExtendedRequestJson, "application/json",
						APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns download type for each item according to Rights Management.
		/// </summary>
        public System.Threading.Tasks.Task<ProtectorDownloadTypeResultJson> GetDownloadTypeV30Async (ProtectorExtendedRequestJson protectorExtendedRequestJson)
        {
			// Async mirror of the download-type query.
			string localVarPath = "/sharepoint/rooms/documents/info/list";
			
			return m_ApiRunner.SendAPIRequestAsync<ProtectorDownloadTypeResultJson>
                    (RequestMethod.POST, localVarPath, protectorExtendedRequestJson,
					"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns a list of all document libraries.
		/// </summary>
        public SiteListEntityJson GetSelectedRoomsV30(SharePointSiteCollectionIdJson sharePointSiteCollectionIdJson)
        {
			// Sends a site-collection id to /sharepoint/rooms/list and returns SiteListEntityJson,
			// the same type GetURLSubSitesV30 returns for /sharepoint/sites/list.
			string localVarPath = "/sharepoint/rooms/list";

			return m_ApiRunner.SendAPIRequest<SiteListEntityJson>(RequestMethod.POST, localVarPath,
                                  sharePointSiteCollectionIdJson, "application/json", APIVersion.v3_0,
						null, null );
		}
		
		/// <summary>
		/// Returns a list of all document libraries.
		/// </summary>
        public System.Threading.Tasks.Task<SiteListEntityJson> GetSelectedRoomsV30Async (SharePointSiteCollectionIdJson sharePointSiteCollectionIdJson)
        {
			// Async mirror of the rooms list query.
			string localVarPath = "/sharepoint/rooms/list";
			
			return m_ApiRunner.SendAPIRequestAsync<SiteListEntityJson>(RequestMethod.POST, localVarPath,
                                     sharePointSiteCollectionIdJson, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns list of sub-sites for a given URL (or all sites of a Web App).
		/// </summary>
        public SiteListEntityJson GetURLSubSitesV30(SharePointURLSubSitesJson sharePointURLSubSitesJson)
        {
			// The URL or web app to expand comes in the SharePointURLSubSitesJson body, not in the
			// path.
			string localVarPath = "/sharepoint/sites/list";

			return m_ApiRunner.SendAPIRequest<SiteListEntityJson>(RequestMethod.POST, localVarPath,
                           sharePointURLSubSitesJson, "application/json", APIVersion.v3_0,
						null, null );
		}
		
		/// <summary>
		/// Returns list of sub-sites for a given URL (or all sites of a Web App).
		/// </summary>
        public System.Threading.Tasks.Task<SiteListEntityJson> GetURLSubSitesV30Async (SharePointURLSubSitesJson sharePointURLSubSitesJson)
        {
			// Async mirror of the sub-site listing.
			string localVarPath = "/sharepoint/sites/list";
			
			return m_ApiRunner.SendAPIRequestAsync<SiteListEntityJson>(RequestMethod.POST, localVarPath,
                        sharePointURLSubSitesJson, "application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns the decrypted file as a stream.
		/// </summary>
        public Stream GetUnsealedDataV30(GetUnsealedDataJson getUnsealedDataJson)
        {
			// Asks ApiRunner for a Stream instead of a JSON type. This class never reads or closes
			// the returned stream, so turning the response into a Stream and disposing it are left
			// to ApiRunner and the caller.
			string localVarPath = "/sharepoint/rooms/documents/unseal/get";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localVarPath, getUnsealedDataJson,
                            "application/json", APIVersion.v3_0, null, null);
		}
		
		/// <summary>
		/// Returns the decrypted file as a stream.
		/// </summary>
        public System.Threading.Tasks.Task<Stream> GetUnsealedDataV30Async (GetUnsealedDataJson getUnsealedDataJson)
        {
			// Async mirror; the Task's result is the same kind of Stream the blocking call
			// returns.
			string localVarPath = "/sharepoint/rooms/documents/unseal/get";
			
			return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localVarPath,
                                    getUnsealedDataJson, "application/json",
					APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns the sealed file stream.
		/// </summary>
        public Stream SealDocumentV30(ProtectorRequestJson protectorRequestJson)
        {
			// Sealing sends a JSON ProtectorRequestJson, while UnsealDocumentV30 sends the file
			// itself as multipart form data.
			string localVarPath = "/sharepoint/seal";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localVarPath, protectorRequestJson,
                               "application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns the sealed file stream.
		/// </summary>
        public System.Threading.Tasks.Task<Stream> SealDocumentV30Async (ProtectorRequestJson protectorRequestJson)
        {
			// Async mirror of the seal call; the caller again receives the Stream without this
			// class touching it.
			string localVarPath = "/sharepoint/seal";
			
			return m_ApiRunner.SendAPIRequestAsync<Stream>
                    (RequestMethod.POST, localVarPath, protectorRequestJson,
					"application/json", APIVersion.v3_0, null, null);
		}
		
		/// <summary>
		/// Set admins .
		/// </summary>
        public BulkOperationResultJson SetAdminsV30(SharePointAdminsJson sharePointAdminsJson)
        {
			// The whole admin list travels as the SharePointAdminsJson body.
			string localVarPath = "/sharepoint/admins/set";

			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localVarPath,
                                   sharePointAdminsJson, "application/json", APIVersion.v3_0,
						null, null );
		}
		
		/// <summary>
		/// Set admins .
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetAdminsV30Async (SharePointAdminsJson sharePointAdminsJson)
        {
			// Async mirror of the admin update.
			string localVarPath = "/sharepoint/admins/set";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localVarPath,
                                sharePointAdminsJson, "application/json", APIVersion.v3_0,
					null, null );
		}
		
		/// <summary>
		/// Set user credentials to connect to SharePoint.
		/// </summary>
        public BulkOperationResultJson SetCredentialsV30(SharePointCredentialsJson sharePointCredentialsJson)
        {
			// SharePointCredentialsJson, the type the get methods return, is the body type here.
			string localVarPath = "/sharepoint/credentials/set";

			return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, sharePointCredentialsJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Set user credentials to connect to SharePoint.
		/// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetCredentialsV30Async (SharePointCredentialsJson sharePointCredentialsJson)
        {
			// Async mirror of the credential update.
			string localVarPath = "/sharepoint/credentials/set";
			
			return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>
                    (RequestMethod.POST, localVarPath, sharePointCredentialsJson,
					"application/json", APIVersion.v3_0, null, null );
		}

		/// <summary>
		/// Combines submit and unseal operation. This operation eliminates the need to store unsealed file on disk.
		/// </summary>
        public ItemListJson<SubmitDocumentResultJson> SubmitDocumentsV30(SubmitDocumentSharepointvdrJson submitDocumentSharepointvdrJson)
        {
			// The result is an ItemListJson of SubmitDocumentResultJson rather than one
			// BulkOperationResultJson.
			string localVarPath = "/sharepoint/rooms/documents/submit";

			return m_ApiRunner.SendAPIRequest<ItemListJson<SubmitDocumentResultJson>>
                   (RequestMethod.POST, localVarPath, submitDocumentSharepointvdrJson,
						"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Combines submit and unseal operation. This operation eliminates the need to store unsealed file on disk.
		/// </summary>
        public System.Threading.Tasks.Task<ItemListJson<SubmitDocumentResultJson>> SubmitDocumentsV30Async (SubmitDocumentSharepointvdrJson submitDocumentSharepointvdrJson)
        {
			// Async mirror; the generic argument must match the blocking call's so both parse the
			// same list shape.
			string localVarPath = "/sharepoint/rooms/documents/submit";
			
			return m_ApiRunner.SendAPIRequestAsync<ItemListJson<SubmitDocumentResultJson>>
                    (RequestMethod.POST, localVarPath, submitDocumentSharepointvdrJson,
					"application/json", APIVersion.v3_0, null, null );
		}
		
		/// <summary>
		/// Returns the decrypted file as a stream.
		/// </summary>
        public Stream UnsealDocumentV30 (Stream data, FormDataContentDisposition data2)
        {
			// The file goes as multipart form data, so the JSON body argument is null and the
			// content type is multipart/form-data.
			string localVarPath = "/sharepoint/unseal";
		    // A new dictionary each call means no form fields carry over between requests.
		    Dictionary<String, Object> localVarFormParams = new Dictionary<String, Object> ();
            // The caller's stream goes in as is; this method neither rewinds nor closes it.
            localVarFormParams["data"] = data;
            // The keys data and data2 are the only names this method gives the two parts.
            localVarFormParams["data2"] = data2;
			
			// The form dictionary goes in the sixth slot, which the JSON calls leave null; the
			// query slot stays null.
			return m_ApiRunner.SendAPIRequest<Stream>
                    (RequestMethod.POST, localVarPath, null,
					"multipart/form-data", APIVersion.v3_0, localVarFormParams, null );
		}
		
		/// <summary>
		/// Returns the decrypted file as a stream.
		/// </summary>
        public System.Threading.Tasks.Task<Stream> UnsealDocumentV30Async (Stream data, FormDataContentDisposition data2)
        {
			// Same route and form layout as the blocking UnsealDocumentV30.
			string localVarPath = "/sharepoint/unseal";
		    // A fresh dictionary per call, as in the blocking version.
		    Dictionary<String, Object> localVarFormParams = new Dictionary<String, Object> ();
            localVarFormParams["data"] = data;
            localVarFormParams["data2"] = data2;
			
			// Returned without awaiting, so the caller's stream in the dictionary must stay open
			// until the Task finishes.
			return m_ApiRunner.SendAPIRequestAsync<Stream>
                    (RequestMethod.POST, localVarPath, null,
					"multipart/form-data", APIVersion.v3_0, localVarFormParams, null );
		}
		
		/// <summary>
		/// This operation decrypts and returns both the file and the usage rights.
		/// </summary>
        public UnsealDocumentInfoJson UnsealV30(Stream data, FormDataContentDisposition data2)
        {
			// Same two form fields as UnsealDocumentV30 but a different route. The reply is parsed
			// into UnsealDocumentInfoJson instead of being returned as a raw Stream.
			string localVarPath = "/sharepoint/rooms/documents/unseal";
		    Dictionary<String, Object> localVarFormParams = new Dictionary<String, Object> ();
            localVarFormParams["data"] = data;
            localVarFormParams["data2"] = data2;
			
			// Form dictionary in the sixth slot and null body, matching the other multipart calls.
			return m_ApiRunner.SendAPIRequest<UnsealDocumentInfoJson>(RequestMethod.POST, localVarPath,
						 null, "multipart/form-data", APIVersion.v3_0, localVarFormParams, null );
		}
		
		/// <summary>
		/// This operation decrypts and returns both the file and the usage rights.
		/// </summary>
        public System.Threading.Tasks.Task<UnsealDocumentInfoJson> UnsealV30Async (Stream data, FormDataContentDisposition data2)
        {
			// Async mirror of UnsealV30 with an identical form layout.
			string localVarPath = "/sharepoint/rooms/documents/unseal";
		    Dictionary<String, Object> localVarFormParams = new Dictionary<String, Object> ();
            localVarFormParams["data"] = data;
            localVarFormParams["data2"] = data2;
			
			// As with the other async form calls, the Task is handed back directly while the
			// caller still owns the stream.
			return m_ApiRunner.SendAPIRequestAsync<UnsealDocumentInfoJson>(RequestMethod.POST, localVarPath,
                                 null, "multipart/form-data", APIVersion.v3_0,
					localVarFormParams, null );
		}
		
		/// <summary>
		/// Upload external document.
		/// </summary>
        public ProtectorDownloadTypeResultJson UploadExternalDocumentV30(String externalUuid, String versionUuid, FileInfo data)
		{
			// Both ids are put straight into the path: externalUuid "a1" and versionUuid "v2" give
			// /sharepoint/rooms/documents/a1/v2/upload. A null id becomes an empty segment, since
			// C# concatenation treats null as an empty string.
			string localVarPath = "/sharepoint/rooms/documents/" + externalUuid + "/" + versionUuid + "/upload";
		    // The dictionary stays empty, so the FileInfo is the only content this method
		    // supplies.
		    Dictionary<String, Object> localVarFormParams = new Dictionary<String, Object> ();

            // The upload entry point takes no HTTP method or content type from this class;
            // ApiRunner chooses them from the path, version, file and form dictionary.
            return m_ApiRunner.SendAPIUploadRequest<ProtectorDownloadTypeResultJson>
                    (localVarPath, APIVersion.v3_0, data, localVarFormParams);
		}
		
		/// <summary>
		/// Upload external document.
		/// </summary>
        public System.Threading.Tasks.Task<ProtectorDownloadTypeResultJson> UploadExternalDocumentV30Async (String externalUuid, String versionUuid, FileInfo data)
        {
			// Same path construction as the blocking upload, so the same example and null rule
			// apply.
			string localVarPath = "/sharepoint/rooms/documents/" + externalUuid + "/" + versionUuid + "/upload";
		    Dictionary<String, Object> localVarFormParams = new Dictionary<String, Object> ();
			
			// Returned without awaiting. The FileInfo is only a file reference, and it is opened
			// wherever ApiRunner reads it.
			return m_ApiRunner.SendAPIUploadRequestAsync<ProtectorDownloadTypeResultJson>
                      (localVarPath, APIVersion.v3_0, data, localVarFormParams);
		}
	}
}
