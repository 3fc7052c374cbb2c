using System;
using System.IO;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Core;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    ///Product: BWS
    ///Feature Set: Iapp
    ///Functional Field: BESX Provisioning
    /// <br/><br/>
    ///EMM Iapp API was added to introduce an easier way for EMM Providers to provision new tenants into BWS
    /// </summary>
    public class Iapp
    {
        /// <summary>
        /// Readonly, so the connection and session are fixed for the lifetime of this object.
        /// </summary>
        private readonly ApiRunner m_ApiRunner;

        /// <summary>
        /// Class to perform REST API requests
        /// </summary>
        /// <param name="connection">IConnection to use for HTTP requests</param>
        /// <param name="sessionCallbacks">IApiSession to use for authentication</param>
        public Iapp(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            // Every call in this class goes through this single runner, so all requests share one
            // connection and the same session callbacks.
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /// <summary>
        /// Add a new BES settings entry in DB (BES Version, BES Host, Default)<br/>
        /// Parameters validation is done and if passed BES Settings entry is added in database<br/>
        /// Verification that at least one Version and Host are valid URLs on the same domain<br/>
        /// If no item is available for version or host, a Not empty issue is raised<br/>
        /// 
        /// /iapp/bes/settings/add	POST
        /// </summary>
        public AddBesSettingsResultJson AddBesSettingsV30(AddBesSettingsIappRequestJson addBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/add";
            // All methods in the class pin APIVersion.v3_0. Changing the version means changing
            // each call site.
            return m_ApiRunner.SendAPIRequest<AddBesSettingsResultJson>(RequestMethod.POST, url_, addBesSettingsIappRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Add a new BES settings entry in DB (BES Version, BES Host, Default)<br/>
        /// Parameters validation is done and if passed BES Settings entry is added in database<br/>
        /// Verification that at least one Version and Host are valid URLs on the same domain<br/>
        /// If no item is available for version or host, a Not empty issue is raised<br/>
        /// 
        /// /iapp/bes/settings/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<AddBesSettingsResultJson> AddBesSettingsV30Async(AddBesSettingsIappRequestJson addBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/add";
            // The Async variants mirror the blocking ones with the same path, body and version.
            // Keep each pair in sync when editing either one.
            return m_ApiRunner.SendAPIRequestAsync<AddBesSettingsResultJson>(
                    RequestMethod.POST, url_, addBesSettingsIappRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Add an external Identity Provider's item to an Organization's existing items
        /// 
        /// /iapp/organization/identityProvider/external/addByName	POST
        /// </summary>
        public BulkOperationResultJson AddExternalIDPToOrganizationByNameV30(AddExternalIDPToOrganizationByNameJson addExternalIDPToOrganizationByNameJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/addByName";
            // The "addByName" path takes the provider by name. The sibling "/add" path takes the
            // full item fields.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, addExternalIDPToOrganizationByNameJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Add an external Identity Provider's item to an Organization's existing items
        /// 
        /// /iapp/organization/identityProvider/external/addByName	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddExternalIDPToOrganizationByNameV30Async(AddExternalIDPToOrganizationByNameJson addExternalIDPToOrganizationByNameJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/addByName";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, addExternalIDPToOrganizationByNameJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Add an external Identity Provider's item to an Organization's existing items<br/>
        /// organizationIds	Array of Number, REQUIRED	 List of Organization ids<br/>
        /// type	String, REQUIRED	External DP type : SAML, Push Device or E-mail<br/>
        /// name	String, REQUIRED	External DP name or domain<br/>
        /// pattern	String, REQUIRED	On Authentication protocol, an External Identity Provider must be <br/>
        /// specified to redirect the user to sign in. The settings defined in this<br/>
        /// Identity Provider must match the settings defined on the External Identity<br/>
        /// Provider of the organization (External domain, External Certificate and URL.<br/>
        /// Default	Boolean, REQUIRED	Indicates whether this item is the default item for this organization<br/>
        /// defaultOnExternalUsers	Boolean, REQUIRED	Indicates whether this item is the default item for this organization only <br/>
        /// for external user
        /// 
        /// /iapp/organization/identityProvider/external/add	POST
        /// </summary>
        public BulkOperationResultJson AddExternalIDPToOrganizationV30(AddExternalIDPToOrganizationJson addExternalIDPToOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, addExternalIDPToOrganizationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Add an external Identity Provider's item to an Organization's existing items<br/>
        /// organizationIds	Array of Number, REQUIRED	 List of Organization ids<br/>
        /// type	String, REQUIRED	External DP type : SAML, Push Device or E-mail<br/>
        /// name	String, REQUIRED	External DP name or domain<br/>
        /// pattern	String, REQUIRED	On Authentication protocol, an External Identity Provider must be <br/>
        /// specified to redirect the user to sign in. The settings defined in this<br/>
        /// Identity Provider must match the settings defined on the External Identity<br/>
        /// Provider of the organization (External domain, External Certificate and URL.<br/>
        /// Default	Boolean, REQUIRED	Indicates whether this item is the default item for this organization<br/>
        /// defaultOnExternalUsers	Boolean, REQUIRED	Indicates whether this item is the default item for this organization only <br/>
        /// for external user
        /// 
        /// /iapp/organization/identityProvider/external/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddExternalIDPToOrganizationV30Async(AddExternalIDPToOrganizationJson addExternalIDPToOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, addExternalIDPToOrganizationJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Add a list of iApp users to the organization<br/>
        /// If an email of an existing user is added, the existing user is changed to an iApp user switching the user type to IAPP
        /// 
        /// /iapp/iappUser/add	POST
        /// </summary>
        public BulkOperationResultJson AddIappUsersV30(AddIappUsersJson addIappUsersJson)
        {
            const string url_ = "/iapp/iappUser/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, addIappUsersJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Add a list of iApp users to the organization<br/>
        /// If an email of an existing user is added, the existing user is changed to an iApp user switching the user type to IAPP
        /// 
        /// /iapp/iappUser/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddIappUsersV30Async(AddIappUsersJson addIappUsersJson)
        {
            const string url_ = "/iapp/iappUser/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, addIappUsersJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Add a Sub-Provider to a Multi Identity Provider
        /// 
        /// /iapp/identityProvider/multi/items/add	POST
        /// </summary>
        public BulkOperationResultJson AddIdentityProviderItemToMultiIdentityProviderV30(AddIdentityProviderItemToMultiIdentityProviderJson addIdentityProviderItemToMultiIdentityProviderJson)
        {
            const string url_ = "/iapp/identityProvider/multi/items/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, addIdentityProviderItemToMultiIdentityProviderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Add a Sub-Provider to a Multi Identity Provider
        /// 
        /// /iapp/identityProvider/multi/items/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddIdentityProviderItemToMultiIdentityProviderV30Async(AddIdentityProviderItemToMultiIdentityProviderJson addIdentityProviderItemToMultiIdentityProviderJson)
        {
            const string url_ = "/iapp/identityProvider/multi/items/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, addIdentityProviderItemToMultiIdentityProviderJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Add organization's main identity provider or organization's main system account identity provider<br/>
        /// When entities are added, if default argument is true, existing default entry is set to false then newly added entity becomes "default". If Default argument is false then requested entity is added and is not the default
        /// 
        /// /iapp/systemaccount/add	POST
        /// </summary>
        public AddOrganizationSystemAccountsIdpResponseJson AddMainSystemAccountV30(AddOrganizationMainSystemAccountsIdpJson addOrganizationMainSystemAccountsIdpJson)
        {
            const string url_ = "/iapp/systemaccount/add";
            return m_ApiRunner.SendAPIRequest<AddOrganizationSystemAccountsIdpResponseJson>(RequestMethod.POST, url_, addOrganizationMainSystemAccountsIdpJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Add organization's main identity provider or organization's main system account identity provider<br/>
        /// When entities are added, if default argument is true, existing default entry is set to false then newly added entity becomes "default". If Default argument is false then requested entity is added and is not the default
        /// 
        /// /iapp/systemaccount/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<AddOrganizationSystemAccountsIdpResponseJson> AddMainSystemAccountV30Async(AddOrganizationMainSystemAccountsIdpJson addOrganizationMainSystemAccountsIdpJson)
        {
            const string url_ = "/iapp/systemaccount/add";
            return m_ApiRunner.SendAPIRequestAsync<AddOrganizationSystemAccountsIdpResponseJson>(
                    RequestMethod.POST, url_, addOrganizationMainSystemAccountsIdpJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Add OAuth Client Details
        /// 
        /// iapp/oauth/client/details/add	POST
        /// </summary>
        public BulkOperationResultJson AddOauthClientDetailsV30(OauthClientDetailsJson oauthClientDetailsJson)
        {
            const string url_ = "/iapp/oauth/client/details/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, oauthClientDetailsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Add OAuth Client Details
        /// 
        /// iapp/oauth/client/details/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddOauthClientDetailsV30Async(OauthClientDetailsJson oauthClientDetailsJson)
        {
            const string url_ = "/iapp/oauth/client/details/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, oauthClientDetailsJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Adds an organization document storage location<br/>
        /// Adding an organization document storage location for a non-existing storage provider throws an exception
        /// 
        /// /iapp/organization/document/storage/location/add	POST
        /// </summary>
        public BulkOperationResultJson AddOrganizationDocumentStorageLocationV30(AddOrganizationDocumentStorageLocationRequestJson addOrganizationDocumentStorageLocationRequestJson)
        {
            const string url_ = "/iapp/organization/document/storage/location/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, addOrganizationDocumentStorageLocationRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Adds an organization document storage location<br/>
        /// Adding an organization document storage location for a non-existing storage provider throws an exception
        /// 
        /// /iapp/organization/document/storage/location/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddOrganizationDocumentStorageLocationV30Async(AddOrganizationDocumentStorageLocationRequestJson addOrganizationDocumentStorageLocationRequestJson)
        {
            const string url_ = "/iapp/organization/document/storage/location/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, addOrganizationDocumentStorageLocationRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Used to apply tiers to an organization
        /// 
        /// /iapp/organization/tiers/addByLicenseName	POST
        /// </summary>
        public BulkOperationResultJson AddOrganizationTiersByNameV30(OrganizationTiersByNameJson organizationTiersByNameJson)
        {
            const string url_ = "/iapp/organization/tiers/addByLicenseName";
            // Tiers are matched by license name. The removeByLicenseName call uses the same
            // request type, so both operations use the same request shape.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, organizationTiersByNameJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Used to apply tiers to an organization
        /// 
        /// /iapp/organization/tiers/addByLicenseName	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> AddOrganizationTiersByNameV30Async(OrganizationTiersByNameJson organizationTiersByNameJson)
        {
            const string url_ = "/iapp/organization/tiers/addByLicenseName";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, organizationTiersByNameJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Create a new Identity Provider whether with items or without<br/>
        /// 1- Create a new single IDP without items (but can contain at least ONE item in order to be displayed in admin console like providerType or name)<br/>
        /// 2- Create a new single IDP with items<br/>
        /// 3- Create a new multi IDP without items<br/>
        /// <br/>
        /// if the database already contains items then the payload can be updated accordingly<br/>
        /// a validation of items is performed : if a GLOBAL item exists in database and is not provided in the payload then it is removed<br/>
        /// a validation of existing items is performed : for each item if it exists already in the database the details are updated accordingly<br/>
        /// else it is created in the database<br/>
        /// after validation, the database is updated and each clone on its way updates its own items via events.
        /// 
        /// /iapp/identityProvider/create	POST
        /// </summary>
        public IdentityProviderDataGetJson CreateIdentityProviderV30(IdentityProviderDataSetJson identityProviderDataSetJson)
        {
            const string url_ = "/iapp/identityProvider/create";
            return m_ApiRunner.SendAPIRequest<IdentityProviderDataGetJson>(RequestMethod.POST, url_, identityProviderDataSetJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Create a new Identity Provider whether with items or without<br/>
        /// 1- Create a new single IDP without items (but can contain at least ONE item in order to be displayed in admin console like providerType or name)<br/>
        /// 2- Create a new single IDP with items<br/>
        /// 3- Create a new multi IDP without items<br/>
        /// <br/>
        /// if the database already contains items then the payload can be updated accordingly<br/>
        /// a validation of items is performed : if a GLOBAL item exists in database and is not provided in the payload then it is removed<br/>
        /// a validation of existing items is performed : for each item if it exists already in the database the details are updated accordingly<br/>
        /// else it is created in the database<br/>
        /// after validation, the database is updated and each clone on its way updates its own items via events.
        /// 
        /// /iapp/identityProvider/create	POST
        /// </summary>
        public System.Threading.Tasks.Task<IdentityProviderDataGetJson> CreateIdentityProviderV30Async(IdentityProviderDataSetJson identityProviderDataSetJson)
        {
            const string url_ = "/iapp/identityProvider/create";
            return m_ApiRunner.SendAPIRequestAsync<IdentityProviderDataGetJson>(
                    RequestMethod.POST, url_, identityProviderDataSetJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Create a new Tier
        /// 
        /// /iapp/tiers/add	POST
        /// </summary>
        public BulkOperationResultJson CreateNewTierV30(CreateNewTierJson createNewTierJson)
        {
            const string url_ = "/iapp/tiers/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, createNewTierJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Create a new Tier
        /// 
        /// /iapp/tiers/add	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> CreateNewTierV30Async(CreateNewTierJson createNewTierJson)
        {
            const string url_ = "/iapp/tiers/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, createNewTierJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Create a new organization and one admin user<br/>
        /// Parameters validation is done and if passed new organization and his admin user is added in database<br/>
        /// Upon organization and admin user creation, an email is sent to the admin user with his login information and the link to set his password
        /// 
        /// /iapp/organization/create	POST
        /// </summary>
        public CreatedOrganizationJson CreateOrganizationV30(CreateOrganizationJson createOrganizationJson)
        {
            const string url_ = "/iapp/organization/create";
            return m_ApiRunner.SendAPIRequest<CreatedOrganizationJson>(RequestMethod.POST, url_, createOrganizationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Create a new organization and one admin user<br/>
        /// Parameters validation is done and if passed new organization and his admin user is added in database<br/>
        /// Upon organization and admin user creation, an email is sent to the admin user with his login information and the link to set his password
        /// 
        /// /iapp/organization/create	POST
        /// </summary>
        public System.Threading.Tasks.Task<CreatedOrganizationJson> CreateOrganizationV30Async(CreateOrganizationJson createOrganizationJson)
        {
            const string url_ = "/iapp/organization/create";
            return m_ApiRunner.SendAPIRequestAsync<CreatedOrganizationJson>(
                    RequestMethod.POST, url_, createOrganizationJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Create new SAML Identity Provider Settings.
        /// 
        /// /iapp/saml/createSAMLIdpSettings/	POST
        /// </summary>
        public CreateSAMLIDPSettingsResultJson CreateSAMLIdpSettingsV30(CreateSAMLIdpSettingsJson createSAMLIdpSettingsJson)
        {
            const string url_ = "/iapp/saml/createSAMLIdpSettings/";
            // The path keeps its trailing slash. Whether the server treats it the same as the form
            // without a slash is not guaranteed, so keep it exactly as it is.
            return m_ApiRunner.SendAPIRequest<CreateSAMLIDPSettingsResultJson>(RequestMethod.POST, url_, createSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Create new SAML Identity Provider Settings.
        /// 
        /// /iapp/saml/createSAMLIdpSettings/	POST
        /// </summary>
        public System.Threading.Tasks.Task<CreateSAMLIDPSettingsResultJson> CreateSAMLIdpSettingsV30Async(CreateSAMLIdpSettingsJson createSAMLIdpSettingsJson)
        {
            const string url_ = "/iapp/saml/createSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequestAsync<CreateSAMLIDPSettingsResultJson>(
                    RequestMethod.POST, url_, createSAMLIdpSettingsJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Provisions a new tenant using input parameters
        /// 
        /// /iapp/integrated/tenant	POST
        /// </summary>
        public ProvisionServiceResponseJson CreateTenantIntegratedV30(ProvisionServiceRequestJson provisionServiceRequestJson)
        {
            const string url_ = "/iapp/integrated/tenant";
            return m_ApiRunner.SendAPIRequest<ProvisionServiceResponseJson>(RequestMethod.POST, url_, provisionServiceRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Provisions a new tenant using input parameters
        /// 
        /// /iapp/integrated/tenant	POST
        /// </summary>
        public System.Threading.Tasks.Task<ProvisionServiceResponseJson> CreateTenantIntegratedV30Async(ProvisionServiceRequestJson provisionServiceRequestJson)
        {
            const string url_ = "/iapp/integrated/tenant";
            return m_ApiRunner.SendAPIRequestAsync<ProvisionServiceResponseJson>(
                    RequestMethod.POST, url_, provisionServiceRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Delete BES settings
        /// 
        /// /iapp/bes/settings/delete/	POST
        /// </summary>
        public BulkOperationResultJson DeleteBesSettingsV30(DeleteBesSettingsIappRequestJson deleteBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, deleteBesSettingsIappRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete BES settings
        /// 
        /// /iapp/bes/settings/delete/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteBesSettingsV30Async(DeleteBesSettingsIappRequestJson deleteBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, deleteBesSettingsIappRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Delete external Identity Provider's item of an Organization's existing items
        /// 
        /// /iapp/organization/identityProvider/external/delete/	POST
        /// </summary>
        public BulkOperationResultJson DeleteExternalIDPFromOrganizationV30(DeleteExternalIDPFromOrganizationJson deleteExternalIDPFromOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, deleteExternalIDPFromOrganizationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete external Identity Provider's item of an Organization's existing items
        /// 
        /// /iapp/organization/identityProvider/external/delete/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteExternalIDPFromOrganizationV30Async(DeleteExternalIDPFromOrganizationJson deleteExternalIDPFromOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, deleteExternalIDPFromOrganizationJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Delete the list of iApp users from the organization by iappUserID and the iApp user will become a free user<br/>
        /// If the free user will have no content will be removed using IT service
        /// 
        /// /iapp/iappUser/delete	POST
        /// </summary>
        public BulkOperationResultJson DeleteIappUsersV30(DeleteIappUsersJson deleteIappUsersJson)
        {
            const string url_ = "/iapp/iappUser/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, deleteIappUsersJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete the list of iApp users from the organization by iappUserID and the iApp user will become a free user<br/>
        /// If the free user will have no content will be removed using IT service
        /// 
        /// /iapp/iappUser/delete	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteIappUsersV30Async(DeleteIappUsersJson deleteIappUsersJson)
        {
            const string url_ = "/iapp/iappUser/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, deleteIappUsersJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Delete a Sub-Provider to a Multi Identity Provider
        /// 
        /// /iapp/identityProvider/multi/items/delete/	POST
        /// </summary>
        public BulkOperationResultJson DeleteIdentityProviderItemFromMultiIdentityProviderV30(DeleteIdentityProviderItemFromMultiIdentityProviderJson deleteIdentityProviderItemFromMultiIdentityProviderJson)
        {
            const string url_ = "/iapp/identityProvider/multi/items/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, deleteIdentityProviderItemFromMultiIdentityProviderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete a Sub-Provider to a Multi Identity Provider
        /// 
        /// /iapp/identityProvider/multi/items/delete/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteIdentityProviderItemFromMultiIdentityProviderV30Async(DeleteIdentityProviderItemFromMultiIdentityProviderJson deleteIdentityProviderItemFromMultiIdentityProviderJson)
        {
            const string url_ = "/iapp/identityProvider/multi/items/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, deleteIdentityProviderItemFromMultiIdentityProviderJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Delete an Identity Provider according to its name<br/>
        /// Identity provider's status is set to "Deleted" status<br/>
        /// If it is an Multi Identity Provider, all its sub-providers statuses are set to "Deleted" status too<br/>
        /// An Organization cannot be assigned to a deleted Identity Provider<br/>
        /// A deleted Multi Identity Provider's sub-provider can be used<br/>
        /// 
        /// /iapp/identityProvider/delete	POST
        /// </summary>
        public BulkOperationResultJson DeleteIdentityProviderV30(IdentityProviderNameJson identityProviderNameJson)
        {
            const string url_ = "/iapp/identityProvider/delete";
            // Per the summary, this marks the provider as Deleted rather than erasing it, and a
            // multi provider's sub-providers are marked Deleted as well.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, identityProviderNameJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete an Identity Provider according to its name<br/>
        /// Identity provider's status is set to "Deleted" status<br/>
        /// If it is an Multi Identity Provider, all its sub-providers statuses are set to "Deleted" status too<br/>
        /// An Organization cannot be assigned to a deleted Identity Provider<br/>
        /// A deleted Multi Identity Provider's sub-provider can be used<br/>
        /// 
        /// /iapp/identityProvider/delete	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteIdentityProviderV30Async(IdentityProviderNameJson identityProviderNameJson)
        {
            const string url_ = "/iapp/identityProvider/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, identityProviderNameJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Trigger to clean up an Xv3 tenant from the server<br/>
        /// If the action is "cleanUp", then the application configuration of the tenant will be removed<br/>
        /// if the tenant is not linked to any business unit<br/>
        /// If the action is "remove", then the entire tenant together with all its entities will be removed<br/>
        /// If the forced option is checked, all checks regarding the business unit, external administration will be skipped<br/>
        /// and the cleanup will be blindly applied for the given uemExternalTenantId<br/>
        /// 
        /// /iapp/integrated/tenant/{uemExternalTenantId}	DELETE
        /// </summary>
        public void DeleteIntegratedTenantV30(string uemExternalTenantId, string action = "cleanUp", bool forced = false)
        {
            // A null tenant id becomes an empty segment, so the path ends in
            // "/iapp/integrated/tenant/" and the request still goes out. The id is concatenated
            // without URL escaping, so characters such as '/' or '?' in it change the path the
            // server sees.
            var path_ = ("/iapp/integrated/tenant/" + (uemExternalTenantId ?? ""));
            // The action and forced values travel as query parameters, not in a body, because this
            // DELETE sends a null payload.
            var urlParameters_ = new System.Collections.Generic.Dictionary<string, object>();
            urlParameters_["action"] = action;
            // The bool is stored boxed as an object. How it is written into the query string, for
            // example "False" or "false", depends on how ApiRunner formats parameter values.
            urlParameters_["forced"] = forced;
            // The response is read as a string and then discarded, so the method only returns
            // normally or throws. With the defaults, the request asks for a non-forced "cleanUp",
            // which according to the summary keeps the tenant if it is still linked to a business
            // unit.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.DELETE, path_, null, "application/json", APIVersion.v3_0, null, urlParameters_);
        }

        /// <summary>
        /// Trigger to clean up an Xv3 tenant from the server<br/>
        /// If the action is "cleanUp", then the application configuration of the tenant will be removed<br/>
        /// if the tenant is not linked to any business unit<br/>
        /// If the action is "remove", then the entire tenant together with all its entities will be removed<br/>
        /// If the forced option is checked, all checks regarding the business unit, external administration will be skipped<br/>
        /// and the cleanup will be blindly applied for the given uemExternalTenantId<br/>
        /// 
        /// /iapp/integrated/tenant/{uemExternalTenantId}	DELETE
        /// </summary>
        public System.Threading.Tasks.Task DeleteIntegratedTenantV30Async(string uemExternalTenantId, string action = "cleanUp", bool forced = false)
        {
            // Same path rule as the blocking variant: a null id yields a trailing slash with no
            // id.
            var path_ = ("/iapp/integrated/tenant/" + (uemExternalTenantId ?? ""));
            var urlParameters_ = new System.Collections.Generic.Dictionary<string, object>();
            urlParameters_["action"] = action;
            urlParameters_["forced"] = forced;
            // The Task<string> is returned as a plain Task, so the response text is not available
            // to callers. Only completion or failure is observed.
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.DELETE, path_, null, "application/json", APIVersion.v3_0, null, urlParameters_);
        }

        /// <summary>
        /// Delete OAuth Client Details
        /// 
        /// /iapp/oauth/client/details/delete	POST
        /// </summary>
        public BulkOperationResultJson DeleteOauthClientDetailsV30(OauthClientIdJson oauthClientIdJson)
        {
            const string url_ = "/iapp/oauth/client/details/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, oauthClientIdJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete OAuth Client Details
        /// 
        /// /iapp/oauth/client/details/delete	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteOauthClientDetailsV30Async(OauthClientIdJson oauthClientIdJson)
        {
            const string url_ = "/iapp/oauth/client/details/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, oauthClientIdJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Delete SSO settings entry bases on UUID
        /// 
        /// /iapp/deleteSAMLIdpSettings/	POST
        /// </summary>
        public BulkOperationResultJson DeleteSAMLIdpSettingsV30(DeleteSAMLIdpSettingsJson deleteSAMLIdpSettingsJson)
        {
            const string url_ = "/iapp/deleteSAMLIdpSettings/";
            // This path has no "/saml" segment, unlike the create and edit SAML paths, and it
            // keeps a trailing slash.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, deleteSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete SSO settings entry bases on UUID
        /// 
        /// /iapp/deleteSAMLIdpSettings/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteSAMLIdpSettingsV30Async(DeleteSAMLIdpSettingsJson deleteSAMLIdpSettingsJson)
        {
            const string url_ = "/iapp/deleteSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, deleteSAMLIdpSettingsJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Delete an existing Tier
        /// 
        /// /iapp/tiers/delete	POST
        /// </summary>
        public BulkOperationResultJson DeleteTierV30(DeleteTierJson deleteTierJson)
        {
            const string url_ = "/iapp/tiers/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, deleteTierJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Delete an existing Tier
        /// 
        /// /iapp/tiers/delete	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> DeleteTierV30Async(DeleteTierJson deleteTierJson)
        {
            const string url_ = "/iapp/tiers/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, deleteTierJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit a BES settings<br/>
        /// Parameters validation is done and if passed BES Settings entry is edited in database<br/>
        /// Verification that at least one Version and Host are valid URLs on the same domain<br/>
        /// If no item is available for version or host, a Not empty issue is raised<br/>
        /// 
        /// /iapp/bes/settings/edit/	POST
        /// </summary>
        public EditBesSettingsResultJson EditBesSettingsV30(EditBesSettingsIappRequestJson editBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/edit";
            return m_ApiRunner.SendAPIRequest<EditBesSettingsResultJson>(RequestMethod.POST, url_, editBesSettingsIappRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit a BES settings<br/>
        /// Parameters validation is done and if passed BES Settings entry is edited in database<br/>
        /// Verification that at least one Version and Host are valid URLs on the same domain<br/>
        /// If no item is available for version or host, a Not empty issue is raised<br/>
        /// 
        /// /iapp/bes/settings/edit/	POST
        /// </summary>
        public System.Threading.Tasks.Task<EditBesSettingsResultJson> EditBesSettingsV30Async(EditBesSettingsIappRequestJson editBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/edit";
            return m_ApiRunner.SendAPIRequestAsync<EditBesSettingsResultJson>(
                    RequestMethod.POST, url_, editBesSettingsIappRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Update the Global conversion policy in the database
        /// 
        /// /iapp/conversion/policy/edit/	POST
        /// </summary>
        public BulkOperationResultJson EditConversionPolicyV30(IappConversionPolicyJson iappConversionPolicyJson)
        {
            const string url_ = "/iapp/conversion/policy/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, iappConversionPolicyJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Update the Global conversion policy in the database
        /// 
        /// /iapp/conversion/policy/edit/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditConversionPolicyV30Async(IappConversionPolicyJson iappConversionPolicyJson)
        {
            const string url_ = "/iapp/conversion/policy/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, iappConversionPolicyJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit the details of an existing iApp user in the organization
        /// 
        /// /iapp/iappUser/edit	POST
        /// </summary>
        public BulkOperationResultJson EditIappUserV30(IappUserJson iappUserJson)
        {
            const string url_ = "/iapp/iappUser/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, iappUserJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit the details of an existing iApp user in the organization
        /// 
        /// /iapp/iappUser/edit	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditIappUserV30Async(IappUserJson iappUserJson)
        {
            const string url_ = "/iapp/iappUser/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, iappUserJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit OAuth Client Details
        /// 
        /// /iapp/oauth/client/details/edit	POST
        /// </summary>
        public BulkOperationResultJson EditOauthClientDetailsV30(UpdateOauthClientDetailsJson updateOauthClientDetailsJson)
        {
            const string url_ = "/iapp/oauth/client/details/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, updateOauthClientDetailsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit OAuth Client Details
        /// 
        /// /iapp/oauth/client/details/edit	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditOauthClientDetailsV30Async(UpdateOauthClientDetailsJson updateOauthClientDetailsJson)
        {
            const string url_ = "/iapp/oauth/client/details/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, updateOauthClientDetailsJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edits an existing organization document storage location resource for the organization<br/>
        /// Editing a non-existent organization document storage location throws an exception
        /// 
        /// /iapp/organization/document/storage/location/edit	POST
        /// </summary>
        public BulkOperationResultJson EditOrganizationDocumentStorageLocationV30(EditOrganizationDocumentStorageLocationRequestJson editOrganizationDocumentStorageLocationRequestJson)
        {
            const string url_ = "/iapp/organization/document/storage/location/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, editOrganizationDocumentStorageLocationRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edits an existing organization document storage location resource for the organization<br/>
        /// Editing a non-existent organization document storage location throws an exception
        /// 
        /// /iapp/organization/document/storage/location/edit	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditOrganizationDocumentStorageLocationV30Async(EditOrganizationDocumentStorageLocationRequestJson editOrganizationDocumentStorageLocationRequestJson)
        {
            const string url_ = "/iapp/organization/document/storage/location/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, editOrganizationDocumentStorageLocationRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit the Exchange policy for an organization
        /// 
        /// /iapp/organization/policy/edit/	POST
        /// </summary>
        public OrganizationPolicyJson EditOrganizationPolicyV30(EditOrganizationPolicyIappJson editOrganizationPolicyIappJson)
        {
            const string url_ = "/iapp/organization/policy/edit";
            return m_ApiRunner.SendAPIRequest<OrganizationPolicyJson>(RequestMethod.POST, url_, editOrganizationPolicyIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit the Exchange policy for an organization
        /// 
        /// /iapp/organization/policy/edit/	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationPolicyJson> EditOrganizationPolicyV30Async(EditOrganizationPolicyIappJson editOrganizationPolicyIappJson)
        {
            const string url_ = "/iapp/organization/policy/edit";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationPolicyJson>(
                    RequestMethod.POST, url_, editOrganizationPolicyIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Used to edit tier for an organization
        /// 
        /// /iapp/organization/tiers/edit	POST
        /// </summary>
        public BulkOperationResultJson EditOrganizationTiersV30(EditOrganizationTiersJson editOrganizationTiersJson)
        {
            const string url_ = "/iapp/organization/tiers/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, editOrganizationTiersJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Used to edit tier for an organization
        /// 
        /// /iapp/organization/tiers/edit	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditOrganizationTiersV30Async(EditOrganizationTiersJson editOrganizationTiersJson)
        {
            const string url_ = "/iapp/organization/tiers/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, editOrganizationTiersJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit SAML Identity Provider Settings.
        /// 
        /// /iapp/saml/editSAMLIdpSettings/	POST
        /// </summary>
        public BulkOperationResultJson EditSAMLIdpSettingsV30(EditSAMLIdpSettingsJson editSAMLIdpSettingsJson)
        {
            const string url_ = "/iapp/saml/editSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, editSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit SAML Identity Provider Settings.
        /// 
        /// /iapp/saml/editSAMLIdpSettings/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditSAMLIdpSettingsV30Async(EditSAMLIdpSettingsJson editSAMLIdpSettingsJson)
        {
            const string url_ = "/iapp/saml/editSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, editSAMLIdpSettingsJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit an existing Tier
        /// 
        /// /iapp/tiers/edit	POST
        /// </summary>
        public BulkOperationResultJson EditTierV30(EditTierJson editTierJson)
        {
            const string url_ = "/iapp/tiers/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, editTierJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit an existing Tier
        /// 
        /// /iapp/tiers/edit	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditTierV30Async(EditTierJson editTierJson)
        {
            const string url_ = "/iapp/tiers/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, editTierJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit a Policy to an organization
        /// 
        /// /iapp/rooms/policies/edit/	POST
        /// </summary>
        public BulkOperationResultJson EditWorkspacesPolicyV30(IappOrganizationWorkspacePolicyJson iappOrganizationWorkspacePolicyJson)
        {
            const string url_ = "/iapp/rooms/policies/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, iappOrganizationWorkspacePolicyJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit a Policy to an organization
        /// 
        /// /iapp/rooms/policies/edit/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> EditWorkspacesPolicyV30Async(IappOrganizationWorkspacePolicyJson iappOrganizationWorkspacePolicyJson)
        {
            const string url_ = "/iapp/rooms/policies/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, iappOrganizationWorkspacePolicyJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve BWS logs according to the organizationId.<br/>
        /// Validates input parameters. If they pass, builds the relevant dataSet, else throws a business exception due to validation errors displayed as business exception payload full of "issues"<br/>
        /// Builds up a dataset according to the input according to which user roles are enabled <br/>
        /// In case there were errors while parsing parameters, the dataset is not built <br/>
        /// Actions have to be validated against the "allowed" table (match with log message calls)
        /// 
        /// /iapp/logs/records	POST
        /// </summary>
        public PagingItemListJson<OrganizationIappUsersLogRecordJson> ExportOrganizationIappUsersLogToJsonV30(RetrieveIappLogRecordsJson retrieveIappLogRecordsJson)
        {
            const string url_ = "/iapp/logs/records";
            // The result is paged; callers needing every record must request further pages through
            // the request object.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<OrganizationIappUsersLogRecordJson>>(RequestMethod.POST, url_, retrieveIappLogRecordsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve BWS logs according to the organizationId.<br/>
        /// Validates input parameters. If they pass, builds the relevant dataSet, else throws a business exception due to validation errors displayed as business exception payload full of "issues"<br/>
        /// Builds up a dataset according to the input according to which user roles are enabled <br/>
        /// In case there were errors while parsing parameters, the dataset is not built <br/>
        /// Actions have to be validated against the "allowed" table (match with log message calls)
        /// 
        /// /iapp/logs/records	POST
        /// </summary>
        public System.Threading.Tasks.Task<PagingItemListJson<OrganizationIappUsersLogRecordJson>> ExportOrganizationIappUsersLogToJsonV30Async(RetrieveIappLogRecordsJson retrieveIappLogRecordsJson)
        {
            const string url_ = "/iapp/logs/records";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<OrganizationIappUsersLogRecordJson>>(
                    RequestMethod.POST, url_, retrieveIappLogRecordsJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve Log Authentication Links information based on the search criteria specified in the input<br/>
        /// Validates input parameters. If they pass, builds the relevant dataSet, else throws a business exception due to validation errors displayed as business exception payload full of "issues"<br/>
        /// Builds up a dataset according to the input according to which user roles are enabled <br/>
        /// In case there were errors while parsing parameters, the dataset is not built <br/>
        /// if no administrator is given as a parameter but the object type is set , then build a dataset foran administrator with the given object type <br/>
        /// if no administrator is given as a parameter but the object type is unset then build a dataset for an administrator without object type<br/>
        /// if administrator is given as a parameter but the object type is unset then build a dataset for an administrator without object type
        /// 
        /// /iapp/log/authentication/links/list	POST
        /// </summary>
        public ItemListJson<AuthenticationLinkJson> GeLogAuthenticationLinksV30(RetrieveAuthenticationLinksJson retrieveAuthenticationLinksJson)
        {
            const string url_ = "/iapp/log/authentication/links/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<AuthenticationLinkJson>>(RequestMethod.POST, url_, retrieveAuthenticationLinksJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve Log Authentication Links information based on the search criteria specified in the input<br/>
        /// Validates input parameters. If they pass, builds the relevant dataSet, else throws a business exception due to validation errors displayed as business exception payload full of "issues"<br/>
        /// Builds up a dataset according to the input according to which user roles are enabled <br/>
        /// In case there were errors while parsing parameters, the dataset is not built <br/>
        /// if no administrator is given as a parameter but the object type is set , then build a dataset foran administrator with the given object type <br/>
        /// if no administrator is given as a parameter but the object type is unset then build a dataset for an administrator without object type<br/>
        /// if administrator is given as a parameter but the object type is unset then build a dataset for an administrator without object type
        /// 
        /// /iapp/log/authentication/links/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<AuthenticationLinkJson>> GeLogAuthenticationLinksV30Async(RetrieveAuthenticationLinksJson retrieveAuthenticationLinksJson)
        {
            const string url_ = "/iapp/log/authentication/links/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<AuthenticationLinkJson>>(
                    RequestMethod.POST, url_, retrieveAuthenticationLinksJson, "application/json", 
                        APIVersion.v3_0);
        }


        /// <summary>
        /// Returns all the tags created in Content Security<br/>
        /// - Searching in the tag table by oceaniaId gives all the tags flat list<br/>
        /// <br/>
        /// On return result mapping<br/>
        /// - In oceania db, a tag is identified by a unique tenantId_tag.id<br/>
        /// - In DSM ES, tagId=tenantId_tag.id<br/>
        /// - In PDS is not documented as a single tag can have multiple occurrences in an organization because there isn't any "Add" functionality from UI<br/>
        ///   But there can be some data from upgrade to properly support this
        /// 
        /// /iapp/reports/support/organization/tags/list	POST
        /// </summary>
        public ItemListJson<TagFieldJson> GetAllTagsV30(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/tags/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<TagFieldJson>>(RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Returns all the tags created in Content Security<br/>
        /// - Searching in the tag table by oceaniaId gives all the tags flat list<br/>
        /// <br/>
        /// On return result mapping<br/>
        /// - In oceania db, a tag is identified by a unique tenantId_tag.id<br/>
        /// - In DSM ES, tagId=tenantId_tag.id<br/>
        /// - In PDS is not documented as a single tag can have multiple occurrences in an organization because there isn't any "Add" functionality from UI<br/>
        ///   But there can be some data from upgrade to properly support this
        /// 
        /// /iapp/reports/support/organization/tags/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<TagFieldJson>> GetAllTagsV30Async(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/tags/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<TagFieldJson>>(
                    RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Billing report of an Organization using the provided filters in CSV format
        /// 
        /// /iapp/reports/billing/csv/create	POST
        /// </summary>
        public Stream GetBillingReportCSVV30(CreateBillingReportJson createBillingReportJson)
        {
            const string url_ = "/iapp/reports/billing/csv/create";
            // The CSV comes back as a Stream, not a parsed object. The caller owns it and must
            // read and dispose it.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, url_, createBillingReportJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Billing report of an Organization using the provided filters in CSV format
        /// 
        /// /iapp/reports/billing/csv/create	POST
        /// </summary>
        public System.Threading.Tasks.Task<Stream> GetBillingReportCSVV30Async(CreateBillingReportJson createBillingReportJson)
        {
            const string url_ = "/iapp/reports/billing/csv/create";
            // The awaited Stream belongs to the caller and should be disposed once read.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, url_, createBillingReportJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Billing report of an Organization using the provided filters<br/>
        /// types parameter -  When this parameter is empty the service will return all the objects that are not deleted 
        /// (valid for WORKSPACE and FILE types)<br/>
        /// When the parameter "types" is filled, for each entry the service will return the objects of the requested type that are deleted in the 
        /// required period plus the objects that are not deleted. <br/>
        /// FILE type entries can be added independently but if WORKSPACE type is specified then also FILE type entries needs to be added otherwise it would throw an exception.
        /// 
        /// /iapp/reports/billing/create	POST
        /// </summary>
        public ItemListJson<BillingReportRecordJson> GetBillingReportV30(CreateBillingReportJson createBillingReportJson)
        {
            const string url_ = "/iapp/reports/billing/create";
            // Per the summary, asking for WORKSPACE without also including FILE in "types" is
            // rejected by the server.
            return m_ApiRunner.SendAPIRequest<ItemListJson<BillingReportRecordJson>>(RequestMethod.POST, url_, createBillingReportJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Billing report of an Organization using the provided filters<br/>
        /// types parameter -  When this parameter is empty the service will return all the objects that are not deleted 
        /// (valid for WORKSPACE and FILE types)<br/>
        /// When the parameter "types" is filled, for each entry the service will return the objects of the requested type that are deleted in the 
        /// required period plus the objects that are not deleted. <br/>
        /// FILE type entries can be added independently but if WORKSPACE type is specified then also FILE type entries needs to be added otherwise it would throw an exception.
        /// 
        /// /iapp/reports/billing/create	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<BillingReportRecordJson>> GetBillingReportV30Async(CreateBillingReportJson createBillingReportJson)
        {
            const string url_ = "/iapp/reports/billing/create";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<BillingReportRecordJson>>(
                    RequestMethod.POST, url_, createBillingReportJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get Box settings for management
        /// 
        /// /iapp/box/settings/get/	POST
        /// </summary>
        public GetBoxSettingsIappResultJson GetBoxSettingsV30()
        {
            const string url_ = "/iapp/box/settings/get";
            // This POST carries a null body; the server identifies the target without any input.
            return m_ApiRunner.SendAPIRequest<GetBoxSettingsIappResultJson>(RequestMethod.POST, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get Box settings for management
        /// 
        /// /iapp/box/settings/get/	POST
        /// </summary>
        public System.Threading.Tasks.Task<GetBoxSettingsIappResultJson> GetBoxSettingsV30Async()
        {
            const string url_ = "/iapp/box/settings/get";
            return m_ApiRunner.SendAPIRequestAsync<GetBoxSettingsIappResultJson>(
                    RequestMethod.POST, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Global conversion policy from the database<br/>
        /// 
        /// /iapp/conversion/policy/list/	POST
        /// </summary>
        public OrganizationConversionPolicyJson GetConversionPolicyV30(IappGetConversionPolicyJson iappGetConversionPolicyJson)
        {
            const string url_ = "/iapp/conversion/policy/list";
            return m_ApiRunner.SendAPIRequest<OrganizationConversionPolicyJson>(RequestMethod.POST, url_, iappGetConversionPolicyJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Global conversion policy from the database<br/>
        /// 
        /// /iapp/conversion/policy/list/	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationConversionPolicyJson> GetConversionPolicyV30Async(IappGetConversionPolicyJson iappGetConversionPolicyJson)
        {
            const string url_ = "/iapp/conversion/policy/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationConversionPolicyJson>(
                    RequestMethod.POST, url_, iappGetConversionPolicyJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the distribution lists of an Organization according to the organization id
        /// 
        /// /iapp/reports/support/organization/distributionList/list	POST
        /// </summary>
        public PagingItemListJson<DistributionListReportJson> GetDistributionListsReportV30(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/distributionList/list";
            // Paged result; one call returns only a single page.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DistributionListReportJson>>(RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the distribution lists of an Organization according to the organization id
        /// 
        /// /iapp/reports/support/organization/distributionList/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<PagingItemListJson<DistributionListReportJson>> GetDistributionListsReportV30Async(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/distributionList/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DistributionListReportJson>>(
                    RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get Dropbox settings for management
        /// 
        /// /iapp/dropbox/settings/get/	POST
        /// </summary>
        public GetDropboxSettingsIappResultJson GetDropboxSettingsV30()
        {
            const string url_ = "/iapp/dropbox/settings/get";
            // Null body: the request carries no parameters.
            return m_ApiRunner.SendAPIRequest<GetDropboxSettingsIappResultJson>(RequestMethod.POST, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get Dropbox settings for management
        /// 
        /// /iapp/dropbox/settings/get/	POST
        /// </summary>
        public System.Threading.Tasks.Task<GetDropboxSettingsIappResultJson> GetDropboxSettingsV30Async()
        {
            const string url_ = "/iapp/dropbox/settings/get";
            return m_ApiRunner.SendAPIRequestAsync<GetDropboxSettingsIappResultJson>(
                    RequestMethod.POST, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the exceptions reported within the given time limit
        /// 
        /// /iapp/reports/support/exception/list/bydate	POST
        /// </summary>
        public ItemListJson<IappExceptionDetailsJson> GetExceptionByDateLimitV30(GetExceptionByDateLimitIappJson getExceptionByDateLimitIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/list/bydate";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappExceptionDetailsJson>>(RequestMethod.POST, url_, getExceptionByDateLimitIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the exceptions reported within the given time limit
        /// 
        /// /iapp/reports/support/exception/list/bydate	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappExceptionDetailsJson>> GetExceptionByDateLimitV30Async(GetExceptionByDateLimitIappJson getExceptionByDateLimitIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/list/bydate";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappExceptionDetailsJson>>(
                    RequestMethod.POST, url_, getExceptionByDateLimitIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the exceptions details for a specific reference number
        /// 
        /// /iapp/reports/support/exception/list/	POST
        /// </summary>
        public IappExceptionDetailsJson GetExceptionByRefNumberV30(GetExceptionByRefNumberIappJson getExceptionByRefNumberIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/list";
            return m_ApiRunner.SendAPIRequest<IappExceptionDetailsJson>(RequestMethod.POST, url_, getExceptionByRefNumberIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the exceptions details for a specific reference number
        /// 
        /// /iapp/reports/support/exception/list/	POST
        /// </summary>
        public System.Threading.Tasks.Task<IappExceptionDetailsJson> GetExceptionByRefNumberV30Async(GetExceptionByRefNumberIappJson getExceptionByRefNumberIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/list";
            return m_ApiRunner.SendAPIRequestAsync<IappExceptionDetailsJson>(
                    RequestMethod.POST, url_, getExceptionByRefNumberIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the iOS exceptions reported within the given time limit
        /// 
        /// /iapp/reports/support/exception/ios/list/bydate	POST
        /// </summary>
        public ItemListJson<IappIOSExceptionDetailsJson> GetIOSExceptionByDateLimitV30(GetIosExceptionByDateLimitIappJson getIosExceptionByDateLimitIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/ios/list/bydate";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappIOSExceptionDetailsJson>>(RequestMethod.POST, url_, getIosExceptionByDateLimitIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the iOS exceptions reported within the given time limit
        /// 
        /// /iapp/reports/support/exception/ios/list/bydate	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappIOSExceptionDetailsJson>> GetIOSExceptionByDateLimitV30Async(GetIosExceptionByDateLimitIappJson getIosExceptionByDateLimitIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/ios/list/bydate";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappIOSExceptionDetailsJson>>(
                    RequestMethod.POST, url_, getIosExceptionByDateLimitIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the iOS exceptions reported by a given device
        /// 
        /// /iapp/reports/support/exception/ios/device/list	POST
        /// </summary>
        public ItemListJson<IappIOSExceptionDetailsJson> GetIOSExceptionByDeviceV30(GetExceptionByDeviceLimitIappJson getExceptionByDeviceLimitIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/ios/device/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappIOSExceptionDetailsJson>>(RequestMethod.POST, url_, getExceptionByDeviceLimitIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the iOS exceptions reported by a given device
        /// 
        /// /iapp/reports/support/exception/ios/device/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappIOSExceptionDetailsJson>> GetIOSExceptionByDeviceV30Async(GetExceptionByDeviceLimitIappJson getExceptionByDeviceLimitIappJson)
        {
            const string url_ = "/iapp/reports/support/exception/ios/device/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappIOSExceptionDetailsJson>>(
                    RequestMethod.POST, url_, getExceptionByDeviceLimitIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve iappUsers information from ES(direct search without triple out)<br/>
        /// 1 - retrieve the iappUser information from ES using filters provided in the input (userIds, emails...)<br/>
        /// 2 - fill in the output object with iappUsers information
        /// 
        /// /iapp/iappUser/get	POST
        /// </summary>
        public IappUserDataJson GetIappUserV30(RetrieveIappUserDataJson retrieveIappUserDataJson)
        {
            const string url_ = "/iapp/iappUser/get";
            return m_ApiRunner.SendAPIRequest<IappUserDataJson>(RequestMethod.POST, url_, retrieveIappUserDataJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve iappUsers information from ES(direct search without triple out)<br/>
        /// 1 - retrieve the iappUser information from ES using filters provided in the input (userIds, emails...)<br/>
        /// 2 - fill in the output object with iappUsers information
        /// 
        /// /iapp/iappUser/get	POST
        /// </summary>
        public System.Threading.Tasks.Task<IappUserDataJson> GetIappUserV30Async(RetrieveIappUserDataJson retrieveIappUserDataJson)
        {
            const string url_ = "/iapp/iappUser/get";
            return m_ApiRunner.SendAPIRequestAsync<IappUserDataJson>(
                    RequestMethod.POST, url_, retrieveIappUserDataJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get Identity Provider settings for an organization
        /// 
        /// /iapp/organization/identityProvider/list/	POST
        /// </summary>
        public IdentityProviderDataGetJson GetIdentityProviderForOrganizationV30(GetIdentityProviderForOrganizationJson getIdentityProviderForOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/list";
            return m_ApiRunner.SendAPIRequest<IdentityProviderDataGetJson>(RequestMethod.POST, url_, getIdentityProviderForOrganizationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get Identity Provider settings for an organization
        /// 
        /// /iapp/organization/identityProvider/list/	POST
        /// </summary>
        public System.Threading.Tasks.Task<IdentityProviderDataGetJson> GetIdentityProviderForOrganizationV30Async(GetIdentityProviderForOrganizationJson getIdentityProviderForOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/list";
            return m_ApiRunner.SendAPIRequestAsync<IdentityProviderDataGetJson>(
                    RequestMethod.POST, url_, getIdentityProviderForOrganizationJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get Identity Provider settings according to the Identity Provider Name
        /// 
        /// /iapp/identityProvider/list	POST
        /// </summary>
        public IdentityProviderDataGetJson GetIdentityProviderV30(IdentityProviderNameJson identityProviderNameJson)
        {
            const string url_ = "/iapp/identityProvider/list";
            return m_ApiRunner.SendAPIRequest<IdentityProviderDataGetJson>(RequestMethod.POST, url_, identityProviderNameJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get Identity Provider settings according to the Identity Provider Name
        /// 
        /// /iapp/identityProvider/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<IdentityProviderDataGetJson> GetIdentityProviderV30Async(IdentityProviderNameJson identityProviderNameJson)
        {
            const string url_ = "/iapp/identityProvider/list";
            return m_ApiRunner.SendAPIRequestAsync<IdentityProviderDataGetJson>(
                    RequestMethod.POST, url_, identityProviderNameJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get Identity Providers list
        /// 
        /// /iapp/identityProvider/all/list	POST
        /// </summary>
        public ItemListJson<IdentityProviderDataGetJson> GetIdentityProvidersListV30()
        {
            const string url_ = "/iapp/identityProvider/all/list";
            // Null body: this lists every identity provider without any filter.
            return m_ApiRunner.SendAPIRequest<ItemListJson<IdentityProviderDataGetJson>>(RequestMethod.POST, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get Identity Providers list
        /// 
        /// /iapp/identityProvider/all/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IdentityProviderDataGetJson>> GetIdentityProvidersListV30Async()
        {
            const string url_ = "/iapp/identityProvider/all/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IdentityProviderDataGetJson>>(
                    RequestMethod.POST, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get OAuth Client Details
        /// 
        /// /iapp/oauth/client/details/get	POST
        /// </summary>
        public OauthClientDetailsOutputJson GetOauthClientDetailsV30(OauthClientIdJson oauthClientIdJson)
        {
            const string url_ = "/iapp/oauth/client/details/get";
            return m_ApiRunner.SendAPIRequest<OauthClientDetailsOutputJson>(RequestMethod.POST, url_, oauthClientIdJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get OAuth Client Details
        /// 
        /// /iapp/oauth/client/details/get	POST
        /// </summary>
        public System.Threading.Tasks.Task<OauthClientDetailsOutputJson> GetOauthClientDetailsV30Async(OauthClientIdJson oauthClientIdJson)
        {
            const string url_ = "/iapp/oauth/client/details/get";
            return m_ApiRunner.SendAPIRequestAsync<OauthClientDetailsOutputJson>(
                    RequestMethod.POST, url_, oauthClientIdJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization data using the organization UEM external tenant id
        /// 
        /// /iapp/organization/getDataByUEMExternalTenantId	POST
        /// </summary>
        public OrganizationDataJson GetOrganizationDataByUEMExternalTenantIdV30()
        {
            const string url_ = "/iapp/organization/getDataByUEMExternalTenantId";
            // No tenant id is sent, even though the name refers to one. The server must resolve
            // the organization from the session or connection context.
            return m_ApiRunner.SendAPIRequest<OrganizationDataJson>(RequestMethod.POST, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization data using the organization UEM external tenant id
        /// 
        /// /iapp/organization/getDataByUEMExternalTenantId	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationDataJson> GetOrganizationDataByUEMExternalTenantIdV30Async()
        {
            const string url_ = "/iapp/organization/getDataByUEMExternalTenantId";
            // As in the blocking variant, no id is sent in the body.
            return m_ApiRunner.SendAPIRequestAsync<OrganizationDataJson>(
                    RequestMethod.POST, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization data using the organization's contentBoxUuid
        /// 
        /// /iapp/organization/getDataByBesUuid	POST
        /// </summary>
        public OrganizationDataJson GetOrganizationDataByUuidV30(GetOrganizationDataByUuidJson getOrganizationDataByUuidJson)
        {
            const string url_ = "/iapp/organization/getDataByBesUuid";
            return m_ApiRunner.SendAPIRequest<OrganizationDataJson>(RequestMethod.POST, url_, getOrganizationDataByUuidJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization data using the organization's contentBoxUuid
        /// 
        /// /iapp/organization/getDataByBesUuid	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationDataJson> GetOrganizationDataByUuidV30Async(GetOrganizationDataByUuidJson getOrganizationDataByUuidJson)
        {
            const string url_ = "/iapp/organization/getDataByBesUuid";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationDataJson>(
                    RequestMethod.POST, url_, getOrganizationDataByUuidJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization data using the organization id
        /// 
        /// /iapp/organization/getData	POST
        /// </summary>
        public OrganizationDataJson GetOrganizationDataV30(GetOrganizationDataJson getOrganizationDataJson)
        {
            const string url_ = "/iapp/organization/getData";
            return m_ApiRunner.SendAPIRequest<OrganizationDataJson>(RequestMethod.POST, url_, getOrganizationDataJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve organization data using the organization id
        /// 
        /// /iapp/organization/getData	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationDataJson> GetOrganizationDataV30Async(GetOrganizationDataJson getOrganizationDataJson)
        {
            const string url_ = "/iapp/organization/getData";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationDataJson>(
                    RequestMethod.POST, url_, getOrganizationDataJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the organization document storage locations for the requested organization ID<br/>
        /// Organization document storage locations are ordered by default priority
        /// 
        /// /iapp/organization/document/storage/location/list	POST
        /// </summary>
        public ItemListJson<ListOrganizationDocumentStorageLocationResponseJson> GetOrganizationDocumentStorageLocationV30(ListOrganizationDocumentStorageLocationRequestJson listOrganizationDocumentStorageLocationRequestJson)
        {
            const string url_ = "/iapp/organization/document/storage/location/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListOrganizationDocumentStorageLocationResponseJson>>(RequestMethod.POST, url_, listOrganizationDocumentStorageLocationRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the organization document storage locations for the requested organization ID<br/>
        /// Organization document storage locations are ordered by default priority
        /// 
        /// /iapp/organization/document/storage/location/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<ListOrganizationDocumentStorageLocationResponseJson>> GetOrganizationDocumentStorageLocationV30Async(ListOrganizationDocumentStorageLocationRequestJson listOrganizationDocumentStorageLocationRequestJson)
        {
            const string url_ = "/iapp/organization/document/storage/location/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListOrganizationDocumentStorageLocationResponseJson>>(
                    RequestMethod.POST, url_, listOrganizationDocumentStorageLocationRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Gets the exchange policies of an organization
        /// 
        /// /iapp/reports/support/organization/policy/exchange	POST
        /// </summary>
        public OrganizationExchangePolicyJson GetOrganizationExchangePolicyByOrgIdOrAdminV30(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/policy/exchange";
            return m_ApiRunner.SendAPIRequest<OrganizationExchangePolicyJson>(RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Gets the exchange policies of an organization
        /// 
        /// /iapp/reports/support/organization/policy/exchange	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationExchangePolicyJson> GetOrganizationExchangePolicyByOrgIdOrAdminV30Async(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/policy/exchange";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationExchangePolicyJson>(
                    RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Gets the workspace policies of an organization with the given id
        /// 
        /// /iapp/reports/support/organization/policy/workspace	POST
        /// </summary>
        public OrganizationWorkspacesPolicyJson GetOrganizationWorkspacePolicyByOrgIdOrAdminV30(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/policy/workspace";
            return m_ApiRunner.SendAPIRequest<OrganizationWorkspacesPolicyJson>(RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Gets the workspace policies of an organization with the given id
        /// 
        /// /iapp/reports/support/organization/policy/workspace	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationWorkspacesPolicyJson> GetOrganizationWorkspacePolicyByOrgIdOrAdminV30Async(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/policy/workspace";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationWorkspacesPolicyJson>(
                    RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get Organization Workspace Types
        /// 
        /// /iapp/organization/workspace/types/list	POST
        /// </summary>
        public ItemListJson<WorkspaceTypeJson> GetOrganizationWorkspaceTypesV30(GetOrganizationWorkspaceTypesJson getOrganizationWorkspaceTypesJson)
        {
            const string url_ = "/iapp/organization/workspace/types/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<WorkspaceTypeJson>>(RequestMethod.POST, url_, getOrganizationWorkspaceTypesJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get Organization Workspace Types
        /// 
        /// /iapp/organization/workspace/types/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<WorkspaceTypeJson>> GetOrganizationWorkspaceTypesV30Async(GetOrganizationWorkspaceTypesJson getOrganizationWorkspaceTypesJson)
        {
            const string url_ = "/iapp/organization/workspace/types/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<WorkspaceTypeJson>>(
                    RequestMethod.POST, url_, getOrganizationWorkspaceTypesJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get All organizations
        /// 
        /// /iapp/organization/all/list	POST
        /// </summary>
        public ItemListJson<SearchOrganizationResultJson> GetOrganizationsListV30()
        {
            const string url_ = "/iapp/organization/all/list";
            // Null body: the request asks for all organizations, without paging parameters.
            return m_ApiRunner.SendAPIRequest<ItemListJson<SearchOrganizationResultJson>>(RequestMethod.POST, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get All organizations
        /// 
        /// /iapp/organization/all/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<SearchOrganizationResultJson>> GetOrganizationsListV30Async()
        {
            const string url_ = "/iapp/organization/all/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<SearchOrganizationResultJson>>(
                    RequestMethod.POST, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// It has all the possible combinations for getting reports on Activity Logs API.<br/>
        /// We may have an optional admin user uuid, which means an organization log, or without admin user, which means all organizations on support console.<br/>
        /// The results coming from Organization's log must have the administrator's uuid associated.<br/>
        /// Display name attribute is being requested, too, to show the descriptive action instead of its code.<br/>
        /// In case of authentication links action, the types of activities are read from STORED ACTIVITIES, not from support console view. This means
        /// the operation type has to match some of these activities.<br/>
        /// 
        /// /iapp/reports/queries	POST
        /// </summary>
        public Stream GetQueriesReportsV30(QueryReportJson queryReportJson)
        {
            const string url_ = "/iapp/reports/queries";
            // The report is returned as a raw Stream, which the caller must read and dispose.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, url_, queryReportJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// It has all the possible combinations for getting reports on Activity Logs API.<br/>
        /// We may have an optional admin user uuid, which means an organization log, or without admin user, which means all organizations on support console.<br/>
        /// The results coming from Organization's log must have the administrator's uuid associated.<br/>
        /// Display name attribute is being requested, too, to show the descriptive action instead of its code.<br/>
        /// In case of authentication links action, the types of activities are read from STORED ACTIVITIES, not from support console view. This means
        /// the operation type has to match some of these activities.<br/>
        /// 
        /// /iapp/reports/queries	POST
        /// </summary>
        public System.Threading.Tasks.Task<Stream> GetQueriesReportsV30Async(QueryReportJson queryReportJson)
        {
            const string url_ = "/iapp/reports/queries";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                    RequestMethod.POST, url_, queryReportJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve a request to get an SSO settings entry bases on UUID
        /// 
        /// /iapp/saml/settings/get	POST
        /// </summary>
        public GetSAMLSettingsByUUIDResponseJson GetSAMLSettingsByUUIDV30(GetSAMLSettingsByUUIDRequestJson getSAMLSettingsByUUIDRequestJson)
        {
            const string url_ = "/iapp/saml/settings/get";
            return m_ApiRunner.SendAPIRequest<GetSAMLSettingsByUUIDResponseJson>(RequestMethod.POST, url_, getSAMLSettingsByUUIDRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve a request to get an SSO settings entry bases on UUID
        /// 
        /// /iapp/saml/settings/get	POST
        /// </summary>
        public System.Threading.Tasks.Task<GetSAMLSettingsByUUIDResponseJson> GetSAMLSettingsByUUIDV30Async(GetSAMLSettingsByUUIDRequestJson getSAMLSettingsByUUIDRequestJson)
        {
            const string url_ = "/iapp/saml/settings/get";
            return m_ApiRunner.SendAPIRequestAsync<GetSAMLSettingsByUUIDResponseJson>(
                    RequestMethod.POST, url_, getSAMLSettingsByUUIDRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the User activity report of all users of an organization using the provided filters in CSV format<br/>
        /// The returned rows for example:<br/>
        /// 1- (A) creates a Room in collab folder with (User: A) as a room admin using self delegation policy -> this creates only 2 files in the DB: 1 for the Room & 1 for the User: A private folder.<br/>
        /// 2- (A) invites (B) to the Room -> (B) will not have a file record in the DB, as he will be simulated access to the room.<br/>
        /// The returned rows may be: (FILE,ACCESS_COUNT,(A),,,,,,,(..)).
        /// (row 4 may not required atm as its similar to 1)
        /// 3- (B) creates a shared folder -> (B) will now have a file record in the DB -> and the returned rows may be: (FOLDER,ACCESS_COUNT,(B),,,,,,,(..)).
        /// 4- (A) views an item in the Room -> returns 1 rows (FILE,ACCESS_COUNT,(A),,,,,,,(..)).
        /// So:
        /// 1- The first returned row will aggregate the access counts of the user action (1+4).
        /// 2- The (FILE,ACCESS_COUNT,(B),,,,,,,(..)) row for (B) will be generated for the user, even if not all the fields will have a significant value for the entry.
        /// Showing the returned rows in a table -> will indicate that step 1 & 4 keeps adding access counts, and step 2 will be entry does not affect any user as he is not the author of created entries.(like a "useless" record).<br/>
        /// The available operation types to be searched for are:<br/>
        /// USER_ACTIVITY_ACCESS_COUNT,<br/>
        /// USER_ACTIVITY_COLLABORATOR_COUNT,<br/>
        /// USER_ACTIVITY_EXTERNAL_COLLABORATOR_COUNT,<br/>
        /// USER_ACTIVITY_DOCUMENT_STORAGE_LOCATION_COUNT,<br/>
        /// USER_ACTIVITY_DISTRIBUTION_LIST_COUNT,<br/>
        /// USER_ACTIVITY_ROOM_COUNT,<br/>
        /// USER_ACTIVITY_SPECIAL_FOLDER_COUNT,<br/>
        /// USER_ACTIVITY_PRIVATE_FOLDER_COUNT,<br/>
        /// USER_ACTIVITY_SHARED_FOLDER_COUNT,<br/>
        /// USER_ACTIVITY_EXCHANGE_FOLDER_COUNT
        /// 
        /// /iapp/reports/userActivity/csv/create	POST
        /// </summary>
        public Stream GetUserActivityReportCSVV30(CreateUserActivityReportJson createUserActivityReportJson)
        {
            const string url_ = "/iapp/reports/userActivity/csv/create";
            // The CSV report is returned as a Stream, which the caller must dispose.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, url_, createUserActivityReportJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the User activity report of all users of an organization using the provided filters in CSV format<br/>
        /// The returned rows for example:<br/>
        /// 1- (A) creates a Room in collab folder with (User: A) as a room admin using self delegation policy -> this creates only 2 files in the DB: 1 for the Room & 1 for the User: A private folder.<br/>
        /// 2- (A) invites (B) to the Room -> (B) will not have a file record in the DB, as he will be simulated access to the room.<br/>
        /// The returned rows may be: (FILE,ACCESS_COUNT,(A),,,,,,,(..)).
        /// (row 4 may not required atm as its similar to 1)
        /// 3- (B) creates a shared folder -> (B) will now have a file record in the DB -> and the returned rows may be: (FOLDER,ACCESS_COUNT,(B),,,,,,,(..)).
        /// 4- (A) views an item in the Room -> returns 1 rows (FILE,ACCESS_COUNT,(A),,,,,,,(..)).
        /// So:
        /// 1- The first returned row will aggregate the access counts of the user action (1+4).
        /// 2- The (FILE,ACCESS_COUNT,(B),,,,,,,(..)) row for (B) will be generated for the user, even if not all the fields will have a significant value for the entry.
        /// Showing the returned rows in a table -> will indicate that step 1 & 4 keeps adding access counts, and step 2 will be entry does not affect any user as he is not the author of created entries.(like a "useless" record).<br/>
        /// The available operation types to be searched for are:<br/>
        /// USER_ACTIVITY_ACCESS_COUNT,<br/>
        /// USER_ACTIVITY_COLLABORATOR_COUNT,<br/>
        /// USER_ACTIVITY_EXTERNAL_COLLABORATOR_COUNT,<br/>
        /// USER_ACTIVITY_DOCUMENT_STORAGE_LOCATION_COUNT,<br/>
        /// USER_ACTIVITY_DISTRIBUTION_LIST_COUNT,<br/>
        /// USER_ACTIVITY_ROOM_COUNT,<br/>
        /// USER_ACTIVITY_SPECIAL_FOLDER_COUNT,<br/>
        /// USER_ACTIVITY_PRIVATE_FOLDER_COUNT,<br/>
        /// USER_ACTIVITY_SHARED_FOLDER_COUNT,<br/>
        /// USER_ACTIVITY_EXCHANGE_FOLDER_COUNT
        /// 
        /// /iapp/reports/userActivity/csv/create	POST
        /// </summary>
        public System.Threading.Tasks.Task<Stream> GetUserActivityReportCSVV30Async(CreateUserActivityReportJson createUserActivityReportJson)
        {
            const string url_ = "/iapp/reports/userActivity/csv/create";
            // Async CSV download; the caller disposes the resulting Stream.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                    RequestMethod.POST, url_, createUserActivityReportJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the User activity report of all users of an organization using the provided filters
        /// 
        /// /iapp/reports/userActivity/create	POST
        /// </summary>
        public ItemListJson<UserActivityReportRecordJson> GetUserActivityReportV30(CreateUserActivityReportJson createUserActivityReportJson)
        {
            const string url_ = "/iapp/reports/userActivity/create";
            return m_ApiRunner.SendAPIRequest<ItemListJson<UserActivityReportRecordJson>>(RequestMethod.POST, url_, createUserActivityReportJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the User activity report of all users of an organization using the provided filters
        /// 
        /// /iapp/reports/userActivity/create	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<UserActivityReportRecordJson>> GetUserActivityReportV30Async(CreateUserActivityReportJson createUserActivityReportJson)
        {
            const string url_ = "/iapp/reports/userActivity/create";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<UserActivityReportRecordJson>>(
                    RequestMethod.POST, url_, createUserActivityReportJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve BES settings
        /// 
        /// /iapp/bes/settings/list/	POST
        /// </summary>
        public ItemListJson<ListBesSettingsIappResultJson> ListBesSettingsV30(ListBesSettingsIappRequestJson listBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListBesSettingsIappResultJson>>(RequestMethod.POST, url_, listBesSettingsIappRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve BES settings
        /// 
        /// /iapp/bes/settings/list/	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<ListBesSettingsIappResultJson>> ListBesSettingsV30Async(ListBesSettingsIappRequestJson listBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/bes/settings/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListBesSettingsIappResultJson>>(
                    RequestMethod.POST, url_, listBesSettingsIappRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the document actions based on the search criteria
        /// 
        /// /iapp/reports/support/document/actions/list	POST
        /// </summary>
        public ItemListJson<IappDocumentActionJson> ListDocumentActionsV30(ListDocumentActionsIappJson listDocumentActionsIappJson)
        {
            const string url_ = "/iapp/reports/support/document/actions/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappDocumentActionJson>>(RequestMethod.POST, url_, listDocumentActionsIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the document actions based on the search criteria
        /// 
        /// /iapp/reports/support/document/actions/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappDocumentActionJson>> ListDocumentActionsV30Async(ListDocumentActionsIappJson listDocumentActionsIappJson)
        {
            const string url_ = "/iapp/reports/support/document/actions/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappDocumentActionJson>>(
                    RequestMethod.POST, url_, listDocumentActionsIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves list of domain based users
        /// 
        /// /iapp/reports/support/domain/users/list	POST
        /// </summary>
        public PagingItemListJson<IappDomainUserOutputJson> ListDomainUsersV30(ListDomainUsersIappJson listDomainUsersIappJson)
        {
            const string url_ = "/iapp/reports/support/domain/users/list";
            // Paged result; only one page is returned per call.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<IappDomainUserOutputJson>>(RequestMethod.POST, url_, listDomainUsersIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves list of domain based users
        /// 
        /// /iapp/reports/support/domain/users/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<PagingItemListJson<IappDomainUserOutputJson>> ListDomainUsersV30Async(ListDomainUsersIappJson listDomainUsersIappJson)
        {
            const string url_ = "/iapp/reports/support/domain/users/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<IappDomainUserOutputJson>>(
                    RequestMethod.POST, url_, listDomainUsersIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves External DP list
        /// 
        /// /iapp/organization/identityProvider/external/list	POST
        /// </summary>
        public ItemListJson<ListExternalDPToOrganizationItemJson> ListExternalIDPToOrganizationV30(ListExternalIDPToOrganizationRequestJson listExternalIDPToOrganizationRequestJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListExternalDPToOrganizationItemJson>>(RequestMethod.POST, url_, listExternalIDPToOrganizationRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves External DP list
        /// 
        /// /iapp/organization/identityProvider/external/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<ListExternalDPToOrganizationItemJson>> ListExternalIDPToOrganizationV30Async(ListExternalIDPToOrganizationRequestJson listExternalIDPToOrganizationRequestJson)
        {
            const string url_ = "/iapp/organization/identityProvider/external/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListExternalDPToOrganizationItemJson>>(
                    RequestMethod.POST, url_, listExternalIDPToOrganizationRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// List iApp users of the organization or search for a specific user using filters<br/>
        /// The iApp users aren't retrieved automatically when scrolling down the organization's iApp users page. <br/>
        /// The users list should only be refreshed when scrolling up.<br/>
        /// 
        /// /iapp/iappUser/list	POST
        /// </summary>
        public ItemListJson<IappUserJson> ListIappUsersV30(ListIappUsersJson listIappUsersJson)
        {
            const string url_ = "/iapp/iappUser/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappUserJson>>(RequestMethod.POST, url_, listIappUsersJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// List iApp users of the organization or search for a specific user using filters<br/>
        /// The iApp users aren't retrieved automatically when scrolling down the organization's iApp users page. <br/>
        /// The users list should only be refreshed when scrolling up.<br/>
        /// 
        /// /iapp/iappUser/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappUserJson>> ListIappUsersV30Async(ListIappUsersJson listIappUsersJson)
        {
            const string url_ = "/iapp/iappUser/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappUserJson>>(
                    RequestMethod.POST, url_, listIappUsersJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get Multi Identity Provider content
        /// 
        /// /iapp/identityProvider/multi/list	POST
        /// </summary>
        public ItemListJson<IdentityProviderMultiItemJson> ListMultiIdentityProviderContentV30(ListMultiIdentityProviderJson listMultiIdentityProviderJson)
        {
            const string url_ = "/iapp/identityProvider/multi/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IdentityProviderMultiItemJson>>(RequestMethod.POST, url_, listMultiIdentityProviderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get Multi Identity Provider content
        /// 
        /// /iapp/identityProvider/multi/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IdentityProviderMultiItemJson>> ListMultiIdentityProviderContentV30Async(ListMultiIdentityProviderJson listMultiIdentityProviderJson)
        {
            const string url_ = "/iapp/identityProvider/multi/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IdentityProviderMultiItemJson>>(
                    RequestMethod.POST, url_, listMultiIdentityProviderJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve List of OAuth client details
        /// 
        /// /iapp/oauth/client/details/list	POST
        /// </summary>
        public ItemListJson<ListOauthClientIdsResultJson> ListOauthClientDetailsV30()
        {
            const string url_ = "/iapp/oauth/client/details/list";
            // Null body: the whole OAuth client list is requested.
            return m_ApiRunner.SendAPIRequest<ItemListJson<ListOauthClientIdsResultJson>>(RequestMethod.POST, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve List of OAuth client details
        /// 
        /// /iapp/oauth/client/details/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<ListOauthClientIdsResultJson>> ListOauthClientDetailsV30Async()
        {
            const string url_ = "/iapp/oauth/client/details/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListOauthClientIdsResultJson>>(
                    RequestMethod.POST, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Exchange policy for an organization
        /// 
        /// /iapp/organization/policy/list/	POST
        /// </summary>
        public OrganizationPolicyJson ListOrganizationPolicyV30(ListOrganizationPolicyIappJson listOrganizationPolicyIappJson)
        {
            const string url_ = "/iapp/organization/policy/list";
            return m_ApiRunner.SendAPIRequest<OrganizationPolicyJson>(RequestMethod.POST, url_, listOrganizationPolicyIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the Exchange policy for an organization
        /// 
        /// /iapp/organization/policy/list/	POST
        /// </summary>
        public System.Threading.Tasks.Task<OrganizationPolicyJson> ListOrganizationPolicyV30Async(ListOrganizationPolicyIappJson listOrganizationPolicyIappJson)
        {
            const string url_ = "/iapp/organization/policy/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationPolicyJson>(
                    RequestMethod.POST, url_, listOrganizationPolicyIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the watermarks policies of an organization
        /// 
        /// /iapp/reports/support/organization/watermarks/list	POST
        /// </summary>
        public ItemListJson<OrganizationWatermarkConfigJson> ListOrganizationWatermarkV30(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/watermarks/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<OrganizationWatermarkConfigJson>>(RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the watermarks policies of an organization
        /// 
        /// /iapp/reports/support/organization/watermarks/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<OrganizationWatermarkConfigJson>> ListOrganizationWatermarkV30Async(GetOrganizationReportIappJson getOrganizationReportIappJson)
        {
            const string url_ = "/iapp/reports/support/organization/watermarks/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<OrganizationWatermarkConfigJson>>(
                    RequestMethod.POST, url_, getOrganizationReportIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve a request to get all SSO settings entries
        /// 
        /// /iapp/listIDPSettings	GET
        /// </summary>
        public ItemListJson<SAMLIDPSettingsJson> ListSAMLIDPSettingsV30()
        {
            const string url_ = "/iapp/listIDPSettings";
            // This overload takes no argument and sends a GET with no body. Only the parameter
            // list separates it from the EmptyJson overload, which POSTs to a different path.
            return m_ApiRunner.SendAPIRequest<ItemListJson<SAMLIDPSettingsJson>>(RequestMethod.GET, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve a request to get all SSO settings entries
        /// 
        /// /iapp/listIDPSettings	GET
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<SAMLIDPSettingsJson>> ListSAMLIDPSettingsV30Async()
        {
            const string url_ = "/iapp/listIDPSettings";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<SAMLIDPSettingsJson>>(
                    RequestMethod.GET, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve a request to get all SSO settings entries
        /// 
        /// /iapp/saml/listAllSettings/	POST
        /// </summary>
        public ItemListJson<SAMLIDPSettingsJson> ListSAMLIDPSettingsV30(EmptyJson emptyJson)
        {
            const string url_ = "/iapp/saml/listAllSettings/";
            // The emptyJson argument is sent as the POST body. This overload shares its name and
            // return type with the parameterless GET variant, so removing the parameter would make
            // the two signatures collide.
            return m_ApiRunner.SendAPIRequest<ItemListJson<SAMLIDPSettingsJson>>(RequestMethod.POST, url_, emptyJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve a request to get all SSO settings entries
        /// 
        /// /iapp/saml/listAllSettings/	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<SAMLIDPSettingsJson>> ListSAMLIDPSettingsV30Async(EmptyJson emptyJson)
        {
            const string url_ = "/iapp/saml/listAllSettings/";
            // POST counterpart of the parameterless GET; both return the same SAML settings list
            // type.
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<SAMLIDPSettingsJson>>(
                    RequestMethod.POST, url_, emptyJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves of all domains of authenticated devices used by the user
        /// 
        /// /iapp/reports/support/device/users/list	POST
        /// </summary>
        public IappDeviceUsersInfoJson ListSupportAuthenticatedDeviceUsersV30(ListSupportAuthenticatedDeviceUsersIappJson listSupportAuthenticatedDeviceUsersIappJson)
        {
            const string url_ = "/iapp/reports/support/device/users/list";
            return m_ApiRunner.SendAPIRequest<IappDeviceUsersInfoJson>(RequestMethod.POST, url_, listSupportAuthenticatedDeviceUsersIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves of all domains of authenticated devices used by the user
        /// 
        /// /iapp/reports/support/device/users/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<IappDeviceUsersInfoJson> ListSupportAuthenticatedDeviceUsersV30Async(ListSupportAuthenticatedDeviceUsersIappJson listSupportAuthenticatedDeviceUsersIappJson)
        {
            const string url_ = "/iapp/reports/support/device/users/list";
            return m_ApiRunner.SendAPIRequestAsync<IappDeviceUsersInfoJson>(
                    RequestMethod.POST, url_, listSupportAuthenticatedDeviceUsersIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves list of all authenticated devices of the user
        /// 
        /// /iapp/reports/support/user/devices/list	POST
        /// </summary>
        public ItemListJson<IappUserAuthenticatedDeviceInfoJson> ListSupportAuthenticatedUserDevicesV30(ListSupportUserAuthenticatedDevicesIappJson listSupportUserAuthenticatedDevicesIappJson)
        {
            const string url_ = "/iapp/reports/support/user/devices/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappUserAuthenticatedDeviceInfoJson>>(RequestMethod.POST, url_, listSupportUserAuthenticatedDevicesIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves list of all authenticated devices of the user
        /// 
        /// /iapp/reports/support/user/devices/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappUserAuthenticatedDeviceInfoJson>> ListSupportAuthenticatedUserDevicesV30Async(ListSupportUserAuthenticatedDevicesIappJson listSupportUserAuthenticatedDevicesIappJson)
        {
            const string url_ = "/iapp/reports/support/user/devices/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappUserAuthenticatedDeviceInfoJson>>(
                    RequestMethod.POST, url_, listSupportUserAuthenticatedDevicesIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// User details for support team
        /// 
        /// /iapp/reports/support/user/details/list	POST
        /// </summary>
        public IappUserDetailsJson ListSupportReportUserDetailsV30(ListSupportReportUserDetailsInputJson listSupportReportUserDetailsInputJson)
        {
            const string url_ = "/iapp/reports/support/user/details/list";
            return m_ApiRunner.SendAPIRequest<IappUserDetailsJson>(RequestMethod.POST, url_, listSupportReportUserDetailsInputJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// User details for support team
        /// 
        /// /iapp/reports/support/user/details/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<IappUserDetailsJson> ListSupportReportUserDetailsV30Async(ListSupportReportUserDetailsInputJson listSupportReportUserDetailsInputJson)
        {
            const string url_ = "/iapp/reports/support/user/details/list";
            return m_ApiRunner.SendAPIRequestAsync<IappUserDetailsJson>(
                    RequestMethod.POST, url_, listSupportReportUserDetailsInputJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user actions based on the search criteria
        /// 
        /// /iapp/reports/support/user/actions/list	POST
        /// </summary>
        public ItemListJson<IappUserActionJson> ListSupportUserActionsV30(ListSupportUserActionsIappJson listSupportUserActionsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/actions/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappUserActionJson>>(RequestMethod.POST, url_, listSupportUserActionsIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user actions based on the search criteria
        /// 
        /// /iapp/reports/support/user/actions/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappUserActionJson>> ListSupportUserActionsV30Async(ListSupportUserActionsIappJson listSupportUserActionsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/actions/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappUserActionJson>>(
                    RequestMethod.POST, url_, listSupportUserActionsIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user roles
        /// 
        /// /iapp/reports/support/user/roles/list	POST
        /// </summary>
        public ItemListJson<IappUserRolesInOrganizationJson> ListSupportUserRolesV30(ListSupportUserRolesIappJson listSupportUserRolesIappJson)
        {
            const string url_ = "/iapp/reports/support/user/roles/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappUserRolesInOrganizationJson>>(RequestMethod.POST, url_, listSupportUserRolesIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user roles
        /// 
        /// /iapp/reports/support/user/roles/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappUserRolesInOrganizationJson>> ListSupportUserRolesV30Async(ListSupportUserRolesIappJson listSupportUserRolesIappJson)
        {
            const string url_ = "/iapp/reports/support/user/roles/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappUserRolesInOrganizationJson>>(
                    RequestMethod.POST, url_, listSupportUserRolesIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user rooms
        /// 
        /// /iapp/reports/support/user/rooms/list	POST
        /// </summary>
        public ItemListJson<IappUserRoomMembershipJson> ListSupportUserRoomMembershipV30(ListSupportUserRoomMembershipsIappJson listSupportUserRoomMembershipsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/rooms/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappUserRoomMembershipJson>>(RequestMethod.POST, url_, listSupportUserRoomMembershipsIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user rooms
        /// 
        /// /iapp/reports/support/user/rooms/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappUserRoomMembershipJson>> ListSupportUserRoomMembershipV30Async(ListSupportUserRoomMembershipsIappJson listSupportUserRoomMembershipsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/rooms/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappUserRoomMembershipJson>>(
                    RequestMethod.POST, url_, listSupportUserRoomMembershipsIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the list of Tiers based on the search criteria<br/>
        /// Validations<br/>
        /// 1: maximum limit is defined, the parameter is passed in the input<br/>
        /// 2: verify that the maximum limit will be accepted in the services<br/>
        /// 3: the result is a list of tiers<br/>
        /// 4: validate that the result object is not null, return an exception<br/>
        /// 5: validate that the first result object is not null, return an exception<br/>
        /// 6: loop the list of tiers and map each tier fields from the DB to the tier DTO<br/>
        /// 6.1 map the licenses list to each tier<br/>
        /// 7: return a json with the list of tiers
        /// 
        /// /iapp/tiers/list/	POST
        /// </summary>
        public ItemListJson<TierJson> ListTiersV30(ListTierJson listTierJson)
        {
            const string url_ = "/iapp/tiers/list";
            // Per the summary, the server rejects a limit it will not accept, so the request's
            // limit must fall within the service maximum.
            return m_ApiRunner.SendAPIRequest<ItemListJson<TierJson>>(RequestMethod.POST, url_, listTierJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the list of Tiers based on the search criteria<br/>
        /// Validations<br/>
        /// 1: maximum limit is defined, the parameter is passed in the input<br/>
        /// 2: verify that the maximum limit will be accepted in the services<br/>
        /// 3: the result is a list of tiers<br/>
        /// 4: validate that the result object is not null, return an exception<br/>
        /// 5: validate that the first result object is not null, return an exception<br/>
        /// 6: loop the list of tiers and map each tier fields from the DB to the tier DTO<br/>
        /// 6.1 map the licenses list to each tier<br/>
        /// 7: return a json with the list of tiers
        /// 
        /// /iapp/tiers/list/	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<TierJson>> ListTiersV30Async(ListTierJson listTierJson)
        {
            const string url_ = "/iapp/tiers/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<TierJson>>(
                    RequestMethod.POST, url_, listTierJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Gets the list of documents in the user's rooms
        /// 
        /// /iapp/reports/support/user/documents/rooms/list	POST
        /// </summary>
        public PagingItemListJson<BaseJson> ListUserRoomDocumentsV30(ListUserRoomDocumentsIappJson listUserRoomDocumentsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/documents/rooms/list";
            // The items are typed as BaseJson, so callers get the base type and must cast or
            // inspect it to reach document-specific fields.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, url_, listUserRoomDocumentsIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Gets the list of documents in the user's rooms
        /// 
        /// /iapp/reports/support/user/documents/rooms/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<PagingItemListJson<BaseJson>> ListUserRoomDocumentsV30Async(ListUserRoomDocumentsIappJson listUserRoomDocumentsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/documents/rooms/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(
                    RequestMethod.POST, url_, listUserRoomDocumentsIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user shared files
        /// 
        /// /iapp/reports/support/user/documents/exchange/list	POST
        /// </summary>
        public ItemListJson<IappUserSentDocumentJson> ListUserSentDocumentsV30(ListUserSentDocumentsIappJson listUserSentDocumentsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/documents/exchange/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IappUserSentDocumentJson>>(RequestMethod.POST, url_, listUserSentDocumentsIappJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieves the user shared files
        /// 
        /// /iapp/reports/support/user/documents/exchange/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<IappUserSentDocumentJson>> ListUserSentDocumentsV30Async(ListUserSentDocumentsIappJson listUserSentDocumentsIappJson)
        {
            const string url_ = "/iapp/reports/support/user/documents/exchange/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IappUserSentDocumentJson>>(
                    RequestMethod.POST, url_, listUserSentDocumentsIappJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Execute the Retention job on demand
        /// 
        /// /iapp/retention/job/activate	POST
        /// </summary>
        public BulkOperationResultJson OnDemandRetentionV30()
        {
            const string url_ = "/iapp/retention/job/activate";
            // Null body: the retention job is triggered with no parameters, so it cannot be scoped
            // from this call.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, null, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Execute the Retention job on demand
        /// 
        /// /iapp/retention/job/activate	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> OnDemandRetentionV30Async()
        {
            const string url_ = "/iapp/retention/job/activate";
            // Only the trigger request is awaited here. Whether the retention job itself has
            // finished is not reflected in the Task.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, null, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Used to remove by license name list tiers for an organization.
        /// 
        /// /iapp/organization/tiers/removeByLicenseName	POST
        /// </summary>
        public BulkOperationResultJson RemoveOrganizationTiersByNameV30(OrganizationTiersByNameJson organizationTiersByNameJson)
        {
            const string url_ = "/iapp/organization/tiers/removeByLicenseName";
            // The request type is shared with the add-by-name call; only the path decides whether
            // tiers are added or removed.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, organizationTiersByNameJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Used to remove by license name list tiers for an organization.
        /// 
        /// /iapp/organization/tiers/removeByLicenseName	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> RemoveOrganizationTiersByNameV30Async(OrganizationTiersByNameJson organizationTiersByNameJson)
        {
            const string url_ = "/iapp/organization/tiers/removeByLicenseName";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, organizationTiersByNameJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Reset the iApp user password<br/>
        /// Send the reset password link to the provided user
        /// 
        /// /iapp/user/password/reset/	POST
        /// </summary>
        public BulkOperationResultJson ResetUserPasswordV30(ResetUserPasswordJson resetUserPasswordJson)
        {
            const string url_ = "/iapp/user/password/reset";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, resetUserPasswordJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Reset the iApp user password<br/>
        /// Send the reset password link to the provided user
        /// 
        /// /iapp/user/password/reset/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> ResetUserPasswordV30Async(ResetUserPasswordJson resetUserPasswordJson)
        {
            const string url_ = "/iapp/user/password/reset";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, resetUserPasswordJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve List of Organization Tiers<br/>
        /// Validations<br/>
        /// - maximum limit is defined, the parameter is passed in the input<br/>
        /// - verify that the maximum limit will be accepted in the services<br/>
        /// - the result is a list of Organization Tiers<br/>
        /// - validate that the result object is not null, return an exception<br/>
        /// - validate that the first result object is not null, return an exception<br/>
        /// 
        /// /iapp/organization/tiers/list	POST
        /// </summary>
        public ItemListJson<TierJson> RetrieveOrganizationTiersV30(RetrieveOrganizationTiersJson retrieveOrganizationTiersJson)
        {
            const string url_ = "/iapp/organization/tiers/list";
            // The same limit rule applies as for the tier list.
            return m_ApiRunner.SendAPIRequest<ItemListJson<TierJson>>(RequestMethod.POST, url_, retrieveOrganizationTiersJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Retrieve List of Organization Tiers<br/>
        /// Validations<br/>
        /// - maximum limit is defined, the parameter is passed in the input<br/>
        /// - verify that the maximum limit will be accepted in the services<br/>
        /// - the result is a list of Organization Tiers<br/>
        /// - validate that the result object is not null, return an exception<br/>
        /// - validate that the first result object is not null, return an exception<br/>
        /// 
        /// /iapp/organization/tiers/list	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<TierJson>> RetrieveOrganizationTiersV30Async(RetrieveOrganizationTiersJson retrieveOrganizationTiersJson)
        {
            const string url_ = "/iapp/organization/tiers/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<TierJson>>(
                    RequestMethod.POST, url_, retrieveOrganizationTiersJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Search for organization by organization name or organization email
        /// 
        /// /iapp/organization/search/	POST
        /// </summary>
        public ItemListJson<SearchOrganizationResultJson> SearchForOrganizationsV30(SearchForOrganizationsJson searchForOrganizationsJson)
        {
            const string url_ = "/iapp/organization/search";
            return m_ApiRunner.SendAPIRequest<ItemListJson<SearchOrganizationResultJson>>(RequestMethod.POST, url_, searchForOrganizationsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Search for organization by organization name or organization email
        /// 
        /// /iapp/organization/search/	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<SearchOrganizationResultJson>> SearchForOrganizationsV30Async(SearchForOrganizationsJson searchForOrganizationsJson)
        {
            const string url_ = "/iapp/organization/search";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<SearchOrganizationResultJson>>(
                    RequestMethod.POST, url_, searchForOrganizationsJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// A user can be an administrator of multiple organizations. Use this service to search which organizations the user is administrator of.
        /// 
        /// /iapp/user/search/adminOrganizations	POST
        /// </summary>
        public ItemListJson<UserAdminOrganizationResultJson> SearchMultipleOrganizationsByAdminV30(GetUserAdminOrganizationJson getUserAdminOrganizationJson)
        {
            const string url_ = "/iapp/user/search/adminOrganizations";
            return m_ApiRunner.SendAPIRequest<ItemListJson<UserAdminOrganizationResultJson>>(RequestMethod.POST, url_, getUserAdminOrganizationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// A user can be an administrator of multiple organizations. Use this service to search which organizations the user is administrator of.
        /// 
        /// /iapp/user/search/adminOrganizations	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<UserAdminOrganizationResultJson>> SearchMultipleOrganizationsByAdminV30Async(GetUserAdminOrganizationJson getUserAdminOrganizationJson)
        {
            const string url_ = "/iapp/user/search/adminOrganizations";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<UserAdminOrganizationResultJson>>(
                    RequestMethod.POST, url_, getUserAdminOrganizationJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Get the organization administrator associated to the given subDomain as the key
        /// 
        /// /iapp/user/search/adminOrganization	POST
        /// </summary>
        public UserAdminOrganizationResultJson SearchOrganizationsByAdminV30(GetUserAdminOrganizationJson getUserAdminOrganizationJson)
        {
            const string url_ = "/iapp/user/search/adminOrganization";
            return m_ApiRunner.SendAPIRequest<UserAdminOrganizationResultJson>(RequestMethod.POST, url_, getUserAdminOrganizationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Get the organization administrator associated to the given subDomain as the key
        /// 
        /// /iapp/user/search/adminOrganization	POST
        /// </summary>
        public System.Threading.Tasks.Task<UserAdminOrganizationResultJson> SearchOrganizationsByAdminV30Async(GetUserAdminOrganizationJson getUserAdminOrganizationJson)
        {
            const string url_ = "/iapp/user/search/adminOrganization";
            return m_ApiRunner.SendAPIRequestAsync<UserAdminOrganizationResultJson>(
                    RequestMethod.POST, url_, getUserAdminOrganizationJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Set Box settings
        /// 
        /// /iapp/box/settings/set/	POST
        /// </summary>
        public BulkOperationResultJson SetBoxSettingsV30(SetBoxSettingsIappRequestJson setBoxSettingsIappRequestJson)
        {
            const string url_ = "/iapp/box/settings/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, setBoxSettingsIappRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Set Box settings
        /// 
        /// /iapp/box/settings/set/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetBoxSettingsV30Async(SetBoxSettingsIappRequestJson setBoxSettingsIappRequestJson)
        {
            const string url_ = "/iapp/box/settings/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, setBoxSettingsIappRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Set Dropbox settings
        /// 
        /// /iapp/dropbox/settings/set/	POST
        /// </summary>
        public BulkOperationResultJson SetDropboxSettingsV30(SetDropboxSettingsIappRequestJson setDropboxSettingsIappRequestJson)
        {
            const string url_ = "/iapp/dropbox/settings/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, setDropboxSettingsIappRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Set Dropbox settings
        /// 
        /// /iapp/dropbox/settings/set/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetDropboxSettingsV30Async(SetDropboxSettingsIappRequestJson setDropboxSettingsIappRequestJson)
        {
            const string url_ = "/iapp/dropbox/settings/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, setDropboxSettingsIappRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Set Identity Provider for an organization
        /// 
        /// /iapp/organization/identityProvider/set	POST
        /// </summary>
        public BulkOperationResultJson SetIdentityProviderForOrganizationV30(IdentityProviderForOrganizationJson identityProviderForOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, identityProviderForOrganizationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Set Identity Provider for an organization
        /// 
        /// /iapp/organization/identityProvider/set	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetIdentityProviderForOrganizationV30Async(IdentityProviderForOrganizationJson identityProviderForOrganizationJson)
        {
            const string url_ = "/iapp/organization/identityProvider/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, identityProviderForOrganizationJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Modify an Identity Provider<br/>
        /// Validates the Identity Provider<br/>
        /// Sets the given Identity Provider as default Identity Provider for the organization<br/>
        /// 
        /// /iapp/identityProvider/set	POST
        /// </summary>
        public BulkOperationResultJson SetIdentityProviderV30(IdentityProviderDataSetJson identityProviderDataSetJson)
        {
            const string url_ = "/iapp/identityProvider/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, identityProviderDataSetJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Modify an Identity Provider<br/>
        /// Validates the Identity Provider<br/>
        /// Sets the given Identity Provider as default Identity Provider for the organization<br/>
        /// 
        /// /iapp/identityProvider/set	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetIdentityProviderV30Async(IdentityProviderDataSetJson identityProviderDataSetJson)
        {
            const string url_ = "/iapp/identityProvider/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, identityProviderDataSetJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Set BES settings to an organization
        /// 
        /// /iapp/organization/bes/settings/set/	POST
        /// </summary>
        public BulkOperationResultJson SetOrganizationBesSettingsV30(SetOrganizationBesSettingsIappRequestJson setOrganizationBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/organization/bes/settings/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, setOrganizationBesSettingsIappRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Set BES settings to an organization
        /// 
        /// /iapp/organization/bes/settings/set/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetOrganizationBesSettingsV30Async(SetOrganizationBesSettingsIappRequestJson setOrganizationBesSettingsIappRequestJson)
        {
            const string url_ = "/iapp/organization/bes/settings/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, setOrganizationBesSettingsIappRequestJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Set SAML Settings to an Identity Provider<br/>
        /// If there is a default item in the database already, this default is removed and the new item takes the role of the default item.<br/>
        /// If there are no other items in the database the default is added by force.<br/>
        /// If defaultOnExternalUsers = true, ensure default flag is true too<br/>
        /// else set defaultOnExternalUsers = default.
        /// 
        /// /iapp/saml/setToIdentityProvider	POST
        /// </summary>
        public BulkOperationResultJson SetSamlSettingsToIdentityProviderV30(SetSAMLSettingsToIdentityProviderJson setSAMLSettingsToIdentityProviderJson)
        {
            const string url_ = "/iapp/saml/setToIdentityProvider";
            // Per the summary, setting defaultOnExternalUsers to true also forces the default flag
            // to true.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, setSAMLSettingsToIdentityProviderJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Set SAML Settings to an Identity Provider<br/>
        /// If there is a default item in the database already, this default is removed and the new item takes the role of the default item.<br/>
        /// If there are no other items in the database the default is added by force.<br/>
        /// If defaultOnExternalUsers = true, ensure default flag is true too<br/>
        /// else set defaultOnExternalUsers = default.
        /// 
        /// /iapp/saml/setToIdentityProvider	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetSamlSettingsToIdentityProviderV30Async(SetSAMLSettingsToIdentityProviderJson setSAMLSettingsToIdentityProviderJson)
        {
            const string url_ = "/iapp/saml/setToIdentityProvider";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, setSAMLSettingsToIdentityProviderJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Set the user's password
        /// 
        /// /iapp/user/password/set/	POST
        /// </summary>
        public BulkOperationResultJson SetSelectedPasswordV30(SetSelectedPasswordJson setSelectedPasswordJson)
        {
            const string url_ = "/iapp/user/password/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, setSelectedPasswordJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Set the user's password
        /// 
        /// /iapp/user/password/set/	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> SetSelectedPasswordV30Async(SetSelectedPasswordJson setSelectedPasswordJson)
        {
            const string url_ = "/iapp/user/password/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, setSelectedPasswordJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Edit Organization details<br/>
        /// The activation of the organization can be set manually from this service. If no value is provided, then the organization will be kept with its current status.<br/>
        /// Validates Organization name, emails format, license expiration date, data retention values, name, licenseCount, contentBoxUuid
        /// 
        /// /iapp/organization/update	POST
        /// </summary>
        public BulkOperationResultJson UpdateOrganizationV30(UpdateOrganizationDataJson updateOrganizationDataJson)
        {
            const string url_ = "/iapp/organization/update";
            // If the activation value is left unset, the organization keeps its current status. It
            // is not deactivated.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url_, updateOrganizationDataJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Edit Organization details<br/>
        /// The activation of the organization can be set manually from this service. If no value is provided, then the organization will be kept with its current status.<br/>
        /// Validates Organization name, emails format, license expiration date, data retention values, name, licenseCount, contentBoxUuid
        /// 
        /// /iapp/organization/update	POST
        /// </summary>
        public System.Threading.Tasks.Task<BulkOperationResultJson> UpdateOrganizationV30Async(UpdateOrganizationDataJson updateOrganizationDataJson)
        {
            const string url_ = "/iapp/organization/update";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(
                    RequestMethod.POST, url_, updateOrganizationDataJson, "application/json", 
                        APIVersion.v3_0);
        }

        /// <summary>
        /// Upgrade BES Settings to ServiceX
        /// 
        /// /iapp/bes/settings/upgradeToServiceX	POST
        /// </summary>
        public void UpgradeBesSettingsToServiceXV30(UpgradeBESSettingsToServiceXRequestJson upgradeBESSettingsToServiceXRequestJson)
        {
            const string url_ = "/iapp/bes/settings/upgradeToServiceX";
            // The response body is read as a string and ignored. Success is signalled only by the
            // absence of an exception.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url_, upgradeBESSettingsToServiceXRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Upgrade BES Settings to ServiceX
        /// 
        /// /iapp/bes/settings/upgradeToServiceX	POST
        /// </summary>
        public System.Threading.Tasks.Task UpgradeBesSettingsToServiceXV30Async(UpgradeBESSettingsToServiceXRequestJson upgradeBESSettingsToServiceXRequestJson)
        {
            const string url_ = "/iapp/bes/settings/upgradeToServiceX";
            // The Task<string> is exposed as a non-generic Task, so any response text is dropped
            // for callers.
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url_, upgradeBESSettingsToServiceXRequestJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Load and validate OAuth users
        /// 
        /// /iapp/user/oauth/load/validate	POST
        /// </summary>
        public ItemListJson<OauthUserInfoAndErrorsJson> ValidateOAuthUsersFromCsvV30(FileInfo validateOAuthUsersFromCsvV30)
        {
            string validateOAuthUsersFromCsvV30Content = null;
            // File checks
            try
            {
                // The whole file is read into memory as text before any request is sent. The CSV
                // goes to the server as-is, with no parsing or size check on this side.
                validateOAuthUsersFromCsvV30Content = System.IO.File.ReadAllText(validateOAuthUsersFromCsvV30.FullName);
            }
            catch (IOException e)
            {
                // FileNotFoundException and DirectoryNotFoundException derive from IOException, so
                // a missing file also surfaces as ArgumentException, with the original exception
                // kept as InnerException. Exceptions that are not IOException, such as
                // UnauthorizedAccessException, pass through unwrapped.
                throw new System.ArgumentException("Cannot load given file", e);
            }
            const string url_ = "/iapp/user/oauth/load/validate";
            // This is the only call in the class sent as "text/plain" instead of
            // "application/json", because the body is the raw CSV string, not a serialized request
            // object.
            return m_ApiRunner.SendAPIRequest<ItemListJson<OauthUserInfoAndErrorsJson>>(RequestMethod.POST, url_, validateOAuthUsersFromCsvV30Content, "text/plain", APIVersion.v3_0);
        }

        /// <summary>
        /// Load and validate OAuth users
        /// 
        /// /iapp/user/oauth/load/validate	POST
        /// </summary>
        public System.Threading.Tasks.Task<ItemListJson<OauthUserInfoAndErrorsJson>> ValidateOAuthUsersFromCsvV30Async(FileInfo validateOAuthUsersFromCsvV30)
        {
            string validateOAuthUsersFromCsvV30Content = null;
            // File checks
            try
            {
                // The file is read synchronously, before any Task exists. A read failure is
                // therefore thrown straight to the caller of this Async method and is not stored
                // in the returned Task.
                validateOAuthUsersFromCsvV30Content = System.IO.File.ReadAllText(validateOAuthUsersFromCsvV30.FullName);
            }
            catch (IOException e)
            {
                // Same wrapping as the blocking variant: only IOException and its subclasses
                // become ArgumentException.
                throw new System.ArgumentException("Cannot load given file", e);
            }
            const string url_ = "/iapp/user/oauth/load/validate";
            // Only the HTTP call runs asynchronously here. The file content has already been fully
            // loaded by this point.
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<OauthUserInfoAndErrorsJson>>(
                    RequestMethod.POST, url_, validateOAuthUsersFromCsvV30Content, "text/plain", 
                        APIVersion.v3_0);
        }
    }
}
