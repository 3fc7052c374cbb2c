namespace GallaVia.Workspaces.Resource
{
    using GallaVia.Workspaces.Core;
    using GallaVia.Workspaces.Json;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;



        /// <summary>
        /// Thin wrapper over the SAML REST routes. Every method posts or gets one fixed path at API
        /// version 3.0 and returns whatever ApiRunner deserializes. Each sync method has an async
        /// twin that must stay in step with it.
        /// </summary>
        public class SAML
    {
        private ApiRunner m_ApiRunner;

        /// <summary>
        /// Each SAML instance builds its own ApiRunner from the given connection and callbacks.
        /// Requests from this object use that connection and those callbacks.
        /// </summary>
        public SAML(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            this.m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /// <summary>
        /// create IDP settings
        /// </summary>
        /// <param name="createSAMLIdpSettingsJson"> <br>
        public BulkOperationResultJson CreateSAMLIdpSettingsV30(CreateSAMLIdpSettingsJson createSAMLIdpSettingsJson)
        {
            // The trailing slash is part of the route string sent. Keep it when editing, and keep
            // the async twin in step.
            string url = "/saml/createSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, createSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// create IDP settings
        /// </summary>
        /// <param name="createSAMLIdpSettingsJson"> <br>
        public Task<BulkOperationResultJson> CreateSAMLIdpSettingsV30Async(CreateSAMLIdpSettingsJson createSAMLIdpSettingsJson)
        {
            // Must match the synchronous create path, including the trailing slash.
            string url = "/saml/createSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, createSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// delete IDP settings
        /// </summary>
        /// <param name="deleteSAMLIdpSettingsJson"> <br>
        public BulkOperationResultJson DeleteSAMLIdpSettingsV30(DeleteSAMLIdpSettingsJson deleteSAMLIdpSettingsJson)
        {
            // Deletion goes over POST with a JSON body rather than the DELETE method, so the
            // identifying data lives in the body, not the path.
            string url = "/saml/deleteSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, deleteSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// delete IDP settings
        /// </summary>
        /// <param name="deleteSAMLIdpSettingsJson"> <br>
        public Task<BulkOperationResultJson> DeleteSAMLIdpSettingsV30Async(DeleteSAMLIdpSettingsJson deleteSAMLIdpSettingsJson)
        {
            // Must match the synchronous delete path, including the trailing slash.
            string url = "/saml/deleteSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, deleteSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// edit IDP settings
        /// </summary>
        /// <param name="editSAMLIdpSettingsJson"> <br>
        public BulkOperationResultJson EditSAMLIdpSettingsV30(EditSAMLIdpSettingsJson editSAMLIdpSettingsJson)
        {
            // Edit also goes over POST with the settings in the body. The trailing slash matches
            // the create and delete routes.
            string url = "/saml/editSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, editSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// edit IDP settings
        /// </summary>
        /// <param name="editSAMLIdpSettingsJson"> <br>
        public Task<BulkOperationResultJson> EditSAMLIdpSettingsV30Async(EditSAMLIdpSettingsJson editSAMLIdpSettingsJson)
        {
            // Must match the synchronous edit path, including the trailing slash.
            string url = "/saml/editSAMLIdpSettings/";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, editSAMLIdpSettingsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get saml IDP Login URL and Cert from source subdomain.
        /// </summary>
        /// <param name="getIDPDataBySubdomainRequestJson"> <br>
        public GetIDPDataBySubdomainResponseJson GetIDPDataBySubdomainV30(GetIDPDataBySubdomainRequestJson getIDPDataBySubdomainRequestJson)
        {
            // A lookup that is sent as POST because the subdomain travels in the request body,
            // unlike GetSAMLIdPIdV30, which puts it in the path.
            string url = "/saml/subdomain/idp/data/get";
            return m_ApiRunner.SendAPIRequest<GetIDPDataBySubdomainResponseJson>(RequestMethod.POST, url, getIDPDataBySubdomainRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get saml IDP Login URL and Cert from source subdomain.
        /// </summary>
        /// <param name="getIDPDataBySubdomainRequestJson"> <br>
        public Task<GetIDPDataBySubdomainResponseJson> GetIDPDataBySubdomainV30Async(GetIDPDataBySubdomainRequestJson getIDPDataBySubdomainRequestJson)
        {
            string url = "/saml/subdomain/idp/data/get";
            return m_ApiRunner.SendAPIRequestAsync<GetIDPDataBySubdomainResponseJson>(RequestMethod.POST, url, getIDPDataBySubdomainRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get IDP ID from subdomain.
        /// </summary>
        /// <param name="getSamlIdpIdJson"> <br>
        public AttributeJson GetIdentityProviderIdV30(GetSamlIdpIdJson getSamlIdpIdJson)
        {
            // Same request type as GetSAMLSettingsForceAuthnV30 but a different route. The path
            // alone decides which value comes back in the AttributeJson.
            string url = "/saml/identity/provider/id/get";
            return m_ApiRunner.SendAPIRequest<AttributeJson>(RequestMethod.POST, url, getSamlIdpIdJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get IDP ID from subdomain.
        /// </summary>
        /// <param name="getSamlIdpIdJson"> <br>
        public Task<AttributeJson> GetIdentityProviderIdV30Async(GetSamlIdpIdJson getSamlIdpIdJson)
        {
            string url = "/saml/identity/provider/id/get";
            return m_ApiRunner.SendAPIRequestAsync<AttributeJson>(RequestMethod.POST, url, getSamlIdpIdJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// <br>
        /// </summary>
        /// <param name="getSAMLIdPMetadataJson"> <br>
        public Stream GetIdpMetadataV30(GetSAMLIdPMetadataJson getSAMLIdPMetadataJson)
        {
            // The response is requested as a Stream rather than a JSON type, so the metadata comes
            // back as raw content. The "application/json" argument describes the request body, not
            // this response.
            string url = "/saml/identity/provider/metadata/get";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, url, getSAMLIdPMetadataJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// <br>
        /// </summary>
        /// <param name="getSAMLIdPMetadataJson"> <br>
        public Task<Stream> GetIdpMetadataV30Async(GetSAMLIdPMetadataJson getSAMLIdPMetadataJson)
        {
            // Must match the synchronous metadata path. The result is also a raw Stream.
            string url = "/saml/identity/provider/metadata/get";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, url, getSAMLIdPMetadataJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get IsSingleUseAccessTokenAllowedResultJson - <b>Scopes required:</b> manageUsers or manageOfflineCredentials.
        /// </summary>
        /// <param name="getIsSingleUseAccessTokenAllowedJson"> <br>
        public GetIsSingleUseAccessTokenAllowedResultJson GetIsSingleAccessTokenAllowedV30(GetIsSingleUseAccessTokenAllowedJson getIsSingleUseAccessTokenAllowedJson)
        {
            // A read that uses POST with a body, so the parameters are not placed in the query
            // string.
            string url = "/saml/singleUseAccessToken/enabled";
            return m_ApiRunner.SendAPIRequest<GetIsSingleUseAccessTokenAllowedResultJson>(RequestMethod.POST, url, getIsSingleUseAccessTokenAllowedJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get IsSingleUseAccessTokenAllowedResultJson - <b>Scopes required:</b> manageUsers or manageOfflineCredentials.
        /// </summary>
        /// <param name="getIsSingleUseAccessTokenAllowedJson"> <br>
        public Task<GetIsSingleUseAccessTokenAllowedResultJson> GetIsSingleAccessTokenAllowedV30Async(GetIsSingleUseAccessTokenAllowedJson getIsSingleUseAccessTokenAllowedJson)
        {
            string url = "/saml/singleUseAccessToken/enabled";
            return m_ApiRunner.SendAPIRequestAsync<GetIsSingleUseAccessTokenAllowedResultJson>(RequestMethod.POST, url, getIsSingleUseAccessTokenAllowedJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get issuer from subdomain.
        /// </summary>
        /// <param name="getIssuerBySubdomainRequestJson"> <br>
        public GetIssuerBySubdomainResponseJson GetIssuerBySubdomainV30(GetIssuerBySubdomainRequestJson getIssuerBySubdomainRequestJson)
        {
            // Subdomain lookup sent in the body via POST, matching the style of the IDP data
            // lookup.
            string url = "/saml/subdomain/issuer";
            return m_ApiRunner.SendAPIRequest<GetIssuerBySubdomainResponseJson>(RequestMethod.POST, url, getIssuerBySubdomainRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get issuer from subdomain.
        /// </summary>
        /// <param name="getIssuerBySubdomainRequestJson"> <br>
        public Task<GetIssuerBySubdomainResponseJson> GetIssuerBySubdomainV30Async(GetIssuerBySubdomainRequestJson getIssuerBySubdomainRequestJson)
        {
            string url = "/saml/subdomain/issuer";
            return m_ApiRunner.SendAPIRequestAsync<GetIssuerBySubdomainResponseJson>(RequestMethod.POST, url, getIssuerBySubdomainRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get IDP ID from subdomain
        /// </summary>
        /// <param name="subdomain"> Domain part of the email (string)</param>
        public AttributeJson GetSAMLIdPIdV30(string subdomain)
        {
            // The subdomain goes straight into the path with no body. A null value leaves an empty
            // final segment, "/saml/getIdPId/".
            string url = $"/saml/getIdPId/{subdomain}";
            return m_ApiRunner.SendAPIRequest<AttributeJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get IDP ID from subdomain
        /// </summary>
        /// <param name="subdomain"> Domain part of the email (string)</param>
        public Task<AttributeJson> GetSAMLIdPIdV30Async(string subdomain)
        {
            // Must match the synchronous path form, with the subdomain as the last segment.
            string url = $"/saml/getIdPId/{subdomain}";
            return m_ApiRunner.SendAPIRequestAsync<AttributeJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get the IDP metadata in XML format for a specific sub domain<br>
        /// Download the identity provider XML metadata.<br> Notes: The EBFApi should be configured in SAML Configurations with the SAML protocol REST.<br>
        /// </summary>
        /// <param name="subdomain"> Domain part of the email (string)</param>
        public Stream GetSAMLIdPMetadataV30(string subdomain)
        {
            // A GET with no body, so the content-type argument has no body to describe. The
            // response is taken as a raw Stream.
            string url = $"/saml/getIdPMetaData/{subdomain}";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get the IDP metadata in XML format for a specific sub domain<br>
        /// Download the identity provider XML metadata.<br> Notes: The EBFApi should be configured in SAML Configurations with the SAML protocol REST.<br>
        /// </summary>
        /// <param name="subdomain"> Domain part of the email (string)</param>
        public Task<Stream> GetSAMLIdPMetadataV30Async(string subdomain)
        {
            // Must match the synchronous metadata path. The result is also a raw Stream.
            string url = $"/saml/getIdPMetaData/{subdomain}";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get SAML setting for force authN
        /// </summary>
        /// <param name="getSamlIdpIdJson"> <br>
        public AttributeJson GetSAMLSettingsForceAuthnV30(GetSamlIdpIdJson getSamlIdpIdJson)
        {
            // Takes the same GetSamlIdpIdJson as GetIdentityProviderIdV30 but queries the
            // forceAuthn route.
            string url = "/saml/identity/provider/forceAuthn/get";
            return m_ApiRunner.SendAPIRequest<AttributeJson>(RequestMethod.POST, url, getSamlIdpIdJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get SAML setting for force authN
        /// </summary>
        /// <param name="getSamlIdpIdJson"> <br>
        public Task<AttributeJson> GetSAMLSettingsForceAuthnV30Async(GetSamlIdpIdJson getSamlIdpIdJson)
        {
            string url = "/saml/identity/provider/forceAuthn/get";
            return m_ApiRunner.SendAPIRequestAsync<AttributeJson>(RequestMethod.POST, url, getSamlIdpIdJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get SAML value in cache
        /// </summary>
        /// <param name="getSAMLValueInCacheJson"> <br>
        public GetSAMLValueInCacheResponseJson GetValueInCacheV30(GetSAMLValueInCacheJson getSAMLValueInCacheJson)
        {
            // Reads are also POSTed, so the cache key travels in the JSON body.
            string url = "/saml/cache/get";
            return m_ApiRunner.SendAPIRequest<GetSAMLValueInCacheResponseJson>(RequestMethod.POST, url, getSAMLValueInCacheJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get SAML value in cache
        /// </summary>
        /// <param name="getSAMLValueInCacheJson"> <br>
        public Task<GetSAMLValueInCacheResponseJson> GetValueInCacheV30Async(GetSAMLValueInCacheJson getSAMLValueInCacheJson)
        {
            string url = "/saml/cache/get";
            return m_ApiRunner.SendAPIRequestAsync<GetSAMLValueInCacheResponseJson>(RequestMethod.POST, url, getSAMLValueInCacheJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate if required to refresh the strategies settings cache<br>
        /// </summary>
        public AttributeJson IsRefreshRequiredV30(long lastRefreshDate)
        {
            // The only method here that sends a query parameter. lastRefreshDate goes in
            // urlParams, not in the path or a body.
            string url = "/saml/isRefreshRequired";

            Dictionary<string, object> urlParams = new Dictionary<string, object>();
            // The long is boxed into an object dictionary under the key "lastRefreshDate". The key
            // must match the parameter name the server reads.
            urlParams["lastRefreshDate"] = lastRefreshDate;

            // A null body and null extra argument precede urlParams, so argument positions matter.
            // Shifting them would send the dictionary in the wrong slot.
            return m_ApiRunner.SendAPIRequest<AttributeJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, urlParams);
        }
        /// <summary>
        /// Validate if required to refresh the strategies settings cache<br>
        /// </summary>
        public Task<AttributeJson> IsRefreshRequiredV30Async(long lastRefreshDate)
        {
            string url = "/saml/isRefreshRequired";

            Dictionary<string, object> urlParams = new Dictionary<string, object>();
            // Keep the key identical to the synchronous variant.
            urlParams["lastRefreshDate"] = lastRefreshDate;

            // Same argument order as the synchronous call, with null before urlParams.
            return m_ApiRunner.SendAPIRequestAsync<AttributeJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, urlParams);
        }
        /// <summary>
        /// get IDP list
        /// </summary>
        public ItemListJson<SAMLIDPSettingsJson> ListSAMLIDPSettingsV30()
        {
            // Takes no arguments. The list covers whatever the server returns for the current
            // connection.
            string url = "/saml/listIDPSettings";
            return m_ApiRunner.SendAPIRequest<ItemListJson<SAMLIDPSettingsJson>>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// get IDP list
        /// </summary>
        public Task<ItemListJson<SAMLIDPSettingsJson>> ListSAMLIDPSettingsV30Async()
        {
            string url = "/saml/listIDPSettings";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<SAMLIDPSettingsJson>>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// put SAML value in cache
        /// </summary>
        /// <param name="putSAMLValueInCacheJson"> <br>
        public BulkOperationResultJson PutValueInCacheV30(PutSAMLValueInCacheJson putSAMLValueInCacheJson)
        {
            // Returns a BulkOperationResultJson rather than the stored value. Read the value back
            // through GetValueInCacheV30.
            string url = "/saml/cache/put";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, putSAMLValueInCacheJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// put SAML value in cache
        /// </summary>
        /// <param name="putSAMLValueInCacheJson"> <br>
        public Task<BulkOperationResultJson> PutValueInCacheV30Async(PutSAMLValueInCacheJson putSAMLValueInCacheJson)
        {
            string url = "/saml/cache/put";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, putSAMLValueInCacheJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// validate the IDP metadata XML
        /// </summary>
        /// <param name="validateSAMLIdPMetadataJson"> <br>
        public BulkOperationResultJson ValidateIdpMetaDataV30(ValidateSAMLIdPMetadataJson validateSAMLIdPMetadataJson)
        {
            // Only validates the metadata XML. No settings are saved by this call.
            string url = "/saml/identity/provider/metadata/validate";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, validateSAMLIdPMetadataJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// validate the IDP metadata XML
        /// </summary>
        /// <param name="validateSAMLIdPMetadataJson"> <br>
        public Task<BulkOperationResultJson> ValidateIdpMetaDataV30Async(ValidateSAMLIdPMetadataJson validateSAMLIdPMetadataJson)
        {
            string url = "/saml/identity/provider/metadata/validate";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, validateSAMLIdPMetadataJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate retrieval of a specific subdomain's IDP metadata in XML format
        /// </summary>
        /// <param name="subdomain"> Domain part of the email (string)</param>
        public BulkOperationResultJson ValidateSAMLIdPMetadataV30(string subdomain)
        {
            // Checks that metadata for the subdomain can be fetched, without downloading it. The
            // subdomain goes into the path as given.
            string url = $"/saml/validateGetIdPMetaData/{subdomain}";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate retrieval of a specific subdomain's IDP metadata in XML format
        /// </summary>
        /// <param name="subdomain"> Domain part of the email (string)</param>
        public Task<BulkOperationResultJson> ValidateSAMLIdPMetadataV30Async(string subdomain)
        {
            string url = $"/saml/validateGetIdPMetaData/{subdomain}";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
    }
}
