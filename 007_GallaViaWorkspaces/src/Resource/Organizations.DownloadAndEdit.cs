/*
 * Wraps organization report downloads and settings edits as thin calls over the shared m_ApiRunner
 * field. Each method supplies a fixed relative path and a JSON request body, and some downloads
 * also supply a query dictionary. Every method here sends a POST with content type
 * application/json, pins APIVersion.v3_0 and passes null as the last runner argument. Most
 * operations come as a blocking method and an Async twin that share path and body and differ only
 * in which runner method they call. Downloads return the response as a Stream, while edits return
 * a typed JSON result, most often BulkOperationResultJson.
 */
namespace GallaVia.Workspaces.Resource
{
    using GallaVia.Workspaces.Json;
    using Core;
    using System;
    using System.Collections.Generic;
    using System.IO;

    using System.Threading.Tasks;

    public partial class Organizations {

        /// <summary>
        /// Puts the two date strings and the language into the query and posts the request JSON to
        /// the activities CSV download path. The Task comes straight from the runner with no await
        /// here. So if the runner throws before it produces its Task, the exception surfaces at
        /// this call and not inside the Task.
        /// </summary>
        public Task<Stream> DownloadOrganizationActivitiesReportV30Async(string fromDate, string language, string toDate, OrganizationAllActivitiesRequestJson organizationAllActivitiesRequestJson)
        {
            string v_Uri = "/organizations/allActivities/csv/download";
            // A new local dictionary is built on each call, so concurrent calls cannot share or
            // leak query values. Because keys are set through the indexer, a repeated key
            // overwrites the earlier value instead of throwing as Add would.
            Dictionary<string, object> query = new Dictionary<string, object>();
            // Values are stored exactly as given, null included. No parsing or formatting of the
            // date strings happens here, so the runner receives whatever text the caller passed.
            query["fromDate"] = fromDate;
            query["language"] = language;
            query["toDate"] = toDate;
            // The body and the query go to the runner as separate arguments. The date range and
            // language travel in the query, while the request JSON travels in the body.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, v_Uri, organizationAllActivitiesRequestJson, "application/json", APIVersion.v3_0, query, null);
        }

        /// <summary>
        /// Blocking counterpart of the Async method below. It uses the same path, the same three
        /// query keys and the same body type, but it returns only once SendAPIRequest has produced
        /// the Stream.
        /// </summary>
        public Stream DownloadOrganizationUserAuthenticationActivitiesV30(string language, int month, int year, UserAuthenticationAuditReportJson userAuthenticationAuditReportJson)
        {
            string v_Uri = "/organizations/audit/userAuthentication/csv/download";
            Dictionary<string, object> query = new Dictionary<string, object>();
            query["language"] = language;
            // month and year are ints stored as object, so they are boxed into the dictionary. No
            // range check is made here, so a month of 0 or 13 is sent exactly as given.
            query["month"] = month;
            query["year"] = year;
            // The Stream is returned as the runner hands it over. This method neither reads it nor
            // disposes it.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, v_Uri, userAuthenticationAuditReportJson, "application/json", APIVersion.v3_0, query, null);
        }

        /// <summary>
        /// The path and query keys must match the blocking version above. If only one of the pair
        /// is edited, the two overloads will hit different endpoints or send different keys.
        /// </summary>
        public Task<Stream> DownloadOrganizationUserAuthenticationActivitiesV30Async(string language, int month, int year, UserAuthenticationAuditReportJson userAuthenticationAuditReportJson)
        {
            string v_Uri = "/organizations/audit/userAuthentication/csv/download";
            Dictionary<string, object> query = new Dictionary<string, object>();
            query["language"] = language;
            query["month"] = month;
            query["year"] = year;
            // Returns the runner's Task directly, so awaiting it yields the Stream that the
            // blocking call would have returned.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, v_Uri, userAuthenticationAuditReportJson, "application/json", APIVersion.v3_0, query, null);
        }

