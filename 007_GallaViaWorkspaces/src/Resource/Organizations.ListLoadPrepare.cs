using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Root class for Organization endpoints
    /// </summary>
    public partial class Organizations
    {
        /// <summary>
        /// List watermarks of all email types for user's organization.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listOrganizationWatermarksJson">ListOrganizationWatermarksJson to send.</param>
        /// <returns>ItemListJson(OrganizationWatermarkConfigJson)</returns>
        public ItemListJson<OrganizationWatermarkConfigJson> ListOrganizationWatermarkV30(ListOrganizationWatermarksJson listOrganizationWatermarksJson)
        {
            // Every list call here is a POST to a fixed path with a JSON body, API version 3.0,
            // and no query or extra arguments; the sync and async overloads must keep these in
            // step.
            string endpoint = "/organizations/watermarks/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<OrganizationWatermarkConfigJson>>(RequestMethod.POST, endpoint, listOrganizationWatermarksJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List watermarks of all email types for user's organization.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listOrganizationWatermarksJson">ListOrganizationWatermarksJson to send.</param>
        /// <returns>ItemListJson(OrganizationWatermarkConfigJson)</returns>
        public Task<ItemListJson<OrganizationWatermarkConfigJson>> ListOrganizationWatermarkV30Async(ListOrganizationWatermarksJson listOrganizationWatermarksJson)
        {
            string endpoint = "/organizations/watermarks/list";
            // The task is returned directly, so exceptions thrown by the runner before it creates
            // the task appear at the call site.
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<OrganizationWatermarkConfigJson>>(RequestMethod.POST, endpoint, listOrganizationWatermarksJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all the used Workspaces containers roles in the organization
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users or manage groups permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listOrganizationWorkspaceRolesRequestJson">ListOrganizationWorkspaceRolesRequestJson to send.</param>
        /// <returns>ItemListJson(ListOrganizationWorkspaceRolesResponseJson)</returns>
        public ItemListJson<ListOrganizationWorkspaceRolesResponseJson> ListOrganizationWorkspaceRolesV30(ListOrganizationWorkspaceRolesRequestJson listOrganizationWorkspaceRolesRequestJson)
        {
            string endpoint = "/organizations/rooms/roles/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListOrganizationWorkspaceRolesResponseJson>>(RequestMethod.POST, endpoint, listOrganizationWorkspaceRolesRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List all the used Workspaces containers roles in the organization
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users or manage groups permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listOrganizationWorkspaceRolesRequestJson">ListOrganizationWorkspaceRolesRequestJson to send.</param>
        /// <returns>ItemListJson(ListOrganizationWorkspaceRolesResponseJson)</returns>
        public Task<ItemListJson<ListOrganizationWorkspaceRolesResponseJson>> ListOrganizationWorkspaceRolesV30Async(ListOrganizationWorkspaceRolesRequestJson listOrganizationWorkspaceRolesRequestJson)
        {
            string endpoint = "/organizations/rooms/roles/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListOrganizationWorkspaceRolesResponseJson>>(RequestMethod.POST, endpoint, listOrganizationWorkspaceRolesRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Retrieve the name, description and usage count of the tags used by or created by a user's organization. This API returns Segment (page and page size) with information on Seek method (next page cursor).
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listTagsJson">ListTagsJson to send.</param>
        /// <returns>PagingItemListJson(TagRecordJson)</returns>
        public PagingItemListJson<TagRecordJson> ListPagingTagsV30(ListTagsJson listTagsJson)
        {
            // The paging cursor travels inside the request and the response objects; this method
            // does not follow the pages, so the caller must issue the next call.
            string endpoint = "/organizations/tags/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<TagRecordJson>>(RequestMethod.POST, endpoint, listTagsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Retrieve the name, description and usage count of the tags used by or created by a user's organization. This API returns Segment (page and page size) with information on Seek method (next page cursor).
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listTagsJson">ListTagsJson to send.</param>
        /// <returns>PagingItemListJson(TagRecordJson)</returns>
        public Task<PagingItemListJson<TagRecordJson>> ListPagingTagsV30Async(ListTagsJson listTagsJson)
        {
            string endpoint = "/organizations/tags/list";
            // This path must stay identical to the blocking overload's path.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<TagRecordJson>>(RequestMethod.POST, endpoint, listTagsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Retrieves a list of pending number permission requests, with information about the requested permissions, the number of permissions requested, the requestor and the status of that request.  Write operations on a member's account are not permitted until the request has been processed.  An administrator must then approve or reject the request in the Administration Pages.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage Permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listPendingNumberPermissionRequestsJson">ListPendingNumberPermissionRequestsJson to send.</param>
        /// <returns>ListPendingNumberPermissionRequestsResultJson</returns>
        public ListPendingNumberPermissionRequestsResultJson ListPendingNumberPermissionRequestsV30(ListPendingNumberPermissionRequestsJson listPendingNumberPermissionRequestsJson)
        {
            // The path ends in listPending, and the server matches it as written, so keep the
            // casing.
            string endpoint = "/organizations/permissions/requests/listPending";
            return m_ApiRunner.SendAPIRequest<ListPendingNumberPermissionRequestsResultJson>(RequestMethod.POST, endpoint, listPendingNumberPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Retrieves a list of pending number permission requests, with information about the requested permissions, the number of permissions requested, the requestor and the status of that request.  Write operations on a member's account are not permitted until the request has been processed.  An administrator must then approve or reject the request in the Administration Pages.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage Permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listPendingNumberPermissionRequestsJson">ListPendingNumberPermissionRequestsJson to send.</param>
        /// <returns>ListPendingNumberPermissionRequestsResultJson</returns>
        public Task<ListPendingNumberPermissionRequestsResultJson> ListPendingNumberPermissionRequestsV30Async(ListPendingNumberPermissionRequestsJson listPendingNumberPermissionRequestsJson)
        {
            string endpoint = "/organizations/permissions/requests/listPending";
            return m_ApiRunner.SendAPIRequestAsync<ListPendingNumberPermissionRequestsResultJson>(RequestMethod.POST, endpoint, listPendingNumberPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// This API lists all organizations permission templates.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <returns>ItemListJson(PermissionTemplateResponseJson)</returns>
        public ItemListJson<PermissionTemplateResponseJson> ListPermissionTemplatesV30()
        {
            string endpoint = "/organizations/permission/templates/list";
            // The POST carries a null body because this endpoint takes no request object; pass
            // null rather than an empty object to keep the request unchanged.
            return m_ApiRunner.SendAPIRequest<ItemListJson<PermissionTemplateResponseJson>>(RequestMethod.POST, endpoint, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// This API lists all organizations permission templates.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <returns>ItemListJson(PermissionTemplateResponseJson)</returns>
        public Task<ItemListJson<PermissionTemplateResponseJson>> ListPermissionTemplatesV30Async()
        {
            string endpoint = "/organizations/permission/templates/list";
            // The body is null here as well, so that both overloads send the same request.
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<PermissionTemplateResponseJson>>(RequestMethod.POST, endpoint, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Search for people and external email addresses in a user's account. *This call provides results in up to 2 batches - entities the user has personally shared with and entities their organization has shared with.* It returns either or both of these batches in one call. If the organization is unlimited, an additional batch will be returned of people from that organization.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. User with can view and update document permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listUserPermittedEntitiesSuggestionsJson">ListUserPermittedEntitiesSuggestionsJson to send.</param>
        /// <returns>PagingItemListJson(PermittedEntitySuggestionJson)</returns>
        public PagingItemListJson<PermittedEntitySuggestionJson> ListPermittedEntitiesSuggestionsV30(ListUserPermittedEntitiesSuggestionsJson listUserPermittedEntitiesSuggestionsJson)
        {
            // This returns a paged result, so the caller drives any further pages.
            string endpoint = "/organizations/autocomplete";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<PermittedEntitySuggestionJson>>(RequestMethod.POST, endpoint, listUserPermittedEntitiesSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Search for people and external email addresses in a user's account. *This call provides results in up to 2 batches - entities the user has personally shared with and entities their organization has shared with.* It returns either or both of these batches in one call. If the organization is unlimited, an additional batch will be returned of people from that organization.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. User with can view and update document permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listUserPermittedEntitiesSuggestionsJson">ListUserPermittedEntitiesSuggestionsJson to send.</param>
        /// <returns>PagingItemListJson(PermittedEntitySuggestionJson)</returns>
        public Task<PagingItemListJson<PermittedEntitySuggestionJson>> ListPermittedEntitiesSuggestionsV30Async(ListUserPermittedEntitiesSuggestionsJson listUserPermittedEntitiesSuggestionsJson)
        {
            string endpoint = "/organizations/autocomplete";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<PermittedEntitySuggestionJson>>(RequestMethod.POST, endpoint, listUserPermittedEntitiesSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists system accounts in the organization
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users or groups permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listOrganizationSystemAccountsIdpJson">ListOrganizationSystemAccountsIdpJson to send.</param>
        /// <returns>ItemListJson(ListSystemAccountItemJson)</returns>
        public ItemListJson<ListSystemAccountItemJson> ListSystemAccountV30(ListOrganizationSystemAccountsIdpJson listOrganizationSystemAccountsIdpJson)
        {
            string endpoint = "/organizations/systemaccount/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListSystemAccountItemJson>>(RequestMethod.POST, endpoint, listOrganizationSystemAccountsIdpJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists system accounts in the organization
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users or groups permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listOrganizationSystemAccountsIdpJson">ListOrganizationSystemAccountsIdpJson to send.</param>
        /// <returns>ItemListJson(ListSystemAccountItemJson)</returns>
        public Task<ItemListJson<ListSystemAccountItemJson>> ListSystemAccountV30Async(ListOrganizationSystemAccountsIdpJson listOrganizationSystemAccountsIdpJson)
        {
            string endpoint = "/organizations/systemaccount/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListSystemAccountItemJson>>(RequestMethod.POST, endpoint, listOrganizationSystemAccountsIdpJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists transient repository/connector settings.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Allow Imports of External Documents permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listTransientConnectorSettingsJson">ListTransientConnectorSettingsJson to send.</param>
        /// <returns>ItemListJson(ListExternalRepositorySettingsResultJson)</returns>
        public ItemListJson<ListExternalRepositorySettingsResultJson> ListTransientRepositoriesSettingsInOrganizationV30(ListTransientConnectorSettingsJson listTransientConnectorSettingsJson)
        {
            string endpoint = "/organizations/transient/repositories/settings/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListExternalRepositorySettingsResultJson>>(RequestMethod.POST, endpoint, listTransientConnectorSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Lists transient repository/connector settings.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Allow Imports of External Documents permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="listTransientConnectorSettingsJson">ListTransientConnectorSettingsJson to send.</param>
        /// <returns>ItemListJson(ListExternalRepositorySettingsResultJson)</returns>
        public Task<ItemListJson<ListExternalRepositorySettingsResultJson>> ListTransientRepositoriesSettingsInOrganizationV30Async(ListTransientConnectorSettingsJson listTransientConnectorSettingsJson)
        {
            string endpoint = "/organizations/transient/repositories/settings/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListExternalRepositorySettingsResultJson>>(RequestMethod.POST, endpoint, listTransientConnectorSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Retrieves the organization aggregated usage data and statistics
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="getOrganizationBrowsingDataJson">GetOrganizationBrowsingDataJson to send.</param>
        /// <returns>OrganizationBrowsingDataJson</returns>
        public OrganizationBrowsingDataJson ListUserBrowsingDataV30(GetOrganizationBrowsingDataJson getOrganizationBrowsingDataJson)
        {
            string endpoint = "/organizations/browsing/data/list";
            return m_ApiRunner.SendAPIRequest<OrganizationBrowsingDataJson>(RequestMethod.POST, endpoint, getOrganizationBrowsingDataJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Retrieves the organization aggregated usage data and statistics
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user without any administrator permissions
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="getOrganizationBrowsingDataJson">GetOrganizationBrowsingDataJson to send.</param>
        /// <returns>OrganizationBrowsingDataJson</returns>
        public Task<OrganizationBrowsingDataJson> ListUserBrowsingDataV30Async(GetOrganizationBrowsingDataJson getOrganizationBrowsingDataJson)
        {
            string endpoint = "/organizations/browsing/data/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationBrowsingDataJson>(RequestMethod.POST, endpoint, getOrganizationBrowsingDataJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List devices by a specific user.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. organization admin or user with Manage Users permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="emailJson">EmailJson to send.</param>
        /// <returns>ListDevicesJson</returns>
        public ListDevicesJson ListUserDevicesV30(EmailJson emailJson)
        {
            string endpoint = "/organizations/users/devices/list";
            // The email object is sent as the whole JSON body; it is not placed in the query
            // string.
            return m_ApiRunner.SendAPIRequest<ListDevicesJson>(RequestMethod.POST, endpoint, emailJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List devices by a specific user.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. organization admin or user with Manage Users permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="emailJson">EmailJson to send.</param>
        /// <returns>ListDevicesJson</returns>
        public Task<ListDevicesJson> ListUserDevicesV30Async(EmailJson emailJson)
        {
            string endpoint = "/organizations/users/devices/list";
            return m_ApiRunner.SendAPIRequestAsync<ListDevicesJson>(RequestMethod.POST, endpoint, emailJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List the organization's users. This api returns Segment (page and page size) with information on Seek method (next page cursor).
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization administrator or user with Manage Users, Manage Groups permission or an account in the organization
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="getUsersJson">GetUsersJson to send.</param>
        /// <returns>PagingItemListJson(UserRecordJson)</returns>
        public PagingItemListJson<UserRecordJson> ListUsersV30(GetUsersJson getUsersJson)
        {
            // This returns a paged list, and the caller advances the cursor from the response.
            string endpoint = "/organizations/users/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<UserRecordJson>>(RequestMethod.POST, endpoint, getUsersJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// List the organization's users. This api returns Segment (page and page size) with information on Seek method (next page cursor).
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization administrator or user with Manage Users, Manage Groups permission or an account in the organization
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="getUsersJson">GetUsersJson to send.</param>
        /// <returns>PagingItemListJson(UserRecordJson)</returns>
        public Task<PagingItemListJson<UserRecordJson>> ListUsersV30Async(GetUsersJson getUsersJson)
        {
            string endpoint = "/organizations/users/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<UserRecordJson>>(RequestMethod.POST, endpoint, getUsersJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Load the data for a distribution list from a CSV file into a specified distribution list. The distribution list has to exist already.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="data">FileInfo to send.</param>
        /// <param name="transactionUUID">The UUID of the bulk operation transaction.</param>
        /// <returns>Nothing</returns>
        public void LoadDistributionListFromCsvV30(FileInfo data, string transactionUUID)
        {
            // An upload sends the file with only the transaction query parameter; no JSON body or
            // content type is passed here.
            string endpoint = "/organizations/distributionLists/load";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            // The transaction id is forwarded unchecked, so a null or repeated id reaches the
            // runner as it is.
            queryParams["transactionUUID"] = transactionUUID;
            // The runner's string result is discarded, so this method reports failure only through
            // exceptions the runner throws.
            m_ApiRunner.SendAPIUploadRequest<string>(endpoint, APIVersion.v3_0, data, queryParams, null);
        }

        /// <summary>
        /// Load the data for a distribution list from a CSV file into a specified distribution list. The distribution list has to exist already.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="data">FileInfo to send.</param>
        /// <param name="transactionUUID">The UUID of the bulk operation transaction.</param>
        /// <returns>Nothing</returns>
        public Task LoadDistributionListFromCsvV30Async(FileInfo data, string transactionUUID)
        {
            // This path must stay identical to the blocking overload's path.
            string endpoint = "/organizations/distributionLists/load";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["transactionUUID"] = transactionUUID;
            // The task is returned without an await, so an exception thrown before the upload task
            // exists is raised at the call.
            return m_ApiRunner.SendAPIUploadRequestAsync<string>(endpoint, APIVersion.v3_0, data, queryParams, null);
        }

        /// <summary>
        /// Import Organization's inbound blacklisting Policy as CSV file. The CSV might include addition of new blacklisting rules or modifications of existing rules.
        /// Format of file should be according to format spec described in policy section of admin guide.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage Users and Policy permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="data">FileInfo to send.</param>
        /// <param name="transactionUUID">The UUID of the bulk operation transaction.</param>
        /// <returns>Nothing</returns>
        public void LoadOrganizationBlacklistingFromCsvV30(FileInfo data, string transactionUUID)
        {
            // The CSV format is not checked on the client side; the file is sent exactly as the
            // FileInfo points to it.
            string endpoint = "/organizations/policy/blacklist/load";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["transactionUUID"] = transactionUUID;
            // The result is discarded, the same as in the other blocking uploads.
            m_ApiRunner.SendAPIUploadRequest<string>(endpoint, APIVersion.v3_0, data, queryParams, null);
        }

        /// <summary>
        /// Import Organization's inbound blacklisting Policy as CSV file. The CSV might include addition of new blacklisting rules or modifications of existing rules.
        /// Format of file should be according to format spec described in policy section of admin guide.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage Users and Policy permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="data">FileInfo to send.</param>
        /// <param name="transactionUUID">The UUID of the bulk operation transaction.</param>
        /// <returns>Nothing</returns>
        public Task LoadOrganizationBlacklistingFromCsvV30Async(FileInfo data, string transactionUUID)
        {
            // This path must stay identical to the blocking overload's path.
            string endpoint = "/organizations/policy/blacklist/load";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["transactionUUID"] = transactionUUID;
            return m_ApiRunner.SendAPIUploadRequestAsync<string>(endpoint, APIVersion.v3_0, data, queryParams, null);
        }

        /// <summary>
        /// Loads users from a CSV file.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="data">FileInfo to send.</param>
        /// <param name="transactionUUID">The UUID of the bulk operation transaction.</param>
        /// <returns>Nothing</returns>
        public void LoadUsersFromCsvV30(FileInfo data, string transactionUUID)
        {
            // Each call builds its own query map, so concurrent uploads share no parameter state.
            string endpoint = "/organizations/users/load";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["transactionUUID"] = transactionUUID;
            // The runner's result is discarded, so a success here returns nothing to the caller.
            m_ApiRunner.SendAPIUploadRequest<string>(endpoint, APIVersion.v3_0, data, queryParams, null);
        }

        /// <summary>
        /// Loads users from a CSV file.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="data">FileInfo to send.</param>
        /// <param name="transactionUUID">The UUID of the bulk operation transaction.</param>
        /// <returns>Nothing</returns>
        public Task LoadUsersFromCsvV30Async(FileInfo data, string transactionUUID)
        {
            // This path must stay identical to the blocking overload's path.
            string endpoint = "/organizations/users/load";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["transactionUUID"] = transactionUUID;
            return m_ApiRunner.SendAPIUploadRequestAsync<string>(endpoint, APIVersion.v3_0, data, queryParams, null);
        }

        /// <summary>
        /// Prepares Organization Aggregated Activity report and exports the results to a CSV file. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationAggregatedActivityRequestJson">OrganizationAggregatedActivityRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Stream PrepareAggregatedOrganizationActivityV30(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationAggregatedActivityRequestJson organizationAggregatedActivityRequestJson)
        {
            // The four date strings go into the query unparsed and unchecked, so their format and
            // the order of each range are left to the caller and the server.
            string endpoint = "/organizations/aggregatedOrganizationActivity/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            // Keys are set through the indexer, so a repeated key would overwrite rather than
            // throw; each of the four names is written exactly once.
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, endpoint, organizationAggregatedActivityRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Organization Aggregated Activity report and exports the results to a CSV file. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationAggregatedActivityRequestJson">OrganizationAggregatedActivityRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Task<Stream> PrepareAggregatedOrganizationActivityV30Async(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationAggregatedActivityRequestJson organizationAggregatedActivityRequestJson)
        {
            // This path must stay identical to the blocking overload's path, since both overloads
            // are meant to reach the same report.
            string endpoint = "/organizations/aggregatedOrganizationActivity/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            // The task comes straight from the runner without an await, so an exception the runner
            // throws before creating the task reaches the caller at the call, not at the await.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, endpoint, organizationAggregatedActivityRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Aggregated Report for Users and Files Documents Owned in CSV format. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationUserActivityReport.PrepareAggregatedUserDocActivityReportV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage users, manage groups or admin users can view document events
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="createAggregatedUserDocActivityReportJson">CreateAggregatedUserDocActivityReportJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Stream PrepareAggregatedUserDocActivityReportV30(string fromDate, string fromDate2, string toDate, string toDate2, CreateAggregatedUserDocActivityReportJson createAggregatedUserDocActivityReportJson)
        {
            // Report overloads that take date ranges send the range in the query string and the
            // filters in the JSON body; moving either part changes what the server receives.
            string endpoint = "/organizations/reports/userActivity/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            // Null dates are placed in the map as they are; this method does not drop or replace
            // them.
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, endpoint, createAggregatedUserDocActivityReportJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Aggregated Report for Users and Files Documents Owned in CSV format. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationUserActivityReport.PrepareAggregatedUserDocActivityReportV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage users, manage groups or admin users can view document events
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="createAggregatedUserDocActivityReportJson">CreateAggregatedUserDocActivityReportJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Task<Stream> PrepareAggregatedUserDocActivityReportV30Async(string fromDate, string fromDate2, string toDate, string toDate2, CreateAggregatedUserDocActivityReportJson createAggregatedUserDocActivityReportJson)
        {
            // This path must stay identical to the blocking overload's path.
            string endpoint = "/organizations/reports/userActivity/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, endpoint, createAggregatedUserDocActivityReportJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Internal Domain Licensing Report and exports the results to a CSV file.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage users and Organization Activity type to invoke PrepareInternalDomainLicensingReport.
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="createInternalDomainLicensingReportJson">CreateInternalDomainLicensingReportJson to send.</param>
        /// <returns>Stream</returns>
        public Stream PrepareInternalDomainLicensingReportV30(CreateInternalDomainLicensingReportJson createInternalDomainLicensingReportJson)
        {
            // Path segments are matched as written, including the capital letters in this one, so
            // keep the casing exactly as it is.
            string endpoint = "/organizations/reports/InternalDomainLicensing/csv/prepare";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, endpoint, createInternalDomainLicensingReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Prepares Internal Domain Licensing Report and exports the results to a CSV file.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with Manage users and Organization Activity type to invoke PrepareInternalDomainLicensingReport.
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="createInternalDomainLicensingReportJson">CreateInternalDomainLicensingReportJson to send.</param>
        /// <returns>Stream</returns>
        public Task<Stream> PrepareInternalDomainLicensingReportV30Async(CreateInternalDomainLicensingReportJson createInternalDomainLicensingReportJson)
        {
            // This path must match the blocking overload's path, including its casing.
            string endpoint = "/organizations/reports/InternalDomainLicensing/csv/prepare";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, endpoint, createInternalDomainLicensingReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Prepares Licensing Report and exports the results to a CSV file.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users or groups permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="createLicensingReportJson">CreateLicensingReportJson to send.</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson PrepareLicensingReportV30(CreateLicensingReportJson createLicensingReportJson)
        {
            // This report returns a bulk operation result rather than a stream, so the CSV is not
            // delivered in this response.
            string endpoint = "/organizations/reports/licensing/csv/prepare";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, endpoint, createLicensingReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Prepares Licensing Report and exports the results to a CSV file.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users or groups permission
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="createLicensingReportJson">CreateLicensingReportJson to send.</param>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> PrepareLicensingReportV30Async(CreateLicensingReportJson createLicensingReportJson)
        {
            // Keep the type argument as BulkOperationResultJson to match the blocking overload.
            string endpoint = "/organizations/reports/licensing/csv/prepare";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, endpoint, createLicensingReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Prepares Number of New Active Users in the Organization Report and exports the results to a CSV file. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationActiveUsers.PrepareNewOrganizationActiveUsersV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationActiveUsersNewRequestJson">OrganizationActiveUsersNewRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Stream PrepareNewOrganizationActiveUsersV30(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationActiveUsersNewRequestJson organizationActiveUsersNewRequestJson)
        {
            // This path must stay identical to the asynchronous overload's path.
            string endpoint = "/organizations/activeUsers/new/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, endpoint, organizationActiveUsersNewRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Number of New Active Users in the Organization Report and exports the results to a CSV file. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationActiveUsers.PrepareNewOrganizationActiveUsersV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationActiveUsersNewRequestJson">OrganizationActiveUsersNewRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Task<Stream> PrepareNewOrganizationActiveUsersV30Async(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationActiveUsersNewRequestJson organizationActiveUsersNewRequestJson)
        {
            // The task is returned directly, so runner exceptions thrown before the task exists
            // surface at the call.
            string endpoint = "/organizations/activeUsers/new/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, endpoint, organizationActiveUsersNewRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Number of Active Users of the Organization Report and exports the results to a CSV file. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationActiveUsers.PrepareOrganizationActiveUsersV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationActiveUsersRequestJson">OrganizationActiveUsersRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Stream PrepareOrganizationActiveUsersV30(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationActiveUsersRequestJson organizationActiveUsersRequestJson)
        {
            // The date-range parameters are passed through as strings without any check in this
            // method.
            string endpoint = "/organizations/activeUsers/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, endpoint, organizationActiveUsersRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Number of Active Users of the Organization Report and exports the results to a CSV file. *MOVED due to API Layer version change*
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationActiveUsers.PrepareOrganizationActiveUsersV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationActiveUsersRequestJson">OrganizationActiveUsersRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Task<Stream> PrepareOrganizationActiveUsersV30Async(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationActiveUsersRequestJson organizationActiveUsersRequestJson)
        {
            // This path must stay identical to the blocking overload's path.
            string endpoint = "/organizations/activeUsers/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, endpoint, organizationActiveUsersRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares a report for retrieving all organization's activities by date time range. Can be filtered by email addresses of users and activity types. Returns the number of pages created.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users, manage groups or admin users can view document events
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="organizationAllActivitiesRequestJson">OrganizationAllActivitiesRequestJson to send.</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson PrepareOrganizationAllActivitiesReportV30(OrganizationAllActivitiesRequestJson organizationAllActivitiesRequestJson)
        {
            // This returns a bulk operation result rather than a stream, like the licensing
            // report.
            string endpoint = "/organizations/allActivities/csv/prepare";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, endpoint, organizationAllActivitiesRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Prepares a report for retrieving all organization's activities by date time range. Can be filtered by email addresses of users and activity types. Returns the number of pages created.
        /// **Available since 3.0 release of document api version.**
        /// - AUTHORIZATION: Required. Organization admin or user with manage users, manage groups or admin users can view document events
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="organizationAllActivitiesRequestJson">OrganizationAllActivitiesRequestJson to send.</param>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> PrepareOrganizationAllActivitiesReportV30Async(OrganizationAllActivitiesRequestJson organizationAllActivitiesRequestJson)
        {
            // This path must stay identical to the blocking overload's path.
            string endpoint = "/organizations/allActivities/csv/prepare";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, endpoint, organizationAllActivitiesRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Prepares Number of Inactive Users of the Organization Report and exports the results to a CSV file. *MOVED due to API Layer version change*.
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationInactiveUsers.PrepareOrganizationInactiveUsersV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationInactiveUsersRequestJson">OrganizationInactiveUsersRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Stream PrepareOrganizationInactiveUsersV30(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationInactiveUsersRequestJson organizationInactiveUsersRequestJson)
        {
            // The date ranges go into the query string and the filters go into the body, the same
            // as the other obsolete report overloads.
            string endpoint = "/organizations/inactiveUsers/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, endpoint, organizationInactiveUsersRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Prepares Number of Inactive Users of the Organization Report and exports the results to a CSV file. *MOVED due to API Layer version change*.
        /// **Available since 3.0 release of document api version. This overloading of the API is deprecated, please use the OrganizationInactiveUsers.PrepareOrganizationInactiveUsersV30Async/ v3.0 version of this endpoint instead.**
        /// - AUTHORIZATION: Required. Organization Administrator
        /// - RATE LIMITED: 10 requests per second per user.
        /// </summary>
        /// <param name="fromDate">Start date for the first date range</param>
        /// <param name="fromDate2">Start date of a second date range, for comparison purposes</param>
        /// <param name="toDate">End date for the first date range</param>
        /// <param name="toDate2">End date of a second date range, for comparison purposes</param>
        /// <param name="organizationInactiveUsersRequestJson">OrganizationInactiveUsersRequestJson to send.</param>
        /// <returns>Stream</returns>
        [Obsolete]
        public Task<Stream> PrepareOrganizationInactiveUsersV30Async(string fromDate, string fromDate2, string toDate, string toDate2, OrganizationInactiveUsersRequestJson organizationInactiveUsersRequestJson)
        {
            // This path must stay identical to the blocking overload's path.
            string endpoint = "/organizations/inactiveUsers/csv/prepare";
            Dictionary<string, object> queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, endpoint, organizationInactiveUsersRequestJson, "application/json", APIVersion.v3_0, queryParams, null);
        }
    }
}
