/*
 * Exposes organization-level v3.0 endpoints (capabilities, licensing, policies, storage, subdomain
 * customizations, tags, reports, appliance install) as thin methods that forward to the
 * m_ApiRunner field with a fixed path, HTTP verb, "application/json" content type and
 * APIVersion.v3_0. Most come in a blocking and a Task-returning pair that send identical arguments
 * and differ only in calling SendAPIRequest or SendAPIRequestAsync, so a path or verb change must
 * be made in both. Most methods pass a typed request object, or null, as the body and return the
 * runner's deserialized result. The rooms and users CSV form exporters and the tag-value methods
 * instead build a new Dictionary per call and pass it in one of the runner's two trailing argument
 * slots. No state is kept between calls apart from m_ApiRunner, so the methods can be called in
 * any order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// SDK wrapper for Organizations route endpoints
    /// </summary>
    public partial class Organizations
    {
        /// <summary>
        /// Sends GET with no body and both trailing dictionary slots null, so the request is shaped
        /// only by the verb, path and version. The returned task is the runner's task itself, so
        /// completion and faults surface when the caller awaits it.
        /// </summary>
        public Task<OrgCapabilitiesJson> GetOrgCapabilitiesForAdminV30Async()
        {
            const string cPath = "/organizations/admin/capabilities";
            return m_ApiRunner.SendAPIRequestAsync<OrgCapabilitiesJson>(RequestMethod.GET, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Blocking GET with no body; the caller's thread waits for SendAPIRequest to return the
        /// deserialized OrganizationActiveBYOKJson.
        /// </summary>
        public OrganizationActiveBYOKJson GetOrganizationActiveBYOKV30()
        {
            const string cPath = "/organizations/byok/active";
            return m_ApiRunner.SendAPIRequest<OrganizationActiveBYOKJson>(RequestMethod.GET, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the blocking BYOK call; it uses the same path and verb and returns the
        /// runner's task without awaiting it.
        /// </summary>
        public Task<OrganizationActiveBYOKJson> GetOrganizationActiveBYOKV30Async()
        {
            const string cPath = "/organizations/byok/active";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationActiveBYOKJson>(RequestMethod.GET, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Despite the Get prefix, this sends POST with the request object as the body. The
        /// argument is not checked here, so a null request reaches the runner as a null body, the
        /// same as the no-body calls in this class.
        /// </summary>
        public OrgLicenseExpirationTimeResponseJson GetOrganizationLicenseExpirationTimeV30(OrgLicenseExpirationTimeRequestJson orgLicenseExpirationTimeRequestJson)
        {
            const string cPath = "/organizations/license/expirationtime";
            return m_ApiRunner.SendAPIRequest<OrgLicenseExpirationTimeResponseJson>(RequestMethod.POST, cPath, orgLicenseExpirationTimeRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the license expiration call; it sends the same POST body to the same path.
        /// </summary>
        public Task<OrgLicenseExpirationTimeResponseJson> GetOrganizationLicenseExpirationTimeV30Async(OrgLicenseExpirationTimeRequestJson orgLicenseExpirationTimeRequestJson)
        {
            const string cPath = "/organizations/license/expirationtime";
            return m_ApiRunner.SendAPIRequestAsync<OrgLicenseExpirationTimeResponseJson>(RequestMethod.POST, cPath, orgLicenseExpirationTimeRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// POST with an OrgLicenseSubscriptionInfoRequestJson body. The same request type is also
        /// the body of GetUserAuthenticationLoggingInitialDateV30, so a change to its fields
        /// affects both routes.
        /// </summary>
        public OrgLicenseSubscriptionInfoResponseJson GetOrganizationLicenseSubscriptionInfoV30(OrgLicenseSubscriptionInfoRequestJson orgLicenseSubscriptionInfoRequestJson)
        {
            const string cPath = "/organizations/license/subscriptionInfo";
            return m_ApiRunner.SendAPIRequest<OrgLicenseSubscriptionInfoResponseJson>(RequestMethod.POST, cPath, orgLicenseSubscriptionInfoRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<OrgLicenseSubscriptionInfoResponseJson> GetOrganizationLicenseSubscriptionInfoV30Async(OrgLicenseSubscriptionInfoRequestJson orgLicenseSubscriptionInfoRequestJson)
        {
            const string cPath = "/organizations/license/subscriptionInfo";
            return m_ApiRunner.SendAPIRequestAsync<OrgLicenseSubscriptionInfoResponseJson>(RequestMethod.POST, cPath, orgLicenseSubscriptionInfoRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The route ends in "/get" but the verb is POST, carrying the GetOrganizationSamlUuidJson
        /// body; switching the verb to match the path would change the request sent.
        /// </summary>
        public GetOrganizationSamlUuidResponseJson GetOrganizationSAMLUuidV30(GetOrganizationSamlUuidJson getOrganizationSamlUuidJson)
        {
            const string cPath = "/organizations/rules/authentication/saml/get";
            return m_ApiRunner.SendAPIRequest<GetOrganizationSamlUuidResponseJson>(RequestMethod.POST, cPath, getOrganizationSamlUuidJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the SAML lookup; it uses the same POST verb, body and path.
        /// </summary>
        public Task<GetOrganizationSamlUuidResponseJson> GetOrganizationSAMLUuidV30Async(GetOrganizationSamlUuidJson getOrganizationSamlUuidJson)
        {
            const string cPath = "/organizations/rules/authentication/saml/get";
            return m_ApiRunner.SendAPIRequestAsync<GetOrganizationSamlUuidResponseJson>(RequestMethod.POST, cPath, getOrganizationSamlUuidJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Reads a policy list with POST and a null body, not GET; the verb has to stay POST even
        /// though nothing is sent in the body.
        /// </summary>
        public OrganizationProtectAnywherePolicyJson GetProtectAnywherePolicyV30()
        {
            const string cPath = "/organizations/protectAnywhere/policy/list";
            return m_ApiRunner.SendAPIRequest<OrganizationProtectAnywherePolicyJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the ProtectAnywhere policy read; it uses the same POST with no body.
        /// </summary>
        public Task<OrganizationProtectAnywherePolicyJson> GetProtectAnywherePolicyV30Async()
        {
            const string cPath = "/organizations/protectAnywhere/policy/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationProtectAnywherePolicyJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Sends every filter argument as a named entry in a parameter dictionary instead of a JSON
        /// body. pageSize has no default and is passed as a string, as is pageNumber. For example,
        /// calling with pageSize "50" and omitting the optional arguments sends pageNumber "0" and
        /// roomsReportOrder "NAME".
        /// </summary>
        public void GetRoomsReportCSVForFormV30(HashSet<string> distributionListsNames, List<string> groupsFilterGroupNames, List<string> groupsFilterRoomIds, bool orderAscending, string pageSize, HashSet<string> roomGuids, HashSet<string> roomIds, HashSet<string> usersAddresses, string pageNumber = "0", string roomsReportOrder = "NAME")
        {
            const string cPath = "/organizations/reports/rooms/csv/export";
            // A new dictionary is built on each call, so concurrent calls share no parameter
            // state. All ten keys are always present, and a null set or list is stored under its
            // key as a null value rather than being left out.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["distributionListsNames"] = distributionListsNames;
            dictionary["groupsFilterGroupNames"] = groupsFilterGroupNames;
            dictionary["groupsFilterRoomIds"] = groupsFilterRoomIds;
            // The bool is boxed into the object-valued dictionary as is, so the runner receives a
            // bool, not a string like the paging values.
            dictionary["orderAscending"] = orderAscending;
            dictionary["pageNumber"] = pageNumber;
            dictionary["pageSize"] = pageSize;
            dictionary["roomGuids"] = roomGuids;
            dictionary["roomIds"] = roomIds;
            dictionary["roomsReportOrder"] = roomsReportOrder;
            dictionary["usersAddresses"] = usersAddresses;
            // The dictionary goes in the sixth argument, whereas the tag methods use the seventh;
            // the two positions are distinct runner parameters, so moving it changes the request.
            // The string the runner returns is discarded, because this method is void.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, dictionary, null);
        }
        /// <summary>
        /// Async twin of the rooms CSV form export with the same keys and defaults. The
        /// Task&lt;string&gt; from the runner is returned typed as Task, so awaiting callers get
        /// completion but not the string.
        /// </summary>
        public Task GetRoomsReportCSVForFormV30Async(HashSet<string> distributionListsNames, List<string> groupsFilterGroupNames, List<string> groupsFilterRoomIds, bool orderAscending, string pageSize, HashSet<string> roomGuids, HashSet<string> roomIds, HashSet<string> usersAddresses, string pageNumber = "0", string roomsReportOrder = "NAME")
        {
            const string cPath = "/organizations/reports/rooms/csv/export";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["distributionListsNames"] = distributionListsNames;
            dictionary["groupsFilterGroupNames"] = groupsFilterGroupNames;
            dictionary["groupsFilterRoomIds"] = groupsFilterRoomIds;
            dictionary["orderAscending"] = orderAscending;
            dictionary["pageNumber"] = pageNumber;
            dictionary["pageSize"] = pageSize;
            dictionary["roomGuids"] = roomGuids;
            dictionary["roomIds"] = roomIds;
            dictionary["roomsReportOrder"] = roomsReportOrder;
            dictionary["usersAddresses"] = usersAddresses;
            // Same sixth-slot placement and null body as the blocking version, so both produce the
            // same request.
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, dictionary, null);
        }
        /// <summary>
        /// Posts the RoomsReportRequestJson as the body, and the string result is dropped. The
        /// paged JSON variant, GetRoomsReportV30, takes the same request type.
        /// </summary>
        public void GetRoomsReportCSVV30(RoomsReportRequestJson roomsReportRequestJson)
        {
            // Unlike the users CSV create path, this constant ends with a slash; the sync and
            // async constants must stay identical.
            const string cPath = "/organizations/reports/rooms/csv/create/";
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, cPath, roomsReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the rooms CSV create; the Task&lt;string&gt; is exposed only as Task.
        /// </summary>
        public Task GetRoomsReportCSVV30Async(RoomsReportRequestJson roomsReportRequestJson)
        {
            const string cPath = "/organizations/reports/rooms/csv/create/";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, cPath, roomsReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns one page of room report rows wrapped in PagingItemListJson. Paging and ordering
        /// come from the request object, not from method parameters as in the CSV form exporter.
        /// </summary>
        public PagingItemListJson<RoomReportJson> GetRoomsReportV30(RoomsReportRequestJson roomsReportRequestJson)
        {
            const string cPath = "/organizations/reports/rooms/create";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<RoomReportJson>>(RequestMethod.POST, cPath, roomsReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the paged rooms report, posting the same request type to the same path.
        /// </summary>
        public Task<PagingItemListJson<RoomReportJson>> GetRoomsReportV30Async(RoomsReportRequestJson roomsReportRequestJson)
        {
            const string cPath = "/organizations/reports/rooms/create";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<RoomReportJson>>(RequestMethod.POST, cPath, roomsReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// POST with a null body, like the other policy list reads in this class.
        /// </summary>
        public OrganizationStoragePolicyResponseJson GetStoragePolicyV30()
        {
            const string cPath = "/organizations/storage/policy/list";
            return m_ApiRunner.SendAPIRequest<OrganizationStoragePolicyResponseJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the storage policy read.
        /// </summary>
        public Task<OrganizationStoragePolicyResponseJson> GetStoragePolicyV30Async()
        {
            const string cPath = "/organizations/storage/policy/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationStoragePolicyResponseJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Storage status is read with POST and no body, not GET.
        /// </summary>
        public StorageStatusJson GetStorageStatusV30()
        {
            const string cPath = "/organizations/storage/status";
            return m_ApiRunner.SendAPIRequest<StorageStatusJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the storage status read.
        /// </summary>
        public Task<StorageStatusJson> GetStorageStatusV30Async()
        {
            const string cPath = "/organizations/storage/status";
            return m_ApiRunner.SendAPIRequestAsync<StorageStatusJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Takes no input and posts a null body; its result type is the singular
        /// OrganizationSubdomainCustomizationJson.
        /// </summary>
        public OrganizationSubdomainCustomizationJson GetSubdomainCustomizationV30()
        {
            const string cPath = "/organizations/customizations/subdomain/list";
            return m_ApiRunner.SendAPIRequest<OrganizationSubdomainCustomizationJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the subdomain customization read.
        /// </summary>
        public Task<OrganizationSubdomainCustomizationJson> GetSubdomainCustomizationV30Async()
        {
            const string cPath = "/organizations/customizations/subdomain/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationSubdomainCustomizationJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Takes a SubdomainNameJson body and returns the plural
        /// OrganizationSubdomainsCustomizationJson, a different type from
        /// GetSubdomainCustomizationV30 even though the paths share a prefix.
        /// </summary>
        public OrganizationSubdomainsCustomizationJson GetSubdomainDefaultCustomizationV30(SubdomainNameJson subdomainNameJson)
        {
            const string cPath = "/organizations/customizations/subdomain/default/list";
            return m_ApiRunner.SendAPIRequest<OrganizationSubdomainsCustomizationJson>(RequestMethod.POST, cPath, subdomainNameJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the default subdomain customization read.
        /// </summary>
        public Task<OrganizationSubdomainsCustomizationJson> GetSubdomainDefaultCustomizationV30Async(SubdomainNameJson subdomainNameJson)
        {
            const string cPath = "/organizations/customizations/subdomain/default/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationSubdomainsCustomizationJson>(RequestMethod.POST, cPath, subdomainNameJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// POST with a GetSubdomainRmsStubsLastUpdateDateJson body; the response type name is
        /// spelled "Reponse" and has to be used exactly as declared.
        /// </summary>
        public SubdomainRmsStubsLastUpdateDateReponseJson GetSubdomainRmsStubsLastUpdateDateV30(GetSubdomainRmsStubsLastUpdateDateJson getSubdomainRmsStubsLastUpdateDateJson)
        {
            const string cPath = "/organizations/subdomain/rms/enrollment/lastUpdateDate";
            return m_ApiRunner.SendAPIRequest<SubdomainRmsStubsLastUpdateDateReponseJson>(RequestMethod.POST, cPath, getSubdomainRmsStubsLastUpdateDateJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the RMS last-update-date read.
        /// </summary>
        public Task<SubdomainRmsStubsLastUpdateDateReponseJson> GetSubdomainRmsStubsLastUpdateDateV30Async(GetSubdomainRmsStubsLastUpdateDateJson getSubdomainRmsStubsLastUpdateDateJson)
        {
            const string cPath = "/organizations/subdomain/rms/enrollment/lastUpdateDate";
            return m_ApiRunner.SendAPIRequestAsync<SubdomainRmsStubsLastUpdateDateReponseJson>(RequestMethod.POST, cPath, getSubdomainRmsStubsLastUpdateDateJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Sync policy is read with POST and a null body.
        /// </summary>
        public OrganizationSyncPolicyJson GetSyncPolicyV30()
        {
            const string cPath = "/organizations/sync/policy/list";
            return m_ApiRunner.SendAPIRequest<OrganizationSyncPolicyJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the sync policy read.
        /// </summary>
        public Task<OrganizationSyncPolicyJson> GetSyncPolicyV30Async()
        {
            const string cPath = "/organizations/sync/policy/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationSyncPolicyJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// POST with a null body, where workspaceTypes travels in the seventh argument slot, not
        /// the sixth used by the CSV form exporters. A null set is stored as a null value under the
        /// key.
        /// </summary>
        public ListTagTreeJson GetTagValuesListV30(HashSet<string> workspaceTypes)
        {
            const string cPath = "/organizations/tags/values/list";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["workspaceTypes"] = workspaceTypes;
            return m_ApiRunner.SendAPIRequest<ListTagTreeJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, dictionary);
        }
        /// <summary>
        /// Async twin of the tag tree listing; the dictionary goes in the same seventh slot.
        /// </summary>
        public Task<ListTagTreeJson> GetTagValuesListV30Async(HashSet<string> workspaceTypes)
        {
            const string cPath = "/organizations/tags/values/list";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["workspaceTypes"] = workspaceTypes;
            return m_ApiRunner.SendAPIRequestAsync<ListTagTreeJson>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, null, dictionary);
        }
        /// <summary>
        /// Same single-key dictionary in the seventh slot as the list call, but sent with GET to a
        /// different path; the result is a TagListJson rather than the ListTagTreeJson tree.
        /// </summary>
        public TagListJson GetTagValuesV30(HashSet<string> workspaceTypes)
        {
            const string cPath = "/organizations/tags/values/get";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["workspaceTypes"] = workspaceTypes;
            return m_ApiRunner.SendAPIRequest<TagListJson>(RequestMethod.GET, cPath, null, "application/json", APIVersion.v3_0, null, dictionary);
        }
        /// <summary>
        /// Async twin of the GET tag read.
        /// </summary>
        public Task<TagListJson> GetTagValuesV30Async(HashSet<string> workspaceTypes)
        {
            const string cPath = "/organizations/tags/values/get";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["workspaceTypes"] = workspaceTypes;
            return m_ApiRunner.SendAPIRequestAsync<TagListJson>(RequestMethod.GET, cPath, null, "application/json", APIVersion.v3_0, null, dictionary);
        }
        /// <summary>
        /// POST with a GetTransactionStatusInputJson body; each call is an independent request, and
        /// nothing is cached between calls.
        /// </summary>
        public GetTransactionStatusResultJson GetTransactionStatusV30(GetTransactionStatusInputJson getTransactionStatusInputJson)
        {
            const string cPath = "/organizations/async/transaction/status";
            return m_ApiRunner.SendAPIRequest<GetTransactionStatusResultJson>(RequestMethod.POST, cPath, getTransactionStatusInputJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the transaction status read.
        /// </summary>
        public Task<GetTransactionStatusResultJson> GetTransactionStatusV30Async(GetTransactionStatusInputJson getTransactionStatusInputJson)
        {
            const string cPath = "/organizations/async/transaction/status";
            return m_ApiRunner.SendAPIRequestAsync<GetTransactionStatusResultJson>(RequestMethod.POST, cPath, getTransactionStatusInputJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Reuses OrgLicenseSubscriptionInfoRequestJson as the body for the audit start-date route,
        /// so callers build the same object they send to the subscription info call.
        /// </summary>
        public UserAuthenticationLoggingInitialDateResponseJson GetUserAuthenticationLoggingInitialDateV30(OrgLicenseSubscriptionInfoRequestJson orgLicenseSubscriptionInfoRequestJson)
        {
            const string cPath = "/organizations/reports/audit/userAuthentication/logging/startDate/list";
            return m_ApiRunner.SendAPIRequest<UserAuthenticationLoggingInitialDateResponseJson>(RequestMethod.POST, cPath, orgLicenseSubscriptionInfoRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the audit start-date read, with the same request type and path.
        /// </summary>
        public Task<UserAuthenticationLoggingInitialDateResponseJson> GetUserAuthenticationLoggingInitialDateV30Async(OrgLicenseSubscriptionInfoRequestJson orgLicenseSubscriptionInfoRequestJson)
        {
            const string cPath = "/organizations/reports/audit/userAuthentication/logging/startDate/list";
            return m_ApiRunner.SendAPIRequestAsync<UserAuthenticationLoggingInitialDateResponseJson>(RequestMethod.POST, cPath, orgLicenseSubscriptionInfoRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Unlike the other users CSV methods, this one posts a typed ExportUserReportByMailJson
        /// body and returns a BulkOperationResultJson instead of discarding a string.
        /// </summary>
        public BulkOperationResultJson GetUserReportCSVForFormByMailV30(ExportUserReportByMailJson exportUserReportByMailJson)
        {
            const string cPath = "/organizations/reports/users/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, cPath, exportUserReportByMailJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the by-mail export.
        /// </summary>
        public Task<BulkOperationResultJson> GetUserReportCSVForFormByMailV30Async(ExportUserReportByMailJson exportUserReportByMailJson)
        {
            const string cPath = "/organizations/reports/users/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, cPath, exportUserReportByMailJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Mirrors the rooms CSV form exporter but uses the users export path and usersReportOrder,
        /// defaulting to "EMAIL_ADDRESS", in place of roomsReportOrder. For example, pageSize "25"
        /// with the defaults sends pageNumber "0" and usersReportOrder "EMAIL_ADDRESS".
        /// </summary>
        public void GetUserReportCSVForFormV30(HashSet<string> distributionListsNames, List<string> groupsFilterGroupNames, List<string> groupsFilterRoomIds, bool orderAscending, string pageSize, HashSet<string> roomGuids, HashSet<string> roomIds, HashSet<string> usersAddresses, string pageNumber = "0", string usersReportOrder = "EMAIL_ADDRESS")
        {
            const string cPath = "/organizations/reports/users/csv/export";
            // All ten keys are written on every call, including null collections, so the key set
            // never depends on which filters the caller supplied.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["distributionListsNames"] = distributionListsNames;
            dictionary["groupsFilterGroupNames"] = groupsFilterGroupNames;
            dictionary["groupsFilterRoomIds"] = groupsFilterRoomIds;
            dictionary["orderAscending"] = orderAscending;
            dictionary["pageNumber"] = pageNumber;
            dictionary["pageSize"] = pageSize;
            dictionary["roomGuids"] = roomGuids;
            dictionary["roomIds"] = roomIds;
            dictionary["usersAddresses"] = usersAddresses;
            dictionary["usersReportOrder"] = usersReportOrder;
            // The parameters go in the sixth slot with a null body, as in the rooms exporter; the
            // returned string is ignored.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, dictionary, null);
        }
        /// <summary>
        /// Async twin of the users CSV form export, whose result string is hidden behind the Task
        /// return type.
        /// </summary>
        public Task GetUserReportCSVForFormV30Async(HashSet<string> distributionListsNames, List<string> groupsFilterGroupNames, List<string> groupsFilterRoomIds, bool orderAscending, string pageSize, HashSet<string> roomGuids, HashSet<string> roomIds, HashSet<string> usersAddresses, string pageNumber = "0", string usersReportOrder = "EMAIL_ADDRESS")
        {
            const string cPath = "/organizations/reports/users/csv/export";
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["distributionListsNames"] = distributionListsNames;
            dictionary["groupsFilterGroupNames"] = groupsFilterGroupNames;
            dictionary["groupsFilterRoomIds"] = groupsFilterRoomIds;
            dictionary["orderAscending"] = orderAscending;
            dictionary["pageNumber"] = pageNumber;
            dictionary["pageSize"] = pageSize;
            dictionary["roomGuids"] = roomGuids;
            dictionary["roomIds"] = roomIds;
            dictionary["usersAddresses"] = usersAddresses;
            dictionary["usersReportOrder"] = usersReportOrder;
            // The same sixth-slot placement as the blocking version keeps the two requests
            // identical.
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, cPath, null, "application/json", APIVersion.v3_0, dictionary, null);
        }
        /// <summary>
        /// Posts the UsersReportRequestJson body and discards the string result. The same request
        /// type drives the paged GetUserReportV30.
        /// </summary>
        public void GetUserReportCSVV30(UsersReportRequestJson usersReportRequestJson)
        {
            const string cPath = "/organizations/reports/users/csv/create";
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, cPath, usersReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the users CSV create, returning the Task&lt;string&gt; as Task.
        /// </summary>
        public Task GetUserReportCSVV30Async(UsersReportRequestJson usersReportRequestJson)
        {
            const string cPath = "/organizations/reports/users/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, cPath, usersReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns one page of user report rows as PagingItemListJson&lt;UserReportJson&gt;; paging
        /// is controlled by the request object.
        /// </summary>
        public PagingItemListJson<UserReportJson> GetUserReportV30(UsersReportRequestJson usersReportRequestJson)
        {
            const string cPath = "/organizations/reports/users/create";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<UserReportJson>>(RequestMethod.POST, cPath, usersReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the paged users report.
        /// </summary>
        public Task<PagingItemListJson<UserReportJson>> GetUserReportV30Async(UsersReportRequestJson usersReportRequestJson)
        {
            const string cPath = "/organizations/reports/users/create";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<UserReportJson>>(RequestMethod.POST, cPath, usersReportRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Unlike the storage, sync and ProtectAnywhere policy reads, this workspace policy list is
        /// sent with GET; the verb differs per route and is not interchangeable.
        /// </summary>
        public OrganizationWorkspacesPolicyJson GetWorkspacesPolicyV30()
        {
            const string cPath = "/organizations/rooms/policies/list";
            return m_ApiRunner.SendAPIRequest<OrganizationWorkspacesPolicyJson>(RequestMethod.GET, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the workspace policy read, also sent with GET.
        /// </summary>
        public Task<OrganizationWorkspacesPolicyJson> GetWorkspacesPolicyV30Async()
        {
            const string cPath = "/organizations/rooms/policies/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationWorkspacesPolicyJson>(RequestMethod.GET, cPath, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Posts the ApplianceInstallJson body and returns the runner's BulkOperationResultJson; it
        /// is sent with the same v3.0 version and content type as the reads.
        /// </summary>
        public BulkOperationResultJson InstallApplianceV30(ApplianceInstallJson applianceInstallJson)
        {
            const string cPath = "/organizations/appliance/install";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, cPath, applianceInstallJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