        /// <summary>
        /// Obsolete is applied with no message and no error flag, so callers are only warned. The
        /// request itself is built just like the downloads that are not marked.
        /// </summary>
        [Obsolete]
        public Stream DownloadRoomsReportV30(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
        {
            string v_Uri = "/organizations/reports/rooms/csv/download";
            Dictionary<string, object> query = new Dictionary<string, object>();
            query["fromDate"] = fromDate;
            // fromDate2 and toDate2 become their own query keys next to fromDate and toDate. A
            // call therefore carries four entries, fromDate, fromDate2, toDate and toDate2, each
            // holding the caller's string unchanged.
            query["fromDate2"] = fromDate2;
            query["toDate"] = toDate;
            query["toDate2"] = toDate2;
            // The body is a RoomsReportRequestByMailJson, yet the runner is still asked for a
            // Stream, the same as the other CSV downloads.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, v_Uri, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, query, null);
        }

        /// <summary>
        /// Async twin of the rooms download above. Keep its four query keys and its path in step
        /// with the blocking version.
        /// </summary>
        [Obsolete]
        public Task<Stream> DownloadRoomsReportV30Async(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
        {
            string v_Uri = "/organizations/reports/rooms/csv/download";
            Dictionary<string, object> query = new Dictionary<string, object>();
            query["fromDate"] = fromDate;
            query["fromDate2"] = fromDate2;
            query["toDate"] = toDate;
            query["toDate2"] = toDate2;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, v_Uri, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, query, null);
        }

        /// <summary>
        /// Takes no query parameters, so all request data rides in the body object.
        /// </summary>
        [Obsolete]
        public Stream DownloadSentFilesStorageReportV30(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            string v_Uri = "/organizations/reports/quicksend/storage/csv/download";
            // When a call has no query values, this file passes null in the query slot rather than
            // an empty dictionary.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, v_Uri, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        [Obsolete]
        public Task<Stream> DownloadSentFilesStorageReportV30Async(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            string v_Uri = "/organizations/reports/quicksend/storage/csv/download";
            // Same path and body as the blocking sent-files download. Only the runner method
            // differs.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, v_Uri, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Uses the same CreateOrganizationWeeklyStorageReportJson body type as the sent-files and
        /// workspaces storage downloads. Of those three pairs, only this one adds a fromDate and
        /// toDate query.
        /// </summary>
        [Obsolete]
        public Stream DownloadWeeklyStorageReportV30(string fromDate, string toDate, CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            string v_Uri = "/organizations/reports/week/storage/csv/download";
            Dictionary<string, object> query = new Dictionary<string, object>();
            query["fromDate"] = fromDate;
            query["toDate"] = toDate;
            // Two query entries plus the body go to the week storage path. The date strings are
            // passed through unvalidated.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, v_Uri, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, query, null);
        }

        [Obsolete]
        public Task<Stream> DownloadWeeklyStorageReportV30Async(string fromDate, string toDate, CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            // Must keep the same path as the blocking weekly download above.
            string v_Uri = "/organizations/reports/week/storage/csv/download";
            Dictionary<string, object> query = new Dictionary<string, object>();
            query["fromDate"] = fromDate;
            query["toDate"] = toDate;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, v_Uri, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, query, null);
        }

        /// <summary>
        /// Posts to the workspaces storage path with the same body type as the weekly report, but
        /// without the date query.
        /// </summary>
        [Obsolete]
        public Stream DownloadWorkspacesStorageReportV30(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            string v_Uri = "/organizations/reports/workspaces/storage/csv/download";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, v_Uri, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        [Obsolete]
        public Task<Stream> DownloadWorkspacesStorageReportV30Async(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            // Async twin of the workspaces storage download, with the same path and a null query.
            string v_Uri = "/organizations/reports/workspaces/storage/csv/download";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, v_Uri, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// From here on, every edit takes one JSON body, sends a null query and returns the
        /// runner's deserialized reply. The reply type comes from the generic argument.
        /// </summary>
        public BulkOperationResultJson EditActiveDirectoryGroupV30(EditActiveDirectoryGroupJson editActiveDirectoryGroupJson)
        {
            string v_Uri = "/organizations/activeDirectory/groups/edit";
            // The generic argument given to SendAPIRequest decides what type the response is read
            // into. It must match the method's return type, and changing both changes what callers
            // receive.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editActiveDirectoryGroupJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Async twin of the group edit. The path must stay identical to the blocking version.
        /// </summary>
        public Task<BulkOperationResultJson> EditActiveDirectoryGroupV30Async(EditActiveDirectoryGroupJson editActiveDirectoryGroupJson)
        {
            string v_Uri = "/organizations/activeDirectory/groups/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editActiveDirectoryGroupJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// The reply here is EditActiveDirectorySettingsResponseJson, not the
        /// BulkOperationResultJson used by most edits. Any change must keep the generic argument
        /// and the return type in step.
        /// </summary>
        public EditActiveDirectorySettingsResponseJson EditActiveDirectorySettingsV30(EditActiveDirectorySettingsJson editActiveDirectorySettingsJson)
        {
            string v_Uri = "/organizations/activeDirectory/settings/edit";
            return m_ApiRunner.SendAPIRequest<EditActiveDirectorySettingsResponseJson>(RequestMethod.POST, v_Uri, editActiveDirectorySettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<EditActiveDirectorySettingsResponseJson> EditActiveDirectorySettingsV30Async(EditActiveDirectorySettingsJson editActiveDirectorySettingsJson)
        {
            string v_Uri = "/organizations/activeDirectory/settings/edit";
            return m_ApiRunner.SendAPIRequestAsync<EditActiveDirectorySettingsResponseJson>(RequestMethod.POST, v_Uri, editActiveDirectorySettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Posts the conversion policy body to the conversion policy path and reads a
        /// BulkOperationResultJson back.
        /// </summary>
        public BulkOperationResultJson EditConversionPolicyV30(OrganizationConversionPolicyJson organizationConversionPolicyJson)
        {
            string v_Uri = "/organizations/conversion/policy/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, organizationConversionPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditConversionPolicyV30Async(OrganizationConversionPolicyJson organizationConversionPolicyJson)
        {
            string v_Uri = "/organizations/conversion/policy/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, organizationConversionPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// The contributors, exchange and visitors default-permission edits all post a
        /// PermissionTemplatePayloadJson body. Only the path differs between them, so a new variant
        /// of this shape would need just a new path.
        /// </summary>
        public BulkOperationResultJson EditDefaultContributorsPermissionForShareV30(PermissionTemplatePayloadJson permissionTemplatePayloadJson)
        {
            string v_Uri = "/organizations/permission/default/contributors/share/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, permissionTemplatePayloadJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditDefaultContributorsPermissionForShareV30Async(PermissionTemplatePayloadJson permissionTemplatePayloadJson)
        {
            string v_Uri = "/organizations/permission/default/contributors/share/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, permissionTemplatePayloadJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Unlike the contributors and visitors paths, this path has no share segment, though it
        /// takes the same payload type.
        /// </summary>
        public BulkOperationResultJson EditDefaultExchangePermissionsV30(PermissionTemplatePayloadJson permissionTemplatePayloadJson)
        {
            string v_Uri = "/organizations/permission/default/exchange/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, permissionTemplatePayloadJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditDefaultExchangePermissionsV30Async(PermissionTemplatePayloadJson permissionTemplatePayloadJson)
        {
            string v_Uri = "/organizations/permission/default/exchange/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, permissionTemplatePayloadJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Same payload type as the contributors share edit. Only the visitors segment of the path
        /// differs.
        /// </summary>
        public BulkOperationResultJson EditDefaultVisitorsPermissionForShareV30(PermissionTemplatePayloadJson permissionTemplatePayloadJson)
        {
            string v_Uri = "/organizations/permission/default/visitors/share/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, permissionTemplatePayloadJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditDefaultVisitorsPermissionForShareV30Async(PermissionTemplatePayloadJson permissionTemplatePayloadJson)
        {
            string v_Uri = "/organizations/permission/default/visitors/share/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, permissionTemplatePayloadJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Takes its own DefaultWorkspacePermissionsJson body instead of the template payload
        /// shared by the three permission edits above.
        /// </summary>
        public BulkOperationResultJson EditDefaultWorkspacePermissionsV30(DefaultWorkspacePermissionsJson defaultWorkspacePermissionsJson)
        {
            string v_Uri = "/organizations/permission/default/workspace/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, defaultWorkspacePermissionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditDefaultWorkspacePermissionsV30Async(DefaultWorkspacePermissionsJson defaultWorkspacePermissionsJson)
        {
            string v_Uri = "/organizations/permission/default/workspace/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, defaultWorkspacePermissionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// The distribution list body is posted as is, with no checks made in this method.
        /// </summary>
        public BulkOperationResultJson EditDistributionListV30(EditOrganizationDistributionListJson editOrganizationDistributionListJson)
        {
            string v_Uri = "/organizations/distributionLists/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditDistributionListV30Async(EditOrganizationDistributionListJson editOrganizationDistributionListJson)
        {
            string v_Uri = "/organizations/distributionLists/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sends the DocuSign policy body to the docusign policy path and returns a bulk result.
        /// </summary>
        public BulkOperationResultJson EditDocuSignPolicyV30(DocuSignPolicyJson docuSignPolicyJson)
        {
            string v_Uri = "/organizations/docusign/policy/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, docuSignPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditDocuSignPolicyV30Async(DocuSignPolicyJson docuSignPolicyJson)
        {
            string v_Uri = "/organizations/docusign/policy/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, docuSignPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Posts the domain edit body to the domains path. Any per-item outcome comes back in the
        /// bulk result.
        /// </summary>
        public BulkOperationResultJson EditDomainV30(EditDomainJson editDomainJson)
        {
            string v_Uri = "/organizations/domains/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editDomainJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditDomainV30Async(EditDomainJson editDomainJson)
        {
            string v_Uri = "/organizations/domains/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editDomainJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// This posts to the documents policies path, not to a path that contains exchange. When
        /// tracing this call against server routes, search by path rather than by method name.
        /// </summary>
        public BulkOperationResultJson EditExchangePolicyV30(OrganizationExchangePolicyJson organizationExchangePolicyJson)
        {
            string v_Uri = "/organizations/documents/policies/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, organizationExchangePolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditExchangePolicyV30Async(OrganizationExchangePolicyJson organizationExchangePolicyJson)
        {
            string v_Uri = "/organizations/documents/policies/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, organizationExchangePolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Posts the repository settings body to the external settings path.
        /// </summary>
        public BulkOperationResultJson EditExternalRepositoryV30(EditExternalRepositorySettingsJson editExternalRepositorySettingsJson)
        {
            string v_Uri = "/organizations/external/settings/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editExternalRepositorySettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditExternalRepositoryV30Async(EditExternalRepositorySettingsJson editExternalRepositorySettingsJson)
        {
            string v_Uri = "/organizations/external/settings/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editExternalRepositorySettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Shares the organizations/external prefix with the repository settings edit above but
        /// targets the transactions path.
        /// </summary>
        public BulkOperationResultJson EditExternalTransactionStatusV30(EditExternalTransactionStatusInputJson editExternalTransactionStatusInputJson)
        {
            string v_Uri = "/organizations/external/transactions/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editExternalTransactionStatusInputJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditExternalTransactionStatusV30Async(EditExternalTransactionStatusInputJson editExternalTransactionStatusInputJson)
        {
            string v_Uri = "/organizations/external/transactions/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editExternalTransactionStatusInputJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sends the identity provider settings body to the idp settings path and returns a bulk
        /// result.
        /// </summary>
        public BulkOperationResultJson EditIdpSettingsV30(EditIdpSettingsJson editIdpSettingsJson)
        {
            string v_Uri = "/organizations/idp/settings/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editIdpSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditIdpSettingsV30Async(EditIdpSettingsJson editIdpSettingsJson)
        {
            string v_Uri = "/organizations/idp/settings/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editIdpSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// The logo data travels inside the EditLogoJson body as application/json. No stream or
        /// multipart upload is used here.
        /// </summary>
        public BulkOperationResultJson EditLogoV30(EditLogoJson editLogoJson)
        {
            string v_Uri = "/organizations/logo/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editLogoJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditLogoV30Async(EditLogoJson editLogoJson)
        {
            string v_Uri = "/organizations/logo/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editLogoJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns OrganizationPolicyJson, so the caller gets a policy object back instead of a
        /// bulk result.
        /// </summary>
        public OrganizationPolicyJson EditOrganizationPolicyV30(EditOrganizationPolicyJson editOrganizationPolicyJson)
        {
            string v_Uri = "/organizations/policy/edit";
            return m_ApiRunner.SendAPIRequest<OrganizationPolicyJson>(RequestMethod.POST, v_Uri, editOrganizationPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<OrganizationPolicyJson> EditOrganizationPolicyV30Async(EditOrganizationPolicyJson editOrganizationPolicyJson)
        {
            // Async twin of the policy edit. Its generic argument must stay OrganizationPolicyJson
            // to match the blocking version.
            string v_Uri = "/organizations/policy/edit";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationPolicyJson>(RequestMethod.POST, v_Uri, editOrganizationPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Posts the syslog settings body under the logging path and returns a bulk result.
        /// </summary>
        public BulkOperationResultJson EditOrganizationSyslogSettingsV30(EditOrganizationSyslogSettingsJson editOrganizationSyslogSettingsJson)
        {
            string v_Uri = "/organizations/logging/syslog/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationSyslogSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditOrganizationSyslogSettingsV30Async(EditOrganizationSyslogSettingsJson editOrganizationSyslogSettingsJson)
        {
            string v_Uri = "/organizations/logging/syslog/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationSyslogSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Posts the user edit body to the users edit path.
        /// </summary>
        public BulkOperationResultJson EditOrganizationUserV30(EditOrganizationUserJson editOrganizationUserJson)
        {
            string v_Uri = "/organizations/users/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationUserJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditOrganizationUserV30Async(EditOrganizationUserJson editOrganizationUserJson)
        {
            string v_Uri = "/organizations/users/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationUserJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sends the watermark body to the watermarks edit path.
        /// </summary>
        public BulkOperationResultJson EditOrganizationWatermarkV30(EditOrganizationWatermarkJson editOrganizationWatermarkJson)
        {
            string v_Uri = "/organizations/watermarks/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationWatermarkJson, "application/json", APIVersion.v3_0, null, null);
        }

        public Task<BulkOperationResultJson> EditOrganizationWatermarkV30Async(EditOrganizationWatermarkJson editOrganizationWatermarkJson)
        {
            string v_Uri = "/organizations/watermarks/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, v_Uri, editOrganizationWatermarkJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Posts to the rooms roles path and reads the reply into
        /// EditOrganizationWorkspaceRoleResponseJson. It is a blocking call built the same way as
        /// the other edits.
        /// </summary>
        public EditOrganizationWorkspaceRoleResponseJson EditOrganizationWorkspaceRoleV30(EditOrganizationWorkspaceRoleRequestJson editOrganizationWorkspaceRoleRequestJson)
        {
            string v_Uri = "/organizations/rooms/roles/edit";
            return m_ApiRunner.SendAPIRequest<EditOrganizationWorkspaceRoleResponseJson>(RequestMethod.POST, v_Uri, editOrganizationWorkspaceRoleRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

    }
}
