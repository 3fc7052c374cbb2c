using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Organization oriented API including 'directory connector', 'domains', 'external access', 'groups' and 'devices'
    /// </summary>
    public partial class Organizations
    {
        /// <summary>
        /// By using this API, the Appliance validates License while installing the appliance.
        /// </summary>
        public Task<BulkOperationResultJson> InstallApplianceV30Async(ApplianceInstallJson applianceInstallJson)
        {
            // The singular "appliance" segment separates this endpoint from the obsolete plural
            // one. The request type is ApplianceInstallJson, not AppliancesInstallJson, and the
            // two cannot be swapped.
            string relativeUrl = "/organizations/appliance/install";
            // The request is sent with POST, like every call in this class. Version v3_0 is passed
            // explicitly, so the sync and async methods of a pair stay on the same API version
            // only while both carry the same value.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, relativeUrl, applianceInstallJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// By using this API, the Appliance validates License while installing the appliances.
        /// </summary>
        [System.Obsolete]
        public BulkOperationResultJson InstallAppliancesV30(AppliancesInstallJson appliancesInstallJson)
        {
            // The obsolete plural form posts to "/organizations/appliances/install", and the
            // non-obsolete single-appliance method posts to ".../appliance/install". Only the
            // single form offers just an async method, so moving callers off the obsolete API also
            // moves them from blocking to task-based calls.
            string relativeUrl = "/organizations/appliances/install";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, relativeUrl, appliancesInstallJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// By using this API, the Appliance validates License while installing the appliances.
        /// </summary>
        [System.Obsolete]
        public Task<BulkOperationResultJson> InstallAppliancesV30Async(AppliancesInstallJson appliancesInstallJson)
        {
            // The URL must match the sync obsolete method's URL exactly. The pair differs only in
            // whether the caller blocks.
            string relativeUrl = "/organizations/appliances/install";
            // The task from the runner is returned directly, without async or await. No state
            // machine is created, and anything thrown while the request is being built travels as
            // the runner produces it.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, relativeUrl, appliancesInstallJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Check if Active Directory settings are defined in the organization. <br />
        /// If the request didn't include the server settings IsActiveDirectoryConfigured value will be false. <br />
        /// Otherwise, the request will return true.
        /// </summary>
        public IsActiveDirectoryConfiguredResultJson IsActiveDirectorySettingsEnabledV30(IsActiveDirectorySettingsEnabledJson isActiveDirectorySettingsEnabledJson)
        {
            // The request body decides the reported flag, as the summary above describes. The same
            // POST can therefore return false or true depending on whether server settings are
            // included.
            string relativeUrl = "/organizations/activeDirectory/isEnabled";
            return m_ApiRunner.SendAPIRequest<IsActiveDirectoryConfiguredResultJson>(RequestMethod.POST, relativeUrl, isActiveDirectorySettingsEnabledJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Check if Active Directory settings are defined in the organization. <br />
        /// If the request didn't include the server settings IsActiveDirectoryConfigured value will be false. <br />
        /// Otherwise, the request will return true.
        /// </summary>
        public Task<IsActiveDirectoryConfiguredResultJson> IsActiveDirectorySettingsEnabledV30Async(IsActiveDirectorySettingsEnabledJson isActiveDirectorySettingsEnabledJson)
        {
            string relativeUrl = "/organizations/activeDirectory/isEnabled";
            return m_ApiRunner.SendAPIRequestAsync<IsActiveDirectoryConfiguredResultJson>(RequestMethod.POST, relativeUrl, isActiveDirectorySettingsEnabledJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Check if user is allowed to update pin code
        /// </summary>
        public UserPinJson IsPinUpdateAllowedV30(EmailJson emailJson)
        {
            // The email body picks the user whose pin-update permission is checked. The path sits
            // under users/devices rather than activeDirectory.
            string relativeUrl = "/organizations/users/devices/pinUpdateAllowed";
            return m_ApiRunner.SendAPIRequest<UserPinJson>(RequestMethod.POST, relativeUrl, emailJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Check if user is allowed to update pin code
        /// </summary>
        public Task<UserPinJson> IsPinUpdateAllowedV30Async(EmailJson emailJson)
        {
            string relativeUrl = "/organizations/users/devices/pinUpdateAllowed";
            return m_ApiRunner.SendAPIRequestAsync<UserPinJson>(RequestMethod.POST, relativeUrl, emailJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List groups retrieved from an external directory connector server in an organization.
        /// </summary>
        public PagingItemListJson<ActiveDirectoryGroupInfoJson> ListActiveDirectoryGroupsV30(ListActiveDirectoryGroupsJson listActiveDirectoryGroupsJson)
        {
            // The result is a paging list, unlike the settings list below, which returns a plain
            // item list. Callers must handle paging here.
            string relativeUrl = "/organizations/activeDirectory/groups/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<ActiveDirectoryGroupInfoJson>>(RequestMethod.POST, relativeUrl, listActiveDirectoryGroupsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List groups retrieved from an external directory connector server in an organization.
        /// </summary>
        public Task<PagingItemListJson<ActiveDirectoryGroupInfoJson>> ListActiveDirectoryGroupsV30Async(ListActiveDirectoryGroupsJson listActiveDirectoryGroupsJson)
        {
            string relativeUrl = "/organizations/activeDirectory/groups/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ActiveDirectoryGroupInfoJson>>(RequestMethod.POST, relativeUrl, listActiveDirectoryGroupsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List active directory settings in an organization.
        /// </summary>
        public ItemListJson<ActiveDirectorySettingsJson> ListActiveDirectorySettingsV30()
        {
            // Each sync method and its Async twin hard-code the same relative URL separately.
            // Editing one without the other makes the two methods query different endpoints.
            string relativeUrl = "/organizations/activeDirectory/settings/list";
            // The parameterless list operations still use POST with a null body and still declare
            // "application/json". Keeping them on POST matches the rest of the organization
            // endpoints, so switching one to GET would change the request the server receives.
            return m_ApiRunner.SendAPIRequest<ItemListJson<ActiveDirectorySettingsJson>>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List active directory settings in an organization.
        /// </summary>
        public Task<ItemListJson<ActiveDirectorySettingsJson>> ListActiveDirectorySettingsV30Async()
        {
            string relativeUrl = "/organizations/activeDirectory/settings/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ActiveDirectorySettingsJson>>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List BES settings in an organization.
        /// </summary>
        public ItemListJson<ListBesSettingsResultJson> ListBesSettingsV30(ListBesSettingsRequestJson listBesSettingsRequestJson)
        {
            // BES settings take a request body, unlike the parameterless settings lists in this
            // class.
            string relativeUrl = "/organizations/bes/settings/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListBesSettingsResultJson>>(RequestMethod.POST, relativeUrl, listBesSettingsRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List BES settings in an organization.
        /// </summary>
        public Task<ItemListJson<ListBesSettingsResultJson>> ListBesSettingsV30Async(ListBesSettingsRequestJson listBesSettingsRequestJson)
        {
            string relativeUrl = "/organizations/bes/settings/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListBesSettingsResultJson>>(RequestMethod.POST, relativeUrl, listBesSettingsRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// The same request and response shape is used as for the visitors default permission
        /// below. Only the "contributors" path segment decides which template comes back.
        /// </summary>
        public PermissionTemplatePayloadJson ListDefaultContributorsPermissionForShareV30()
        {
            // A null body is sent because the endpoint takes no filter. The role is chosen
            // entirely by the path.
            string relativeUrl = "/organizations/permission/default/contributors/share/list";
            return m_ApiRunner.SendAPIRequest<PermissionTemplatePayloadJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }
        
        /// <summary>
        /// The async twin must keep the same "contributors" path as the sync method.
        /// </summary>
        public Task<PermissionTemplatePayloadJson> ListDefaultContributorsPermissionForShareV30Async()
        {
            string relativeUrl = "/organizations/permission/default/contributors/share/list";
            return m_ApiRunner.SendAPIRequestAsync<PermissionTemplatePayloadJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// This API will return Organization payload only if SupportExchangePermissions organization setting in true.<br />
        /// </summary>
        public PermissionTemplatePayloadJson ListDefaultExchangePermissionsV30()
        {
            // The summary above ties the returned payload to an organization setting. The call
            // itself sends no body and cannot tell the server which setting to use.
            string relativeUrl = "/organizations/permission/default/exchange/list";
            return m_ApiRunner.SendAPIRequest<PermissionTemplatePayloadJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// This API will return Organization payload only if SupportExchangePermissions organization setting in true.<br />
        /// </summary>
        public Task<PermissionTemplatePayloadJson> ListDefaultExchangePermissionsV30Async()
        {
            string relativeUrl = "/organizations/permission/default/exchange/list";
            return m_ApiRunner.SendAPIRequestAsync<PermissionTemplatePayloadJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Apart from the "visitors" segment, this matches the contributors method. The returned
        /// PermissionTemplatePayloadJson gives no sign of which role it describes.
        /// </summary>
        public PermissionTemplatePayloadJson ListDefaultVisitorsPermissionForShareV30()
        {
            // Swapping this segment with "contributors" would still compile and deserialize,
            // because the response type is identical.
            string relativeUrl = "/organizations/permission/default/visitors/share/list";
            return m_ApiRunner.SendAPIRequest<PermissionTemplatePayloadJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// The async twin of the visitors call must keep the same path.
        /// </summary>
        public Task<PermissionTemplatePayloadJson> ListDefaultVisitorsPermissionForShareV30Async()
        {
            string relativeUrl = "/organizations/permission/default/visitors/share/list";
            return m_ApiRunner.SendAPIRequestAsync<PermissionTemplatePayloadJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List default permissions in an organization.
        /// </summary>
        public DefaultWorkspacePermissionsJson ListDefaultWorkspacePermissionsV30()
        {
            // This returns DefaultWorkspacePermissionsJson, not the permission template type used
            // by the share and exchange defaults, so the results cannot be combined.
            string relativeUrl = "/organizations/permission/default/workspace/list";
            return m_ApiRunner.SendAPIRequest<DefaultWorkspacePermissionsJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List default permissions in an organization.
        /// </summary>
        public Task<DefaultWorkspacePermissionsJson> ListDefaultWorkspacePermissionsV30Async()
        {
            string relativeUrl = "/organizations/permission/default/workspace/list";
            return m_ApiRunner.SendAPIRequestAsync<DefaultWorkspacePermissionsJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List DistributionLists
        /// </summary>
        public PagingItemListJson<DistributionListJson> ListDistrbutionListsV30(ListDistributionlistsJson listDistributionlistsJson)
        {
            // The method name is misspelled ("Distrbution"), but the URL is spelled correctly.
            // Renaming the method breaks callers, while the endpoint is unaffected.
            string relativeUrl = "/organizations/distributionLists/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DistributionListJson>>(RequestMethod.POST, relativeUrl, listDistributionlistsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List DistributionLists
        /// </summary>
        public Task<PagingItemListJson<DistributionListJson>> ListDistrbutionListsV30Async(ListDistributionlistsJson listDistributionlistsJson)
        {
            string relativeUrl = "/organizations/distributionLists/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DistributionListJson>>(RequestMethod.POST, relativeUrl, listDistributionlistsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List one or more DistributionLists, this operation will return each list as an array of emails 
        /// and an array of errors for lists that couldn't be retrieved
        /// </summary>
        public ItemListJson<DistributionListJson> ListDistributionListsByNameV30(ListDistributionListsByNameJson listDistributionListsByNameJson)
        {
            // The by-name endpoint returns an ItemListJson without paging, while the general list
            // above pages. The two cannot share result-handling code without adapting for this.
            string relativeUrl = "/organizations/distributionLists/listByName";
            return m_ApiRunner.SendAPIRequest<ItemListJson<DistributionListJson>>(RequestMethod.POST, relativeUrl, listDistributionListsByNameJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List one or more DistributionLists, this operation will return each list as an array of emails 
        /// and an array of errors for lists that couldn't be retrieved
        /// </summary>
        public Task<ItemListJson<DistributionListJson>> ListDistributionListsByNameV30Async(ListDistributionListsByNameJson listDistributionListsByNameJson)
        {
            string relativeUrl = "/organizations/distributionLists/listByName";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<DistributionListJson>>(RequestMethod.POST, relativeUrl, listDistributionListsByNameJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List domains using paging in an organization. Supports filter by internal or external domains.
        /// </summary>
        public PagingItemListJson<DomainJson> ListDomainsV30(ListDomainsJson listDomainsJson)
        {
            // Any internal or external filter travels inside ListDomainsJson. The URL is the same
            // for both kinds of domain.
            string relativeUrl = "/organizations/domains/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DomainJson>>(RequestMethod.POST, relativeUrl, listDomainsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List domains using paging in an organization. Supports filter by internal or external domains.
        /// </summary>
        public Task<PagingItemListJson<DomainJson>> ListDomainsV30Async(ListDomainsJson listDomainsJson)
        {
            string relativeUrl = "/organizations/domains/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DomainJson>>(RequestMethod.POST, relativeUrl, listDomainsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List connectors in an organization.
        /// </summary>
        public ItemListJson<ListExternalConnectorsResultJson> ListExternalConnectorsV30(ListExternalConnectorsJson listExternalConnectorsJson)
        {
            // Connector results come as ItemListJson without paging. Any filter is carried in the
            // request body.
            string relativeUrl = "/organizations/connectors/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListExternalConnectorsResultJson>>(RequestMethod.POST, relativeUrl, listExternalConnectorsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List connectors in an organization.
        /// </summary>
        public Task<ItemListJson<ListExternalConnectorsResultJson>> ListExternalConnectorsV30Async(ListExternalConnectorsJson listExternalConnectorsJson)
        {
            string relativeUrl = "/organizations/connectors/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListExternalConnectorsResultJson>>(RequestMethod.POST, relativeUrl, listExternalConnectorsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List transient settings related to an external repository in an organization.
        /// </summary>
        public ItemListJson<ListTransientRepositorySettingsResultJson> ListExternalRepositoriesSettingsV30(ListTransientRepositoriesSettingsJson listTransientRepositoriesSettingsJson)
        {
            // The transient overload picks this endpoint. Its result item type also differs from
            // the external overload, so code that reads the items must follow the same argument
            // type.
            string relativeUrl = "/organizations/transient/settings/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListTransientRepositorySettingsResultJson>>(RequestMethod.POST, relativeUrl, listTransientRepositoriesSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List transient settings related to an external repository in an organization.
        /// </summary>
        public Task<ItemListJson<ListTransientRepositorySettingsResultJson>> ListExternalRepositoriesSettingsV30Async(ListTransientRepositoriesSettingsJson listTransientRepositoriesSettingsJson)
        {
            string relativeUrl = "/organizations/transient/settings/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListTransientRepositorySettingsResultJson>>(RequestMethod.POST, relativeUrl, listTransientRepositoriesSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List settings of an external repository in an organization.
        /// </summary>
        public ItemListJson<ListExternalRepositorySettingsResultJson> ListExternalRepositoriesSettingsV30(ListExternalRepositoriesSettingsJson listExternalRepositoriesSettingsJson)
        {
            // This overload shares its name with the transient-settings overload above but posts
            // to "/organizations/external/settings/list" rather than
            // "/organizations/transient/settings/list". The compiler picks the endpoint from the
            // argument's static type, so changing a variable's declared type silently switches
            // which repository settings are returned. A literal null argument matches both
            // overloads equally and will not compile without a cast.
            string relativeUrl = "/organizations/external/settings/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListExternalRepositorySettingsResultJson>>(RequestMethod.POST, relativeUrl, listExternalRepositoriesSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List settings of an external repository in an organization.
        /// </summary>
        public Task<ItemListJson<ListExternalRepositorySettingsResultJson>> ListExternalRepositoriesSettingsV30Async(ListExternalRepositoriesSettingsJson listExternalRepositoriesSettingsJson)
        {
            string relativeUrl = "/organizations/external/settings/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListExternalRepositorySettingsResultJson>>(RequestMethod.POST, relativeUrl, listExternalRepositoriesSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Lists the details of all the external repositories in an organization.
        /// </summary>
        public ItemListJson<ListExternalRepositorySimpleDataResultJson> ListExternalRepositoriesSimpleDataV30(ListSimpleDataExternalRepositoriesSettingsJson listSimpleDataExternalRepositoriesSettingsJson)
        {
            // "simple" in the path separates this from the full external settings list. It also
            // has its own request and result types.
            string relativeUrl = "/organizations/external/settings/simple/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListExternalRepositorySimpleDataResultJson>>(RequestMethod.POST, relativeUrl, listSimpleDataExternalRepositoriesSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Lists the details of all the external repositories in an organization.
        /// </summary>
        public Task<ItemListJson<ListExternalRepositorySimpleDataResultJson>> ListExternalRepositoriesSimpleDataV30Async(ListSimpleDataExternalRepositoriesSettingsJson listSimpleDataExternalRepositoriesSettingsJson)
        {
            string relativeUrl = "/organizations/external/settings/simple/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListExternalRepositorySimpleDataResultJson>>(RequestMethod.POST, relativeUrl, listSimpleDataExternalRepositoriesSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List IDP settings in an organization.
        /// </summary>
        public ItemListJson<ListIdpSettingsResultItemJson> ListIdpSettingsV30(ListIdpSettingsJson listIdpSettingsJson)
        {
            // IDP settings come as an item list of ListIdpSettingsResultItemJson. The request body
            // carries any narrowing of the results.
            string relativeUrl = "/organizations/idp/settings/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListIdpSettingsResultItemJson>>(RequestMethod.POST, relativeUrl, listIdpSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List IDP settings in an organization.
        /// </summary>
        public Task<ItemListJson<ListIdpSettingsResultItemJson>> ListIdpSettingsV30Async(ListIdpSettingsJson listIdpSettingsJson)
        {
            string relativeUrl = "/organizations/idp/settings/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListIdpSettingsResultItemJson>>(RequestMethod.POST, relativeUrl, listIdpSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List MC internal domains in the organization.
        /// </summary>
        public ListInternalDomainsForOrganizationResponseJson ListInternalDomainsForOrganizationResponseJsonV30(ListInternalDomainsForOrganizationRequestJson listInternalDomainsForOrganizationRequestJson)
        {
            // This endpoint lists only internal domains, separate from the general domains list
            // above. It returns a dedicated response type rather than a list wrapper.
            string relativeUrl = "/organizations/internalDomains/list";
            return m_ApiRunner.SendAPIRequest<ListInternalDomainsForOrganizationResponseJson>(RequestMethod.POST, relativeUrl, listInternalDomainsForOrganizationRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List MC internal domains in the organization.
        /// </summary>
        public Task<ListInternalDomainsForOrganizationResponseJson> ListInternalDomainsForOrganizationResponseJsonV30Async(ListInternalDomainsForOrganizationRequestJson listInternalDomainsForOrganizationRequestJson)
        {
            string relativeUrl = "/organizations/internalDomains/list";
            return m_ApiRunner.SendAPIRequestAsync<ListInternalDomainsForOrganizationResponseJson>(RequestMethod.POST, relativeUrl, listInternalDomainsForOrganizationRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization Audit Logs.
        /// </summary>
        public PagingItemListJson<ListOrganizationAuditLogsResponseJson> ListOrganizationAuditLogsV30(ListOrganizationAuditLogsRequestJson listOrganizationAuditLogsRequestJson)
        {
            // Audit logs page, so a single call returns only the page that the request describes.
            string relativeUrl = "/organizations/audit/log/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<ListOrganizationAuditLogsResponseJson>>(RequestMethod.POST, relativeUrl, listOrganizationAuditLogsRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization Audit Logs.
        /// </summary>
        public Task<PagingItemListJson<ListOrganizationAuditLogsResponseJson>> ListOrganizationAuditLogsV30Async(ListOrganizationAuditLogsRequestJson listOrganizationAuditLogsRequestJson)
        {
            string relativeUrl = "/organizations/audit/log/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ListOrganizationAuditLogsResponseJson>>(RequestMethod.POST, relativeUrl, listOrganizationAuditLogsRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization Blacklist file types.
        /// </summary>
        public PagingItemListJson<ListOrganizationBlacklistingResultJson> ListOrganizationBlacklistingV30(ListOrganizationBlacklistingJson listOrganizationBlacklistingJson)
        {
            // The blacklisted file types are paged, with the page chosen by the request body.
            string relativeUrl = "/organizations/policy/blacklist/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<ListOrganizationBlacklistingResultJson>>(RequestMethod.POST, relativeUrl, listOrganizationBlacklistingJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization Blacklist file types.
        /// </summary>
        public Task<PagingItemListJson<ListOrganizationBlacklistingResultJson>> ListOrganizationBlacklistingV30Async(ListOrganizationBlacklistingJson listOrganizationBlacklistingJson)
        {
            string relativeUrl = "/organizations/policy/blacklist/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ListOrganizationBlacklistingResultJson>>(RequestMethod.POST, relativeUrl, listOrganizationBlacklistingJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// The parameterless policy overload sends no body and reads "/organizations/policy/list".
        /// It is a different endpoint from the one the per-user overload below uses, even though
        /// both return the same type.
        /// </summary>
        public OrganizationPolicyJson ListOrganizationPolicyV30()
        {
            // This must remain distinct from the document policy URL. Merging the two would make
            // both overloads return the same data.
            string relativeUrl = "/organizations/policy/list";
            return m_ApiRunner.SendAPIRequest<OrganizationPolicyJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }
        
        public Task<OrganizationPolicyJson> ListOrganizationPolicyV30Async()
        {
            string relativeUrl = "/organizations/policy/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationPolicyJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get security policies for specified users.
        /// </summary>
        public OrganizationPolicyJson ListOrganizationPolicyV30(ListOrganizationPolicyJson listOrganizationPolicyJson)
        {
            // Adding an argument moves this overload to "/organizations/policy/document/list",
            // while the parameterless overload posts to "/organizations/policy/list". Both return
            // OrganizationPolicyJson, so the compiler cannot catch a call that reaches the wrong
            // endpoint by dropping or adding the argument.
            string relativeUrl = "/organizations/policy/document/list";
            return m_ApiRunner.SendAPIRequest<OrganizationPolicyJson>(RequestMethod.POST, relativeUrl, listOrganizationPolicyJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get security policies for specified users.
        /// </summary>
        public Task<OrganizationPolicyJson> ListOrganizationPolicyV30Async(ListOrganizationPolicyJson listOrganizationPolicyJson)
        {
            string relativeUrl = "/organizations/policy/document/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationPolicyJson>(RequestMethod.POST, relativeUrl, listOrganizationPolicyJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Returns an object that describes the Organization's Syslog settings.
        /// </summary>
        public OrganizationSyslogSettingsJson ListOrganizationSyslogSettingsV30()
        {
            // Syslog settings come back as one object, not a list. The request is a POST with no
            // body.
            string relativeUrl = "/organizations/logging/syslog/list";
            return m_ApiRunner.SendAPIRequest<OrganizationSyslogSettingsJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Returns an object that describes the Organization's Syslog settings.
        /// </summary>
        public Task<OrganizationSyslogSettingsJson> ListOrganizationSyslogSettingsV30Async()
        {
            string relativeUrl = "/organizations/logging/syslog/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationSyslogSettingsJson>(RequestMethod.POST, relativeUrl, null, "application/json", APIVersion.v3_0);
        }
    }
}
