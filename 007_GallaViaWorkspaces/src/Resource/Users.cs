/*
 * Wraps the version 3.0 "/users" endpoints as a typed client. Each public method fixes a relative
 * path, an HTTP method and a request body or query map, hands them to one ApiRunner, and returns
 * the result typed as the named Json class. Every operation comes as a pair: a blocking method
 * that returns the value, and an Async twin that passes identical arguments and returns the
 * runner's Task directly. Paths are either constant strings or built by concatenating
 * caller-supplied segments such as domain, name and roomId. Only the two user-data lookups send
 * query parameters, which they collect in a dictionary passed as the last argument.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// The runner is the only field, and no method stores per-call data in the instance.
    /// </summary>
    public class Users
    {
        /// <summary>
        /// Assigned once in the constructor and used by every method; nothing in this class
        /// reassigns it afterwards.
        /// </summary>
        private ApiRunner m_ApiRunner;

        public Users(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            // Each Users instance builds its own ApiRunner from the connection and callbacks it
            // receives, so two instances made from the same connection do not share this runner
            // object.
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        
        /// <summary>
        /// Sends editUserJson as the POST body to "/users/edit" and returns the bulk result. The
        /// async twin below uses the same path and arguments, so a change to one should be mirrored
        /// in the other.
        /// </summary>
        public BulkOperationResultJson EditUserV30(EditUserJson editUserJson)
        
        {
            

            string operationPath = "/users/edit";
            
            // The content type string and APIVersion.v3_0 are identical in every call in this
            // class; the version travels as a separate argument and is not part of operationPath.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, operationPath, editUserJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Returns the runner's Task without awaiting it, so this method has no async state machine
        /// and does no work after the request completes.
        /// </summary>
        public Task<BulkOperationResultJson> EditUserV30Async(EditUserJson editUserJson)
        
        {
            

            string operationPath = "/users/edit";
            
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, operationPath, editUserJson, "application/json", APIVersion.v3_0);
        }

        
        public ItemListJson<ClassificationJson> GetClassificationsV30()
        {
            
            string operationPath = "/users/classifications";
            
            // GET requests pass null as the body, so the path and version alone identify the
            // endpoint.
            return m_ApiRunner.SendAPIRequest<ItemListJson<ClassificationJson>>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        public Task<ItemListJson<ClassificationJson>> GetClassificationsV30Async()
        {
            
            string operationPath = "/users/classifications";
            
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ClassificationJson>>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// No user identifier is passed, so this method does not decide whose passcode information
        /// is returned; that comes from the connection and the server.
        /// </summary>
        public PinInfoJson GetMobilePasscodeInfoV30()
        {
            
            string operationPath = "/users/passcode";
            
            return m_ApiRunner.SendAPIRequest<PinInfoJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        public Task<PinInfoJson> GetMobilePasscodeInfoV30Async()
        {
            
            string operationPath = "/users/passcode";
            
            return m_ApiRunner.SendAPIRequestAsync<PinInfoJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Queries "/users/admin/userdata" with five boolean flags and a set of workspace types. By
        /// default external data, sync data and policy data are off, while tags and classifications
        /// and the workspace list are on.
        /// </summary>
        public UserDataJson GetUserDataForAdminV30(HashSet<string> workspaceTypes, bool addExternalData=false, bool includeSyncData=false, bool includeTagsClassifications=true, bool includeWorkspacePolicyData=false, bool includeWorkspacesList=true)
        
        {
            
            string operationPath = "/users/admin/userdata";

            // A new dictionary is built on each call, so separate calls never share query state.
            Dictionary<string, object> operationQueryParams = new Dictionary<string, object>();
            operationQueryParams["addExternalData"] = addExternalData;
            operationQueryParams["includeSyncData"] = includeSyncData;
            operationQueryParams["includeTagsClassifications"] = includeTagsClassifications;
            operationQueryParams["includeWorkspacePolicyData"] = includeWorkspacePolicyData;
            operationQueryParams["includeWorkspacesList"] = includeWorkspacesList;
            // The HashSet itself is stored, not a string; how its members become query text, and
            // what a null set produces, is left to ApiRunner.
            operationQueryParams["workspaceTypes"] = workspaceTypes;
            
            // The sixth argument is null and the query map is the seventh; both user-data methods
            // rely on this longer form of SendAPIRequest.
            return m_ApiRunner.SendAPIRequest<UserDataJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0, null, operationQueryParams);
        }

        
        /// <summary>
        /// Async twin of GetUserDataForAdminV30 with the same defaults. Keep the two default lists
        /// identical, or callers will send different flags depending on which one they call.
        /// </summary>
        public Task<UserDataJson> GetUserDataForAdminV30Async(HashSet<string> workspaceTypes, bool addExternalData=false, bool includeSyncData=false, bool includeTagsClassifications=true, bool includeWorkspacePolicyData=false, bool includeWorkspacesList=true)
        
        {
            
            string operationPath = "/users/admin/userdata";

            Dictionary<string, object> operationQueryParams = new Dictionary<string, object>();
            operationQueryParams["addExternalData"] = addExternalData;
            operationQueryParams["includeSyncData"] = includeSyncData;
            operationQueryParams["includeTagsClassifications"] = includeTagsClassifications;
            operationQueryParams["includeWorkspacePolicyData"] = includeWorkspacePolicyData;
            operationQueryParams["includeWorkspacesList"] = includeWorkspacesList;
            operationQueryParams["workspaceTypes"] = workspaceTypes;
            
            return m_ApiRunner.SendAPIRequestAsync<UserDataJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0, null, operationQueryParams);
        }

        
        /// <summary>
        /// Unlike the admin variant, addExternalData defaults to true, and an extra adminMode flag,
        /// also true by default, is sent. A call that passes only workspaceTypes therefore sends
        /// addExternalData=true, adminMode=true, includeSyncData=false,
        /// includeTagsClassifications=true, includeWorkspacePolicyData=false and
        /// includeWorkspacesList=true.
        /// </summary>
        public UserDataJson GetUserDataV30(HashSet<string> workspaceTypes, bool addExternalData=true, bool adminMode=true, bool includeSyncData=false, bool includeTagsClassifications=true, bool includeWorkspacePolicyData=false, bool includeWorkspacesList=true)
        
        {
            
            string operationPath = "/users/userdata";

            Dictionary<string, object> operationQueryParams = new Dictionary<string, object>();
            operationQueryParams["addExternalData"] = addExternalData;
            // adminMode travels as a query flag on "/users/userdata"; it does not switch the
            // request to the "/users/admin/userdata" path.
            operationQueryParams["adminMode"] = adminMode;
            operationQueryParams["includeSyncData"] = includeSyncData;
            operationQueryParams["includeTagsClassifications"] = includeTagsClassifications;
            operationQueryParams["includeWorkspacePolicyData"] = includeWorkspacePolicyData;
            operationQueryParams["includeWorkspacesList"] = includeWorkspacesList;
            operationQueryParams["workspaceTypes"] = workspaceTypes;
            
            return m_ApiRunner.SendAPIRequest<UserDataJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0, null, operationQueryParams);
        }

        
        /// <summary>
        /// Mirrors GetUserDataV30, including its seven parameters and their defaults.
        /// </summary>
        public Task<UserDataJson> GetUserDataV30Async(HashSet<string> workspaceTypes, bool addExternalData=true, bool adminMode=true, bool includeSyncData=false, bool includeTagsClassifications=true, bool includeWorkspacePolicyData=false, bool includeWorkspacesList=true)
        
        {
            
            string operationPath = "/users/userdata";

            Dictionary<string, object> operationQueryParams = new Dictionary<string, object>();
            operationQueryParams["addExternalData"] = addExternalData;
            operationQueryParams["adminMode"] = adminMode;
            operationQueryParams["includeSyncData"] = includeSyncData;
            operationQueryParams["includeTagsClassifications"] = includeTagsClassifications;
            operationQueryParams["includeWorkspacePolicyData"] = includeWorkspacePolicyData;
            operationQueryParams["includeWorkspacesList"] = includeWorkspacesList;
            operationQueryParams["workspaceTypes"] = workspaceTypes;
            
            return m_ApiRunner.SendAPIRequestAsync<UserDataJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0, null, operationQueryParams);
        }

        
        /// <summary>
        /// Posts getKeysJson to "/users/keys"; the obsolete domain/name key methods below name this
        /// body-based form as their replacement.
        /// </summary>
        public UserKeysJson GetUserKeysEncryptedV30(GetKeysJson getKeysJson)
        
        {
            
            string operationPath = "/users/keys";
            
            return m_ApiRunner.SendAPIRequest<UserKeysJson>(RequestMethod.POST, operationPath, getKeysJson, "application/json", APIVersion.v3_0);
        }

        
        public Task<UserKeysJson> GetUserKeysEncryptedV30Async(GetKeysJson getKeysJson)
        
        {
            
            string operationPath = "/users/keys";
            
            return m_ApiRunner.SendAPIRequestAsync<UserKeysJson>(RequestMethod.POST, operationPath, getKeysJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// [Deprecated. Use POST /v3.0/users/keys instead.]
        /// </summary>
        [System.Obsolete]
        public UserKeysJson GetUserKeysV30(string domain, string name)
        {
            
            // Segments are joined as given: domain "corp" and name "ann" give
            // "/users/corp/ann/keys". Because C# concatenation treats null as empty, a null domain
            // gives "/users//ann/keys".
            string operationPath = "/users/" + domain + "/" + name + "/keys";
            
            // GET with no body, so the path alone carries the user identity, unlike the POST form
            // above.
            return m_ApiRunner.SendAPIRequest<UserKeysJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// [Deprecated. Use POST /v3.0/users/keys instead.]
        /// </summary>
        [System.Obsolete]
        public Task<UserKeysJson> GetUserKeysV30Async(string domain, string name)
        {
            
            string operationPath = "/users/" + domain + "/" + name + "/keys";
            
            return m_ApiRunner.SendAPIRequestAsync<UserKeysJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Builds "/users/{domain}/{name}/abilities" and returns a UserAbilitiesJson; the path
        /// segment is "abilities" even though the method name says plans.
        /// </summary>
        public UserAbilitiesJson GetUserPlansV30(string domain, string name)
        
        {
            
            string operationPath = "/users/" + domain + "/" + name + "/abilities";
            
            return m_ApiRunner.SendAPIRequest<UserAbilitiesJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        public Task<UserAbilitiesJson> GetUserPlansV30Async(string domain, string name)
        
        {
            
            string operationPath = "/users/" + domain + "/" + name + "/abilities";
            
            return m_ApiRunner.SendAPIRequestAsync<UserAbilitiesJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Takes no arguments and reads "/users/keys/rms" into the same UserKeysJson type that the
        /// other key lookups return.
        /// </summary>
        public UserKeysJson GetUserRmsKeysV30()
        {
            
            string operationPath = "/users/keys/rms";
            
            return m_ApiRunner.SendAPIRequest<UserKeysJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        public Task<UserKeysJson> GetUserRmsKeysV30Async()
        {
            
            string operationPath = "/users/keys/rms";
            
            return m_ApiRunner.SendAPIRequestAsync<UserKeysJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// [Deprecated]
        /// </summary>
        [System.Obsolete]
        
        public UserRoleJson GetUserRoleV30(string domain, string name, string roomId)
        
        {
            
            // Three caller segments form the path: domain "d", name "n" and roomId "r" give
            // "/users/d/n/r/role", with roomId placed before the fixed "role" segment.
            string operationPath = "/users/" + domain + "/" + name + "/" + roomId + "/role";
            
            return m_ApiRunner.SendAPIRequest<UserRoleJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// [Deprecated]
        /// </summary>
        [System.Obsolete]
        
        public Task<UserRoleJson> GetUserRoleV30Async(string domain, string name, string roomId)
        
        {
            
            string operationPath = "/users/" + domain + "/" + name + "/" + roomId + "/role";
            
            return m_ApiRunner.SendAPIRequestAsync<UserRoleJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Despite its yes/no name, this returns a UserPinJson object from a GET on
        /// "/users/{domain}/{name}/pin", not a bool.
        /// </summary>
        public UserPinJson IsAllowToUpdatePinV30(string domain, string name)
        
        {
            
            string operationPath = "/users/" + domain + "/" + name + "/pin";
            
            return m_ApiRunner.SendAPIRequest<UserPinJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        public Task<UserPinJson> IsAllowToUpdatePinV30Async(string domain, string name)
        
        {
            
            string operationPath = "/users/" + domain + "/" + name + "/pin";
            
            return m_ApiRunner.SendAPIRequestAsync<UserPinJson>(RequestMethod.GET, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Uses POST with a null body, whereas the other body-less reads in this class use GET;
        /// changing the verb changes the request that is sent.
        /// </summary>
        public UserBrowsingDataJson ListUserBrowsingDataV30()
        {
            
            string operationPath = "/users/browsing/data/list";
            
            return m_ApiRunner.SendAPIRequest<UserBrowsingDataJson>(RequestMethod.POST, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        public Task<UserBrowsingDataJson> ListUserBrowsingDataV30Async()
        {
            
            string operationPath = "/users/browsing/data/list";
            
            return m_ApiRunner.SendAPIRequestAsync<UserBrowsingDataJson>(RequestMethod.POST, operationPath, null, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Posts the suggestion query to "/users/list" and returns one page of permitted-entity
        /// suggestions. This method adds no query parameters, so any paging input has to be carried
        /// inside the request object.
        /// </summary>
        public PagingItemListJson<PermittedEntitySuggestionJson> ListUserPermittedEntitiesSuggestionsV30(ListUserPermittedEntitiesSuggestionsJson listUserPermittedEntitiesSuggestionsJson)
        
        {
            
            string operationPath = "/users/list";
            
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<PermittedEntitySuggestionJson>>(RequestMethod.POST, operationPath, listUserPermittedEntitiesSuggestionsJson, "application/json", APIVersion.v3_0);
        }

        
        public Task<PagingItemListJson<PermittedEntitySuggestionJson>> ListUserPermittedEntitiesSuggestionsV30Async(ListUserPermittedEntitiesSuggestionsJson listUserPermittedEntitiesSuggestionsJson)
        
        {
            
            string operationPath = "/users/list";
            
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<PermittedEntitySuggestionJson>>(RequestMethod.POST, operationPath, listUserPermittedEntitiesSuggestionsJson, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Registration and unregistration use separate paths and separate request types, and both
        /// return a bulk operation result.
        /// </summary>
        public BulkOperationResultJson RegisterUserForPushNotificationsV30(RegisterUserForPushNotificationJson registerUserForPushNotificationJson)
        
        {
            
            string operationPath = "/users/pushnotifications/register";
            
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, operationPath, registerUserForPushNotificationJson, "application/json", APIVersion.v3_0);
        }

        
        public Task<BulkOperationResultJson> RegisterUserForPushNotificationsV30Async(RegisterUserForPushNotificationJson registerUserForPushNotificationJson)
        
        {
            
            string operationPath = "/users/pushnotifications/register";
            
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, operationPath, registerUserForPushNotificationJson, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Posts sendEmailJson to "/users/sendEmail", the only path in this class written in mixed
        /// case.
        /// </summary>
        public BulkOperationResultJson SendEmailV30(SendEmailJson sendEmailJson)
        
        {
            
            string operationPath = "/users/sendEmail";
            
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, operationPath, sendEmailJson, "application/json", APIVersion.v3_0);
        }

        
        public Task<BulkOperationResultJson> SendEmailV30Async(SendEmailJson sendEmailJson)
        
        {
            
            string operationPath = "/users/sendEmail";
            
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, operationPath, sendEmailJson, "application/json", APIVersion.v3_0);
        }

        
        /// <summary>
        /// Writes browsing data using the same UserBrowsingDataJson type that
        /// ListUserBrowsingDataV30 returns, so a listed value can be posted back to
        /// "/users/browsing/data/set".
        /// </summary>
        public BulkOperationResultJson SetUserBrowsingDataV30(UserBrowsingDataJson userBrowsingDataJson)
        
        {
            
            string operationPath = "/users/browsing/data/set";
            
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, operationPath, userBrowsingDataJson, "application/json", APIVersion.v3_0);
        }

        
        public Task<BulkOperationResultJson> SetUserBrowsingDataV30Async(UserBrowsingDataJson userBrowsingDataJson)
        
        {
            
            string operationPath = "/users/browsing/data/set";
            
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, operationPath, userBrowsingDataJson, "application/json", APIVersion.v3_0);
        }

        
        public BulkOperationResultJson UnregisterUserForPushNotificationsV30(UnregisterUserForPushNotificationJson unregisterUserForPushNotificationJson)
        
        {
            
            string operationPath = "/users/pushnotifications/unregister";
            
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, operationPath, unregisterUserForPushNotificationJson, "application/json", APIVersion.v3_0);
        }

        
        public Task<BulkOperationResultJson> UnregisterUserForPushNotificationsV30Async(UnregisterUserForPushNotificationJson unregisterUserForPushNotificationJson)
        
        {
            
            string operationPath = "/users/pushnotifications/unregister";
            
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, operationPath, unregisterUserForPushNotificationJson, "application/json", APIVersion.v3_0);
        }

    }
}
