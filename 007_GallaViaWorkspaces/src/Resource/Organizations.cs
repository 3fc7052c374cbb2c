using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Organizations resource.</summary>
    public partial class Organizations
    {
        
        /// <summary>
        /// Initialize a Organizations with provided parameters</summary>
        /// <param name="connection">The connection to use for API invocations</param>
        /// <param name="sessionCallbacks">The session callbacks to use during API invocations</param>
        public Organizations(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            // Every call on this instance goes through this one runner, so the connection and
            // session callbacks passed here apply to every request it sends.
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }
        
        
        /// <summary>
        /// The runner is set only in the constructor. Each method below is a thin wrapper that
        /// picks an HTTP method, a path, a body and the API version, then hands them to this
        /// runner.
        /// </summary>
        private ApiRunner m_ApiRunner; 
        
        /// <summary>
        /// API method addActiveDirectoryGroups version 3.0 (Synchronous)
        /// Add new Active Directory groups to be synchronized with the organization.<br/>Supports paging (for AD groups as the resulting items of the API operation) 
        /// </summary>
        /// <param name="addActiveDirectoryGroupsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddActiveDirectoryGroupsV30(AddActiveDirectoryGroupsJson addActiveDirectoryGroupsJson)
        {
            var apiurlpath =  "/organizations/activeDirectory/groups/add";
            // The result is a per-item bulk outcome. Some groups may be added while others fail.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addActiveDirectoryGroupsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addActiveDirectoryGroups version 3.0 (Asynchronous)
        /// Add new Active Directory groups to be synchronized with the organization.<br/>Supports paging (for AD groups as the resulting items of the API operation) 
        /// </summary>
        /// <param name="addActiveDirectoryGroupsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddActiveDirectoryGroupsV30Async(AddActiveDirectoryGroupsJson addActiveDirectoryGroupsJson)
        {
            var apiurlpath =  "/organizations/activeDirectory/groups/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addActiveDirectoryGroupsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addClassification version 3.0 (Synchronous)
        /// Add a new classification.<br/>If labeling feature is not enabled, then this API will throw an exception. If label already exists, it will be overwritten. The method creates an <a href='#classifications'>Organizations.Classifications resource</a>.You can add up to 100 tags and 100 groups per classification. Add the addClassificationsWithRuleset permission via addRoles in order to add a label with predefined rules that &lt;b&gt;can be changed&lt;/b&gt;.Add the addClassificationsWithPredefinedRuleset permission via addRoles in order to add a label with predefined rules that &lt;b&gt;cannot be changed&lt;/b&gt;.
        /// </summary>
        /// <param name="classificationJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>String</returns>
        [Obsolete]
         public String AddClassificationV30(ClassificationJson classificationJson)
        {
            var apiurlpath =  "/organizations/classifications/add";
            // This method is marked obsolete, and the summary states the server overwrites an
            // existing label with the same name.
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, apiurlpath, classificationJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addClassification version 3.0 (Asynchronous)
        /// Add a new classification.<br/>If labeling feature is not enabled, then this API will throw an exception. If label already exists, it will be overwritten. The method creates an <a href='#classifications'>Organizations.Classifications resource</a>.You can add up to 100 tags and 100 groups per classification. Add the addClassificationsWithRuleset permission via addRoles in order to add a label with predefined rules that &lt;b&gt;can be changed&lt;/b&gt;.Add the addClassificationsWithPredefinedRuleset permission via addRoles in order to add a label with predefined rules that &lt;b&gt;cannot be changed&lt;/b&gt;.
        /// </summary>
        /// <param name="classificationJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>String</returns>
        [Obsolete]
        public async Task<String> AddClassificationV30Async(ClassificationJson classificationJson)
        {
            var apiurlpath =  "/organizations/classifications/add";
            return await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, apiurlpath, classificationJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addDistributionList version 3.0 (Synchronous)
        /// Add groups and users to the distribution list.<br/>
        /// </summary>
        /// <param name="addOrganizationDistributionListJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddDistributionListV30(AddOrganizationDistributionListJson addOrganizationDistributionListJson)
        {
            var apiurlpath =  "/organizations/distributionLists/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addDistributionList version 3.0 (Asynchronous)
        /// Add groups and users to the distribution list.<br/>
        /// </summary>
        /// <param name="addOrganizationDistributionListJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddDistributionListV30Async(AddOrganizationDistributionListJson addOrganizationDistributionListJson)
        {
            var apiurlpath =  "/organizations/distributionLists/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addDomain version 3.0 (Synchronous)
        /// Add new email domains to the organization. When a user signs up with an email address under one of these new domains, the User will automatically join the organization.<br/><br/>Domain name should only contain the following characters only (a-z 0-9 . -)
        /// </summary>
        /// <param name="addDomainJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddDomainV30(AddDomainJson addDomainJson)
        {
            var apiurlpath =  "/organizations/domains/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addDomainJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addDomain version 3.0 (Asynchronous)
        /// Add new email domains to the organization. When a user signs up with an email address under one of these new domains, the User will automatically join the organization.<br/><br/>Domain name should only contain the following characters only (a-z 0-9 . -)
        /// </summary>
        /// <param name="addDomainJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddDomainV30Async(AddDomainJson addDomainJson)
        {
            var apiurlpath =  "/organizations/domains/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addDomainJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addExternalRepositorySettings version 3.0 (Synchronous)
        /// Create an external repository - an on-premises installation that serves as the apex of a VDR that will associate synchronized files with Workspaces users.<br/><br/>If connector sync is not enabled, it will automatically be enabled. If Workspaces systems cannot connect to the newly created repository's endpointUrl or the managementEndpointUrl (or the connectorEndpoint if the managementEndpoint is not set), then newly added repository settings will be deleted.
        /// </summary>
        /// <param name="addExternalRepositorySettingsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddExternalRepositorySettingsV30(AddExternalRepositorySettingsJson addExternalRepositorySettingsJson)
        {
            var apiurlpath =  "/organizations/external/settings/add";
            // The summary states the server deletes the new settings again if it cannot reach the
            // endpoints, so a success result here does not guarantee they persist.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addExternalRepositorySettingsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addExternalRepositorySettings version 3.0 (Asynchronous)
        /// Create an external repository - an on-premises installation that serves as the apex of a VDR that will associate synchronized files with Workspaces users.<br/><br/>If connector sync is not enabled, it will automatically be enabled. If Workspaces systems cannot connect to the newly created repository's endpointUrl or the managementEndpointUrl (or the connectorEndpoint if the managementEndpoint is not set), then newly added repository settings will be deleted.
        /// </summary>
        /// <param name="addExternalRepositorySettingsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddExternalRepositorySettingsV30Async(AddExternalRepositorySettingsJson addExternalRepositorySettingsJson)
        {
            var apiurlpath =  "/organizations/external/settings/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addExternalRepositorySettingsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addMembersToDistributionList version 3.0 (Synchronous)
        /// Add users to the existing distribution list Add members (users and groups) into an existing distribution list.
        /// </summary>
        /// <param name="name">name path parameter.</param>
        /// <param name="membersJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddMembersToDistributionListV30(String name, MembersJson membersJson)
        {
            // The name is joined into the path without encoding, so it must already be valid as a
            // URL path segment. A null name concatenates as an empty string, giving
            // "/organizations/distributionLists//members/add".
            var apiurlpath =  "/organizations/distributionLists/" + name + "/members/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, membersJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addMembersToDistributionList version 3.0 (Asynchronous)
        /// Add users to the existing distribution list Add members (users and groups) into an existing distribution list.
        /// </summary>
        /// <param name="name">name path parameter.</param>
        /// <param name="membersJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddMembersToDistributionListV30Async(String name, MembersJson membersJson)
        {
            // The name is joined raw here too, exactly as in the synchronous overload, so both
            // overloads build the same path for the same input.
            var apiurlpath =  "/organizations/distributionLists/" + name + "/members/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, membersJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addOrganizationBlacklisting version 3.0 (Synchronous)
        /// Adds external addresses or URLs to allow (whitelist) or disallow (blacklist) for security code requirements.<br/><br/>This API now supports a new policy for whitelisting. It also supports operation as an &lt;a href='#asynchronous-api-calls'&gt;asynchronous API method&lt;/a&gt;.<br/><br/>Optional values and their defaults:<br/>policyType: BLACKLIST, policyKind: ALL, triggerAuthCode: false <br/>if policyType=WHITELIST, policyKind: TRUSTED<br/>
        /// </summary>
        /// <param name="addOrganizationBlacklistingJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddOrganizationBlacklistingV30(AddOrganizationBlacklistingJson addOrganizationBlacklistingJson)
        {
            var apiurlpath =  "/organizations/policy/blacklist/add";
            // Defaults for omitted policy fields are applied server-side, as listed in the
            // summary, not by this client.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationBlacklistingJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addOrganizationBlacklisting version 3.0 (Asynchronous)
        /// Adds external addresses or URLs to allow (whitelist) or disallow (blacklist) for security code requirements.<br/><br/>This API now supports a new policy for whitelisting. It also supports operation as an &lt;a href='#asynchronous-api-calls'&gt;asynchronous API method&lt;/a&gt;.<br/><br/>Optional values and their defaults:<br/>policyType: BLACKLIST, policyKind: ALL, triggerAuthCode: false <br/>if policyType=WHITELIST, policyKind: TRUSTED<br/>
        /// </summary>
        /// <param name="addOrganizationBlacklistingJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddOrganizationBlacklistingV30Async(AddOrganizationBlacklistingJson addOrganizationBlacklistingJson)
        {
            var apiurlpath =  "/organizations/policy/blacklist/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationBlacklistingJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addOrganizationWatermark version 3.0 (Synchronous)
        /// Adds or updates existing watermarks by enabling digital watermarking in the organization. Updates an existing organization watermark with specified data (watermarks are based on the UDP).
        /// </summary>
        /// <param name="addOrganizationWatermarkJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddOrganizationWatermarkV30(AddOrganizationWatermarkJson addOrganizationWatermarkJson)
        {
            var apiurlpath =  "/organizations/watermarks/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationWatermarkJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addOrganizationWatermark version 3.0 (Asynchronous)
        /// Adds or updates existing watermarks by enabling digital watermarking in the organization. Updates an existing organization watermark with specified data (watermarks are based on the UDP).
        /// </summary>
        /// <param name="addOrganizationWatermarkJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddOrganizationWatermarkV30Async(AddOrganizationWatermarkJson addOrganizationWatermarkJson)
        {
            var apiurlpath =  "/organizations/watermarks/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationWatermarkJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addOrganizationWorkspaceRole version 3.0 (Synchronous)
        /// Creates a new role for workspaces or workspace folders within an organization (WorkspaceRoles). This API will return http status code 200, even if it returns an error.
        /// </summary>
        /// <param name="addOrganizationWorkspaceRoleRequestJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>AddOrganizationWorkspaceRoleResponseJson</returns>
        public AddOrganizationWorkspaceRoleResponseJson AddOrganizationWorkspaceRoleV30(AddOrganizationWorkspaceRoleRequestJson addOrganizationWorkspaceRoleRequestJson)
        {
            var apiurlpath =  "/organizations/rooms/roles/add";
            // The summary states the server answers with status 200 even on error. Callers must
            // inspect the returned object rather than rely on the runner raising an error.
            return m_ApiRunner.SendAPIRequest<AddOrganizationWorkspaceRoleResponseJson>(RequestMethod.POST, apiurlpath, addOrganizationWorkspaceRoleRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addOrganizationWorkspaceRole version 3.0 (Asynchronous)
        /// Creates a new role for workspaces or workspace folders within an organization (WorkspaceRoles). This API will return http status code 200, even if it returns an error.
        /// </summary>
        /// <param name="addOrganizationWorkspaceRoleRequestJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>AddOrganizationWorkspaceRoleResponseJson</returns>
        public async Task<AddOrganizationWorkspaceRoleResponseJson> AddOrganizationWorkspaceRoleV30Async(AddOrganizationWorkspaceRoleRequestJson addOrganizationWorkspaceRoleRequestJson)
        {
            var apiurlpath =  "/organizations/rooms/roles/add";
            // A 200 status does not mean success here either. Check the response contents.
            return await m_ApiRunner.SendAPIRequestAsync<AddOrganizationWorkspaceRoleResponseJson>(RequestMethod.POST, apiurlpath, addOrganizationWorkspaceRoleRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addRoles version 3.0 (Synchronous)
        /// Add new roles to users.
        /// </summary>
        /// <param name="setRolesJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddRolesV30(SetRolesJson setRolesJson)
        {
            var apiurlpath =  "/organizations/users/roles/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, setRolesJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addRoles version 3.0 (Asynchronous)
        /// Add new roles to users.
        /// </summary>
        /// <param name="setRolesJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddRolesV30Async(SetRolesJson setRolesJson)
        {
            var apiurlpath =  "/organizations/users/roles/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, setRolesJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addSharePointService version 3.0 (Synchronous)
        /// Adds a new NetApp SharePoint service to the specified Organization.
        /// </summary>
        /// <param name="newSharePointServiceJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns></returns>
        public void AddSharePointServiceV30(NewSharePointServiceJson newSharePointServiceJson)
        {
            var apiurlpath =  "/organizations/newSharePointService";
            // The response is read as a String only to satisfy the generic call, and the value is
            // discarded. Failures surface only through whatever the runner throws.
            m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, apiurlpath, newSharePointServiceJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addSharePointService version 3.0 (Asynchronous)
        /// Adds a new NetApp SharePoint service to the specified Organization.
        /// </summary>
        /// <param name="newSharePointServiceJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns></returns>
        public async Task AddSharePointServiceV30Async(NewSharePointServiceJson newSharePointServiceJson)
        {
            var apiurlpath =  "/organizations/newSharePointService";
            // The awaited String result is dropped, so the returned Task completes without a value
            // once the request finishes.
            await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, apiurlpath, newSharePointServiceJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addSystemAccount version 3.0 (Synchronous)
        /// Adds a new system account to the organization for Identity Provider integration.<br/>
        /// </summary>
        /// <param name="addOrganizationSystemAccountsIdpJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>AddOrganizationSystemAccountsIdpResponseJson</returns>
        public AddOrganizationSystemAccountsIdpResponseJson AddSystemAccountV30(AddOrganizationSystemAccountsIdpJson addOrganizationSystemAccountsIdpJson)
        {
            var apiurlpath =  "/organizations/systemaccount/add";
            return m_ApiRunner.SendAPIRequest<AddOrganizationSystemAccountsIdpResponseJson>(RequestMethod.POST, apiurlpath, addOrganizationSystemAccountsIdpJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addSystemAccount version 3.0 (Asynchronous)
        /// Adds a new system account to the organization for Identity Provider integration.<br/>
        /// </summary>
        /// <param name="addOrganizationSystemAccountsIdpJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>AddOrganizationSystemAccountsIdpResponseJson</returns>
        public async Task<AddOrganizationSystemAccountsIdpResponseJson> AddSystemAccountV30Async(AddOrganizationSystemAccountsIdpJson addOrganizationSystemAccountsIdpJson)
        {
            var apiurlpath =  "/organizations/systemaccount/add";
            return await m_ApiRunner.SendAPIRequestAsync<AddOrganizationSystemAccountsIdpResponseJson>(RequestMethod.POST, apiurlpath, addOrganizationSystemAccountsIdpJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addTagField version 3.0 (Synchronous)
        /// Add new tag field
        /// </summary>
        /// <param name="tagFieldJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>String</returns>
        public String AddTagFieldV30(TagFieldJson tagFieldJson)
        {
            var apiurlpath =  "/organizations/tags/add";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, apiurlpath, tagFieldJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addTagField version 3.0 (Asynchronous)
        /// Add new tag field
        /// </summary>
        /// <param name="tagFieldJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>String</returns>
        public async Task<String> AddTagFieldV30Async(TagFieldJson tagFieldJson)
        {
            var apiurlpath =  "/organizations/tags/add";
            return await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, apiurlpath, tagFieldJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addTagFields version 3.0 (Synchronous)
        /// Adds a list of new tag fields to a workspace.
        /// </summary>
        /// <param name="tagFieldsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddTagFieldsV30(TagFieldsJson tagFieldsJson)
        {
            var apiurlpath =  "/organizations/tags/addBulk";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, tagFieldsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addTagFields version 3.0 (Asynchronous)
        /// Adds a list of new tag fields to a workspace.
        /// </summary>
        /// <param name="tagFieldsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddTagFieldsV30Async(TagFieldsJson tagFieldsJson)
        {
            var apiurlpath =  "/organizations/tags/addBulk";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, tagFieldsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addUsersAsync version 3.0 (Synchronous)
        /// Add many new users to the organization with pre-defined persona. To be used only to add users for the classic persona.
        /// </summary>
        /// <param name="addUsersAsyncJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>AddUsersAsyncResultJson</returns>
        public AddUsersAsyncResultJson AddUsersAsyncV30(AddUsersAsyncJson addUsersAsyncJson)
        {
            var apiurlpath =  "/organizations/users/add/async";
            // Despite its name, this is the blocking overload. "Async" refers to the server
            // endpoint, and the Task-returning variant is the one below.
            return m_ApiRunner.SendAPIRequest<AddUsersAsyncResultJson>(RequestMethod.POST, apiurlpath, addUsersAsyncJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addUsersAsync version 3.0 (Asynchronous)
        /// Add many new users to the organization with pre-defined persona. To be used only to add users for the classic persona.
        /// </summary>
        /// <param name="addUsersAsyncJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>AddUsersAsyncResultJson</returns>
        public async Task<AddUsersAsyncResultJson> AddUsersAsyncV30Async(AddUsersAsyncJson addUsersAsyncJson)
        {
            var apiurlpath =  "/organizations/users/add/async";
            // This awaits the server's asynchronous add endpoint. The result describes the queued
            // job rather than the finished users.
            return await m_ApiRunner.SendAPIRequestAsync<AddUsersAsyncResultJson>(RequestMethod.POST, apiurlpath, addUsersAsyncJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addUsers version 3.0 (Synchronous)
        /// Add new users to the organization.<br/>The parameter sendEmail can be a boolean value. If you want to send emails to the users, use true or 1. false or 0 means the users will NOT receive emails. You do not need to include the same email twice when configuring this API.
        /// </summary>
        /// <param name="usersJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AddUsersV30(UsersJson usersJson)
        {
            var apiurlpath =  "/organizations/users/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, usersJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method addUsers version 3.0 (Asynchronous)
        /// Add new users to the organization.<br/>The parameter sendEmail can be a boolean value. If you want to send emails to the users, use true or 1. false or 0 means the users will NOT receive emails. You do not need to include the same email twice when configuring this API.
        /// </summary>
        /// <param name="usersJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AddUsersV30Async(UsersJson usersJson)
        {
            var apiurlpath =  "/organizations/users/add";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, usersJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method allowPinUpdate version 3.0 (Synchronous)
        /// Allow mobile user deviced to update their password.
        /// </summary>
        /// <param name="emailAndDevicesJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson AllowPinUpdateV30(EmailAndDevicesJson emailAndDevicesJson)
        {
            var apiurlpath =  "/organizations/users/devices/allowPinUpdate";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, emailAndDevicesJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method allowPinUpdate version 3.0 (Asynchronous)
        /// Allow mobile user deviced to update their password.
        /// </summary>
        /// <param name="emailAndDevicesJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> AllowPinUpdateV30Async(EmailAndDevicesJson emailAndDevicesJson)
        {
            var apiurlpath =  "/organizations/users/devices/allowPinUpdate";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, emailAndDevicesJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method autocompleteGwt version 3.0 (Synchronous)
        /// Search within organization users, distribution list and Active Directory. Prefixes for organization users &amp; distribution list are not case-sensitive and must contain at least one character and not exceed the absolute limit ~150 characters, otherwise no search is performed.<br/>Prefixes for Active Directory mirror users &amp; distribution list are case-sensitive and must be a minimum of three characters in order to successfully get a result.<br/><br/>Parameters &quot;rootType&quot; and &quot;limit&quot; within &quot;query&quot; request may be used to change the results. Using &lt;b&gt;prefix&lt;/b&gt; parameter requires &lt;b&gt;ad&lt;/b&gt; parameter present<br/>prefix - prefix to use for AD query<br/>ad - whether it is an Active Directory query<br/>query &quot;Type&quot; is only used when &quot;ad&quot; query parameter is &lt;b&gt;true&lt;/b&gt;. You can also limit the prefix search to a specific AD groups or users by setting the &quot;rootType&quot; parameter in the query to &lt;b&gt;GROUP&lt;/b&gt; or &lt;b&gt;USER&lt;/b&gt; within request body ( if &lt;b&gt;rootType&lt;/b&gt; is not set or not in &lt;b&gt;USER&lt;/b&gt; or &lt;b&gt;GROUP&lt;/b&gt; then no AD results will be returned). In the above example for the organization users and distribution list the prefix must not exceed the absolute limit ~ 150 characters, for Active Directory the prefix must not exceed the absolute limit ~ 50 characters.<br/>Warning: This method will be deprecated at v4.0.
        /// </summary>
        /// <param name="ad">ad query parameter.</param>
        /// <param name="prefix">prefix query parameter.</param>
        /// <param name="listUserPermittedEntitiesSuggestionsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>PagingItemListJson</returns>
        [Obsolete]
        public PagingItemListJson<ExchangeRecipientSuggestionJson> AutocompleteGwtV30(Boolean ad, String prefix, ListUserPermittedEntitiesSuggestionsJson listUserPermittedEntitiesSuggestionsJson)
        {
            // The query values are stored as objects. The Boolean ad is boxed here, and the runner
            // decides how it is rendered in the query string.
            var queryParameters = new Dictionary<String, Object>();
            // Both keys are always set, even when prefix is null. How a null value is serialized
            // is left to the runner.
            queryParameters["ad"] = ad;queryParameters["prefix"] = prefix;
            var apiurlpath =  "/organizations/autocomplete/exchange";
            // This request is a GET that passes a request object alongside the query parameters; the
            // runner sends its fields as query values.
            // The body carries the query options, such as rootType and limit, that the summary
            // describes.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<ExchangeRecipientSuggestionJson>>(RequestMethod.GET, apiurlpath, listUserPermittedEntitiesSuggestionsJson, "application/json", APIVersion.v3_0, null, queryParameters);
        }
        
        /// <summary>
        /// API method autocompleteGwt version 3.0 (Asynchronous)
        /// Search within organization users, distribution list and Active Directory. Prefixes for organization users &amp; distribution list are not case-sensitive and must contain at least one character and not exceed the absolute limit ~150 characters, otherwise no search is performed.<br/>Prefixes for Active Directory mirror users &amp; distribution list are case-sensitive and must be a minimum of three characters in order to successfully get a result.<br/><br/>Parameters &quot;rootType&quot; and &quot;limit&quot; within &quot;query&quot; request may be used to change the results. Using &lt;b&gt;prefix&lt;/b&gt; parameter requires &lt;b&gt;ad&lt;/b&gt; parameter present<br/>prefix - prefix to use for AD query<br/>ad - whether it is an Active Directory query<br/>query &quot;Type&quot; is only used when &quot;ad&quot; query parameter is &lt;b&gt;true&lt;/b&gt;. You can also limit the prefix search to a specific AD groups or users by setting the &quot;rootType&quot; parameter in the query to &lt;b&gt;GROUP&lt;/b&gt; or &lt;b&gt;USER&lt;/b&gt; within request body ( if &lt;b&gt;rootType&lt;/b&gt; is not set or not in &lt;b&gt;USER&lt;/b&gt; or &lt;b&gt;GROUP&lt;/b&gt; then no AD results will be returned). In the above example for the organization users and distribution list the prefix must not exceed the absolute limit ~ 150 characters, for Active Directory the prefix must not exceed the absolute limit ~ 50 characters.<br/>Warning: This method will be deprecated at v4.0.
        /// </summary>
        /// <param name="ad">ad query parameter.</param>
        /// <param name="prefix">prefix query parameter.</param>
        /// <param name="listUserPermittedEntitiesSuggestionsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>PagingItemListJson</returns>
        [Obsolete]
        public async Task<PagingItemListJson<ExchangeRecipientSuggestionJson>> AutocompleteGwtV30Async(Boolean ad, String prefix, ListUserPermittedEntitiesSuggestionsJson listUserPermittedEntitiesSuggestionsJson)
        {
            // The dictionary is built fresh on each call, so concurrent calls never share query
            // state.
            var queryParameters = new Dictionary<String, Object>();
            queryParameters["ad"] = ad;queryParameters["prefix"] = prefix;
            var apiurlpath =  "/organizations/autocomplete/exchange";
            // This uses the same GET-with-body and query combination as the synchronous overload.
            // Change both together.
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ExchangeRecipientSuggestionJson>>(RequestMethod.GET, apiurlpath, listUserPermittedEntitiesSuggestionsJson, "application/json", APIVersion.v3_0, null, queryParameters);
        }
        
        /// <summary>
        /// API method bulkDeleteDistributionList version 3.0 (Synchronous)
        /// Bulk delete distribution list . The response includes individual results for each distributionList ID that was specified in the request. Each result is the outcome of deleting one distribution list (delete not successful if there was a problem for that ID - for example, does not exist)   This is NOT an atomic operation! The request will continue to delete more ids even if there are errors in the previous deletes. The response may return with partial success and partial failures.
        /// </summary>
        /// <param name="deleteOrganizationsDistributionListsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson BulkDeleteDistributionListV30(DeleteOrganizationsDistributionListsJson deleteOrganizationsDistributionListsJson)
        {
            var apiurlpath =  "/organizations/distributionLists/delete";
            // The delete is not atomic. The BulkOperationResultJson can mix per-id successes and
            // failures, so callers must check each entry.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, deleteOrganizationsDistributionListsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method bulkDeleteDistributionList version 3.0 (Asynchronous)
        /// Bulk delete distribution list . The response includes individual results for each distributionList ID that was specified in the request. Each result is the outcome of deleting one distribution list (delete not successful if there was a problem for that ID - for example, does not exist)   This is NOT an atomic operation! The request will continue to delete more ids even if there are errors in the previous deletes. The response may return with partial success and partial failures.
        /// </summary>
        /// <param name="deleteOrganizationsDistributionListsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> BulkDeleteDistributionListV30Async(DeleteOrganizationsDistributionListsJson deleteOrganizationsDistributionListsJson)
        {
            var apiurlpath =  "/organizations/distributionLists/delete";
            // Partial success is possible here, as in the synchronous overload.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, deleteOrganizationsDistributionListsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method changeActiveDirectorySettingsStatus version 3.0 (Synchronous)
        /// Changes the status of specified active directory settings.<br/><br/>If the status is set to &quot;CONNECTED&quot; and the connections to Active Directory is successful, then the Active Directory will begin synchronizing with Azure Active Directory. Within 24 hours, a welcome email will be sent out by Workspaces to "created" Azure Active Directory users and Azure Active Directory users that are flagged as "registered = false".   If the status is set to &quot;PAUSE&quot; or the connections to Active Directory is unsuccessful, the Active Directory connection will be disabled. Synchronization of users between Active Directory and Azure Active Directory will be halted.
        /// </summary>
        /// <param name="changeActiveDirectorySettingsStatusJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ChangeActiveDirectorySettingsStatusV30(ChangeActiveDirectorySettingsStatusJson changeActiveDirectorySettingsStatusJson)
        {
            var apiurlpath =  "/organizations/activeDirectory/settings/changeStatus";
            // Changing the status can start or halt directory synchronization on the server. The
            // effect is not immediate, so this return reports only whether the request was
            // accepted.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, changeActiveDirectorySettingsStatusJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method changeActiveDirectorySettingsStatus version 3.0 (Asynchronous)
        /// Changes the status of specified active directory settings.<br/><br/>If the status is set to &quot;CONNECTED&quot; and the connections to Active Directory is successful, then the Active Directory will begin synchronizing with Azure Active Directory. Within 24 hours, a welcome email will be sent out by Workspaces to "created" Azure Active Directory users and Azure Active Directory users that are flagged as "registered = false".   If the status is set to &quot;PAUSE&quot; or the connections to Active Directory is unsuccessful, the Active Directory connection will be disabled. Synchronization of users between Active Directory and Azure Active Directory will be halted.
        /// </summary>
        /// <param name="changeActiveDirectorySettingsStatusJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> ChangeActiveDirectorySettingsStatusV30Async(ChangeActiveDirectorySettingsStatusJson changeActiveDirectorySettingsStatusJson)
        {
            var apiurlpath =  "/organizations/activeDirectory/settings/changeStatus";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, changeActiveDirectorySettingsStatusJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method copyMembership version 3.0 (Synchronous)
        /// Copy existing user and groups to new users.
        /// </summary>
        /// <param name="copyMembershipJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson CopyMembershipV30(CopyMembershipJson copyMembershipJson)
        {
            var apiurlpath =  "/organizations/users/memberships/copy";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, copyMembershipJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method copyMembership version 3.0 (Asynchronous)
        /// Copy existing user and groups to new users.
        /// </summary>
        /// <param name="copyMembershipJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> CopyMembershipV30Async(CopyMembershipJson copyMembershipJson)
        {
            var apiurlpath =  "/organizations/users/memberships/copy";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, copyMembershipJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createDistributionList version 3.0 (Synchronous)
        /// Creates a new distribution list with the groups and/or users specified. These distribution lists are usually attached to workspace folders and allow users to easily make their files sharable across multiple users in logical groups.
        /// </summary>
        /// <param name="name">name path parameter.</param>
        /// <param name="membersJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>String</returns>
        [Obsolete]
         public String CreateDistributionListV30(String name, MembersJson membersJson)
        {
            // The name becomes a path segment as given. For example, "sales" yields
            // "/organizations/distributionLists/sales/create", and null yields
            // "/organizations/distributionLists//create".
            var apiurlpath =  "/organizations/distributionLists/" + name + "/create";
            return m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, apiurlpath, membersJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createDistributionList version 3.0 (Asynchronous)
        /// Creates a new distribution list with the groups and/or users specified. These distribution lists are usually attached to workspace folders and allow users to easily make their files sharable across multiple users in logical groups.
        /// </summary>
        /// <param name="name">name path parameter.</param>
        /// <param name="membersJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>String</returns>
        [Obsolete]
        public async Task<String> CreateDistributionListV30Async(String name, MembersJson membersJson)
        {
            // The path is built the same way as in the synchronous overload. Keep the two in step
            // if the route changes.
            var apiurlpath =  "/organizations/distributionLists/" + name + "/create";
            return await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, apiurlpath, membersJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createOrEditSAMLIDP version 3.0 (Synchronous)
        /// IMPORTANT: This call is intended only for those customers wishing to enable SAML 2.0 for SSO authentication. This call is not required for customers who are using Azure Active Directory for SSO authentication (mapping SAML 2.0 on AD is allowed when creating/updating the AD sync configuration though).<br/><br/>Create or update settings for a particular SAML IDP for the authenticating user.<br/><br/>Creates or updates one SAML 2.0 identity provider for the authenticating user's organization. The identity provider (which authenticates users via SAML 2.0) must produce a SAML 2.0 response message that contains the email address of the user in the &lt;a href='https://en.wikipedia.org/wiki/SAML_2.0#SAML_Elements' target='_blank'&gt;Attribute Statement&lt;/a&gt; element. Sample authentication request messages that could be used with Workspaces include:<br/><br/>&lt;a href='/userfile/v3/public/downloadFile?contentId=1f375bdb-6ad8-408c-ab93-ec28f4e49119'&gt;Basic&lt;/a&gt; (user email in the NameID element)<br/>&lt;a href='/userfile/v3/public/downloadFile?contentId=79a6c3ea-0ea6-4ef6-9107-d3ffa491ecd5'&gt;AD FS&lt;/a&gt; (user email in the emailaddress claim type)<br/>&lt;a href='/userfile/v3/public/downloadFile?contentId=64b85800-8232-4d8f-b358-2d9f26623616'&gt;OneLogin&lt;/a&gt; (user email in the email attribute)<br/><br/>If you want to configure support for your own IDP, you need to set a new IDP with one configuration per SAML IDP using this API. Once your IDP is configured, a request to use a multi-domain default IDP is found in the <a href='#rules'>Rules</a> resource section.<br/><br/>Error codes:<br/>SAML_CERT_NOT_VALID: Certificate format not recognized for SAML identity provider. Upload DER encoded certificate.<br/>SAML_CERT_CHAIN_NOT_VALID: Certificate chain is not valid for SAML identity provider.<br/>SAML_CERT_INVALID_SUBJECT: Certificate subject is not valid.<br/>SAML_CERT_INVALID_EXTENSIONS: Certificate extensions are not valid.<br/>SAML_CERT_HOSTNAME_NOT_MATCH: Certificate is valid, but hostname specified does not match the hostname in the certificate.<br/>SAML_CERT_EXPIRED: Certificate is valid, but has expired.<br/>SAML_CERT_INVALID_ROOT: Certificate is valid, but has an invalid root certificate.<br/>SAML_LOGOUT_URL_NOT_ALLOWED: This organization cannot use Single Logout.<br/>
        /// </summary>
        /// <param name="createOrEditSAMLIDPJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>CreateOrEditSAMLIDPResponseJson</returns>
        public CreateOrEditSAMLIDPResponseJson CreateOrEditSAMLIDPV30(CreateOrEditSAMLIDPJson createOrEditSAMLIDPJson)
        {
            var apiurlpath =  "/organizations/rules/authentication/saml/set";
            // Certificate problems come back as the error codes listed in the summary, for example
            // SAML_CERT_EXPIRED.
            return m_ApiRunner.SendAPIRequest<CreateOrEditSAMLIDPResponseJson>(RequestMethod.POST, apiurlpath, createOrEditSAMLIDPJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createOrEditSAMLIDP version 3.0 (Asynchronous)
        /// IMPORTANT: This call is intended only for those customers wishing to enable SAML 2.0 for SSO authentication. This call is not required for customers who are using Azure Active Directory for SSO authentication (mapping SAML 2.0 on AD is allowed when creating/updating the AD sync configuration though).<br/><br/>Create or update settings for a particular SAML IDP for the authenticating user.<br/><br/>Creates or updates one SAML 2.0 identity provider for the authenticating user's organization. The identity provider (which authenticates users via SAML 2.0) must produce a SAML 2.0 response message that contains the email address of the user in the &lt;a href='https://en.wikipedia.org/wiki/SAML_2.0#SAML_Elements' target='_blank'&gt;Attribute Statement&lt;/a&gt; element. Sample authentication request messages that could be used with Workspaces include:<br/><br/>&lt;a href='/userfile/v3/public/downloadFile?contentId=1f375bdb-6ad8-408c-ab93-ec28f4e49119'&gt;Basic&lt;/a&gt; (user email in the NameID element)<br/>&lt;a href='/userfile/v3/public/downloadFile?contentId=79a6c3ea-0ea6-4ef6-9107-d3ffa491ecd5'&gt;AD FS&lt;/a&gt; (user email in the emailaddress claim type)<br/>&lt;a href='/userfile/v3/public/downloadFile?contentId=64b85800-8232-4d8f-b358-2d9f26623616'&gt;OneLogin&lt;/a&gt; (user email in the email attribute)<br/><br/>If you want to configure support for your own IDP, you need to set a new IDP with one configuration per SAML IDP using this API. Once your IDP is configured, a request to use a multi-domain default IDP is found in the <a href='#rules'>Rules</a> resource section.<br/><br/>Error codes:<br/>SAML_CERT_NOT_VALID: Certificate format not recognized for SAML identity provider. Upload DER encoded certificate.<br/>SAML_CERT_CHAIN_NOT_VALID: Certificate chain is not valid for SAML identity provider.<br/>SAML_CERT_INVALID_SUBJECT: Certificate subject is not valid.<br/>SAML_CERT_INVALID_EXTENSIONS: Certificate extensions are not valid.<br/>SAML_CERT_HOSTNAME_NOT_MATCH: Certificate is valid, but hostname specified does not match the hostname in the certificate.<br/>SAML_CERT_EXPIRED: Certificate is valid, but has expired.<br/>SAML_CERT_INVALID_ROOT: Certificate is valid, but has an invalid root certificate.<br/>SAML_LOGOUT_URL_NOT_ALLOWED: This organization cannot use Single Logout.<br/>
        /// </summary>
        /// <param name="createOrEditSAMLIDPJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>CreateOrEditSAMLIDPResponseJson</returns>
        public async Task<CreateOrEditSAMLIDPResponseJson> CreateOrEditSAMLIDPV30Async(CreateOrEditSAMLIDPJson createOrEditSAMLIDPJson)
        {
            var apiurlpath =  "/organizations/rules/authentication/saml/set";
            return await m_ApiRunner.SendAPIRequestAsync<CreateOrEditSAMLIDPResponseJson>(RequestMethod.POST, apiurlpath, createOrEditSAMLIDPJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createTransaction version 3.0 (Synchronous)
        /// Create a new transaction.
        /// </summary>
        /// <returns>CreateTransactionResultJson</returns>
        public CreateTransactionResultJson CreateTransactionV30()
        {
            var apiurlpath =  "/organizations/async/transaction/create";
            // No body is sent, so null is passed as the payload. The server creates the
            // transaction from the session alone.
            return m_ApiRunner.SendAPIRequest<CreateTransactionResultJson>(RequestMethod.POST, apiurlpath, null, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createTransaction version 3.0 (Asynchronous)
        /// Create a new transaction.
        /// </summary>
        /// <returns>CreateTransactionResultJson</returns>
        public async Task<CreateTransactionResultJson> CreateTransactionV30Async()
        {
            var apiurlpath =  "/organizations/async/transaction/create";
            // The request has a null body, as in the synchronous overload.
            return await m_ApiRunner.SendAPIRequestAsync<CreateTransactionResultJson>(RequestMethod.POST, apiurlpath, null, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createUemDirectoryRef version 3.0 (Synchronous)
        /// Create user and device directory connection in Workspaces
        /// </summary>
        /// <param name="dirConnId">dirConnId path parameter.</param>
        /// <param name="addOrganizationDistributionListJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public  BulkOperationResultJson CreateUemDirectoryRefV30(String dirConnId, AddOrganizationDistributionListJson addOrganizationDistributionListJson)
        {
            // The ?? "" only makes null explicit, since C# already concatenates null as empty. A
            // null id gives "/organizations/uemDirectoryRef/" with a trailing slash. The id itself
            // is inserted unencoded.
            var apiurlpath =  "/organizations/uemDirectoryRef/" + (dirConnId ?? "");
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method createUemDirectoryRef version 3.0 (Asynchronous)
        /// Create user and device directory connection in Workspaces
        /// </summary>
        /// <param name="dirConnId">dirConnId path parameter.</param>
        /// <param name="addOrganizationDistributionListJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> CreateUemDirectoryRefV30Async(String dirConnId, AddOrganizationDistributionListJson addOrganizationDistributionListJson)
        {
            // The null handling matches the synchronous overload, so both send the same path for a
            // null or missing id.
            var apiurlpath =  "/organizations/uemDirectoryRef/" + (dirConnId ?? "");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, addOrganizationDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method deleteActiveDirectoryGroups version 3.0 (Synchronous)
        /// Bulk delete of specified Active Directory groups from the organization's Active Directory to Azure Active Directory mapping.  &lt;br/&gt;&lt;br/&gt; The response includes individual results for each group that was specified in the request. Each result is the outcome of deleting one Active Directory group (delete not successful if there was a problem for that group).  Supports paging (for AD groups as the resulting items of the API operation)
        /// </summary>
        /// <param name="deleteActiveDirectoryGroupListJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson DeleteActiveDirectoryGroupsV30(DeleteActiveDirectoryGroupListJson deleteActiveDirectoryGroupListJson)
        {
            var apiurlpath =  "/organizations/activeDirectory/groups/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, deleteActiveDirectoryGroupListJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method deleteActiveDirectoryGroups version 3.0 (Asynchronous)
        /// Bulk delete of specified Active Directory groups from the organization's Active Directory to Azure Active Directory mapping.  &lt;br/&gt;&lt;br/&gt; The response includes individual results for each group that was specified in the request. Each result is the outcome of deleting one Active Directory group (delete not successful if there was a problem for that group).  Supports paging (for AD groups as the resulting items of the API operation)
        /// </summary>
        /// <param name="deleteActiveDirectoryGroupListJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public async Task<BulkOperationResultJson> DeleteActiveDirectoryGroupsV30Async(DeleteActiveDirectoryGroupListJson deleteActiveDirectoryGroupListJson)
        {
            var apiurlpath =  "/organizations/activeDirectory/groups/delete";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, deleteActiveDirectoryGroupListJson, "application/json", APIVersion.v3_0, null, null);
        }
        
        /// <summary>
        /// API method deleteActiveDirectorySettings version 3.0 (Synchronous)
        /// Deletes active directory settings.
        /// </summary>
        /// <param name="deleteActiveDirectorySettingsJson">Request parameters going into &#39;body&#39; of the API operation</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson DeleteActiveDirectorySettingsV30(DeleteActiveDirectorySettingsJson deleteActiveDirectorySettingsJson)
        {
            var apiurlpath =  "/organizations/activeDirectory/settings/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiurlpath, deleteActiveDirectorySettingsJson, "application/json", APIVersion.v3_0, null, null);
        }
        
    }
}
