using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    public partial class Organizations
    {
        /// <summary>
        /// Schedules an organization weekly storage report
        /// </summary>
        /// <param name="createOrganizationWeeklyStorageReportJson"></param>
        /// <returns></returns>
        public Stream PrepareOrganizationWeeklyStorageReportV30(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            string apiPath = "/organizations/reports/week/storage/csv/prepare";
            // The reply is returned as a Stream, so the caller owns it and should dispose of it
            // after reading.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Schedules an organization weekly storage report (Asynchronous)
        /// </summary>
        /// <param name="createOrganizationWeeklyStorageReportJson"></param>
        /// <returns></returns>
        public Task<Stream> PrepareOrganizationWeeklyStorageReportV30Async(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            string apiPath = "/organizations/reports/week/storage/csv/prepare";
            // The Stream in the completed task belongs to the caller, the same as in the
            // synchronous version.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, createOrganizationWeeklyStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Schedules a QuickSend storage report
        /// </summary>
        /// <param name="createQuickSendStorageReportJson"></param>
        /// <returns></returns>
        public Stream PrepareQuickSendStorageReportV30(CreateQuickSendStorageReportJson createQuickSendStorageReportJson)
        {
            string apiPath = "/organizations/reports/quicksend/storage/csv/prepare";
            // The reply is a Stream that the caller must dispose of.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, createQuickSendStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Schedules a QuickSend storage report (Asynchronous)
        /// </summary>
        /// <param name="createQuickSendStorageReportJson"></param>
        /// <returns></returns>
        public Task<Stream> PrepareQuickSendStorageReportV30Async(CreateQuickSendStorageReportJson createQuickSendStorageReportJson)
        {
            string apiPath = "/organizations/reports/quicksend/storage/csv/prepare";
            // The caller owns the Stream from the completed task.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, createQuickSendStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Schedules a room report
        /// </summary>
        /// <param name="fromDate">Dates in the format of 'yyyy-MM-dd'</param>
        /// <param name="fromDate2"></param>
        /// <param name="toDate">Dates in the format of 'yyyy-MM-dd'</param>
        /// <param name="toDate2"></param>
        /// <returns></returns>
        [System.Obsolete]
        public Stream PrepareRoomsReportCsvV30(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
        {
            string apiPath = "/organizations/reports/rooms/csv/prepare";

            // All four date keys are always added, even when an argument is null. How a null value
            // is sent is decided inside the runner, not here. The key names must match what the
            // server expects, so do not rename them to follow the C# parameters.
            var queryParams = new Dictionary<string, object>();
            // fromDate and toDate are documented as 'yyyy-MM-dd' strings and are passed through
            // without parsing or validation. For example, "2024-01-31" is sent exactly as written.
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;

            // The date ranges go in the query string, while the mail request object goes in the
            // JSON body. Moving either one to the other place changes the request.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Schedules a room report (Asynchronous)
        /// </summary>
        /// <param name="fromDate">Dates in the format of 'yyyy-MM-dd'</param>
        /// <param name="fromDate2"></param>
        /// <param name="toDate">Dates in the format of 'yyyy-MM-dd'</param>
        /// <param name="toDate2"></param>
        /// <returns></returns>
        [System.Obsolete]
        public Task<Stream> PrepareRoomsReportCsvV30Async(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
        {
            string apiPath = "/organizations/reports/rooms/csv/prepare";

            // This is the same query map as the synchronous version at 72. Keep the keys and their
            // order in step between the two methods.
            var queryParams = new Dictionary<string, object>();
            queryParams["fromDate"] = fromDate;
            queryParams["fromDate2"] = fromDate2;
            queryParams["toDate"] = toDate;
            queryParams["toDate2"] = toDate2;

            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, queryParams, null);
        }

        /// <summary>
        /// Schedules a storage report (Workspaces)
        /// </summary>
        /// <param name="createWorkspacesStorageReportJson"></param>
        /// <returns></returns>
        public Stream PreparetWorkspacesStorageReportV30(CreateWorkspacesStorageReportJson createWorkspacesStorageReportJson)
        {
            string apiPath = "/organizations/reports/workspaces/storage/csv/prepare";
            // The reply is a Stream that the caller must dispose of. The method name spells
            // "Preparet", and callers depend on that exact spelling.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, createWorkspacesStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Schedules a storage report (Workspaces) (Asynchronous)
        /// </summary>
        /// <param name="createWorkspacesStorageReportJson"></param>
        /// <returns></returns>
        public Task<Stream> PreparetWorkspacesStorageReportV30Async(CreateWorkspacesStorageReportJson createWorkspacesStorageReportJson)
        {
            string apiPath = "/organizations/reports/workspaces/storage/csv/prepare";
            // The caller owns the returned Stream. The path must match the synchronous call at
            // 111.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, createWorkspacesStorageReportJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the selected property customization for an organization.
        /// </summary>
        /// <param name="organizationCustomizationFieldsJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson RemoveCustomizationV30(OrganizationCustomizationFieldsJson organizationCustomizationFieldsJson)
        {
            string apiPath = "/organizations/customizations/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationCustomizationFieldsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the selected property customization for an organization. (Asynchronous)
        /// </summary>
        /// <param name="organizationCustomizationFieldsJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RemoveCustomizationV30Async(OrganizationCustomizationFieldsJson organizationCustomizationFieldsJson)
        {
            string apiPath = "/organizations/customizations/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationCustomizationFieldsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the DLP for the organization.
        /// </summary>
        /// <returns></returns>
        public BulkOperationResultJson RemoveDlpV30()
        {
            string apiPath = "/organizations/dlp/delete";
            // No body is sent, so the call removes the organization's DLP setting without any
            // selector.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the DLP for the organization. (Asynchronous)
        /// </summary>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RemoveDlpV30Async()
        {
            string apiPath = "/organizations/dlp/delete";
            // This matches the synchronous call at 154, also with no body.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Deletes members from a distribution list.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="membersJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson RemoveMembersFromDistributionListV30(string name, MembersJson membersJson)
        {
            // The name is joined into the path as-is, with no encoding. A name containing '/', '?'
            // or a space changes the path that is sent. For example, "sales" gives
            // "/organizations/distributionLists/sales/members/remove".
            string apiPath = "/organizations/distributionLists/" + name + "/members/remove";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, membersJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Deletes members from a distribution list. (Asynchronous)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="membersJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RemoveMembersFromDistributionListV30Async(string name, MembersJson membersJson)
        {
            // The name is joined unencoded, the same as at 175. Keep both paths identical.
            string apiPath = "/organizations/distributionLists/" + name + "/members/remove";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, membersJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes an organization from the blacklist.
        /// </summary>
        /// <param name="removeOrganizationBlacklistingJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson RemoveOrganizationBlacklistingV30(RemoveOrganizationBlacklistingJson removeOrganizationBlacklistingJson)
        {
            string apiPath = "/organizations/policy/blacklist/remove";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, removeOrganizationBlacklistingJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes an organization from the blacklist. (Asynchronous)
        /// </summary>
        /// <param name="removeOrganizationBlacklistingJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RemoveOrganizationBlacklistingV30Async(RemoveOrganizationBlacklistingJson removeOrganizationBlacklistingJson)
        {
            string apiPath = "/organizations/policy/blacklist/remove";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, removeOrganizationBlacklistingJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the Syslog settings for the organization.
        /// </summary>
        /// <param name="removeOrganizationSyslogSettingsJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson RemoveOrganizationSyslogSettingsV30(RemoveOrganizationSyslogSettingsJson removeOrganizationSyslogSettingsJson)
        {
            string apiPath = "/organizations/logging/syslog/remove";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, removeOrganizationSyslogSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the Syslog settings for the organization. (Asynchronous)
        /// </summary>
        /// <param name="removeOrganizationSyslogSettingsJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RemoveOrganizationSyslogSettingsV30Async(RemoveOrganizationSyslogSettingsJson removeOrganizationSyslogSettingsJson)
        {
            string apiPath = "/organizations/logging/syslog/remove";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, removeOrganizationSyslogSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the subdomain customizations for the organization.
        /// </summary>
        /// <param name="organizationSubdomainCustomizationFieldsJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson RemoveSubdomainCustomizationV30(OrganizationSubdomainCustomizationFieldsJson organizationSubdomainCustomizationFieldsJson)
        {
            string apiPath = "/organizations/customizations/subdomain/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationSubdomainCustomizationFieldsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes the subdomain customizations for the organization. (Asynchronous)
        /// </summary>
        /// <param name="organizationSubdomainCustomizationFieldsJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RemoveSubdomainCustomizationV30Async(OrganizationSubdomainCustomizationFieldsJson organizationSubdomainCustomizationFieldsJson)
        {
            string apiPath = "/organizations/customizations/subdomain/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationSubdomainCustomizationFieldsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes a user from all the rooms in which the user is a member. 
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [System.Obsolete]
        public string RemoveUserFromAllRoomsV30(string domain, string name)
        {
            // The domain and name become two separate path segments, in that order. Swapping them,
            // or passing a value that contains '/', addresses a different path. For example,
            // domain "example.org" and name "jo" give
            // "/organizations/users/example.org/jo/remove".
            string apiPath = "/organizations/users/" + domain + "/" + name + "/remove";
            // No body is sent, so the user is identified only by the path. The reply is returned
            // as a raw string, not a typed object.
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Removes a user from all the rooms in which the user is a member. (Asynchronous)
        /// </summary>
        /// <param name="domain"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [System.Obsolete]
        public Task<string> RemoveUserFromAllRoomsV30Async(string domain, string name)
        {
            // This builds the same segment order as at 266, domain first and then name.
            string apiPath = "/organizations/users/" + domain + "/" + name + "/remove";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Changes the name of a distribution list.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="renameDistributionListJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson RenameDistributionListV30(string name, RenameDistributionListJson renameDistributionListJson)
        {
            // The current name goes into the path unencoded, and the new name travels in the JSON
            // body. For example, renaming "sales" sends its request to
            // "/organizations/distributionLists/sales/rename".
            string apiPath = "/organizations/distributionLists/" + name + "/rename";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, renameDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Changes the name of a distribution list. (Asynchronous)
        /// </summary>
        /// <param name="name"></param>
        /// <param name="renameDistributionListJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RenameDistributionListV30Async(string name, RenameDistributionListJson renameDistributionListJson)
        {
            // This builds the same path as at 291. Keep the two in step.
            string apiPath = "/organizations/distributionLists/" + name + "/rename";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, renameDistributionListJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Resets the password for a list of users and/or distribution lists
        /// </summary>
        /// <param name="usersForPasswordResetJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ResetPasswordV30(UsersForPasswordResetJson usersForPasswordResetJson)
        {
            string apiPath = "/organizations/rules/authentication/resetPassword";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, usersForPasswordResetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Resets the password for a list of users and/or distribution lists (Asynchronous)
        /// </summary>
        /// <param name="usersForPasswordResetJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> ResetPasswordV30Async(UsersForPasswordResetJson usersForPasswordResetJson)
        {
            string apiPath = "/organizations/rules/authentication/resetPassword";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, usersForPasswordResetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Reset support emails for organization settings
        /// </summary>
        /// <returns></returns>
        public OrgAdminsUserEmailsJson ResetSupportEmailsV30()
        {
            string apiPath = "/organizations/customizations/supportEmails/reset";
            // No body is sent. The reply is the resulting support email list as an
            // OrgAdminsUserEmailsJson, not a bulk result.
            return m_ApiRunner.SendAPIRequest<OrgAdminsUserEmailsJson>(RequestMethod.POST, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Reset support emails for organization settings (Asynchronous)
        /// </summary>
        /// <returns></returns>
        public Task<OrgAdminsUserEmailsJson> ResetSupportEmailsV30Async()
        {
            string apiPath = "/organizations/customizations/supportEmails/reset";
            // This matches the synchronous call at 336, with the same return type.
            return m_ApiRunner.SendAPIRequestAsync<OrgAdminsUserEmailsJson>(RequestMethod.POST, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Resets a local user password via the admin console.
        /// </summary>
        /// <param name="resetUserPasswordViaAdminConsoleJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ResetUserPasswordV30(ResetUserPasswordViaAdminConsoleJson resetUserPasswordViaAdminConsoleJson)
        {
            string apiPath = "/organizations/user/password/reset";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, resetUserPasswordViaAdminConsoleJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Resets a local user password via the admin console. (Asynchronous)
        /// </summary>
        /// <param name="resetUserPasswordViaAdminConsoleJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> ResetUserPasswordV30Async(ResetUserPasswordViaAdminConsoleJson resetUserPasswordViaAdminConsoleJson)
        {
            string apiPath = "/organizations/user/password/reset";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, resetUserPasswordViaAdminConsoleJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Reset Bring Your Own Key
        /// </summary>
        /// <returns></returns>
        public BulkOperationResultJson RevokeBYOKV30()
        {
            // The path is sent with the GET method, unlike the other state-changing calls in this
            // class, which use POST. Keep the method and path the same as in the async twin at
            // 387.
            string apiPath = "/organizations/byok/revoke";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.GET, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Reset Bring Your Own Key (Asynchronous)
        /// </summary>
        /// <returns></returns>
        public Task<BulkOperationResultJson> RevokeBYOKV30Async()
        {
            // This must stay identical to the synchronous call at 377, both in the GET method and
            // in the path string.
            string apiPath = "/organizations/byok/revoke";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.GET, apiPath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns suggestions based on Active Directory entries that match a search
        /// </summary>
        /// <param name="listActiveDirectoryGroupsSuggestionsJson"></param>
        /// <returns></returns>
        public PagingItemListJson<ActiveDirectoryGroupSuggestionJson> SearchActiveDirectoryGroupsV30(ListActiveDirectoryGroupsSuggestionsJson listActiveDirectoryGroupsSuggestionsJson)
        {
            string apiPath = "/organizations/activeDirectory/groups/search";
            // The reply is one page of suggestions. Further pages have to be asked for through the
            // request object, because this method makes a single call.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<ActiveDirectoryGroupSuggestionJson>>(RequestMethod.POST, apiPath, listActiveDirectoryGroupsSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns suggestions based on Active Directory entries that match a search (Asynchronous)
        /// </summary>
        /// <param name="listActiveDirectoryGroupsSuggestionsJson"></param>
        /// <returns></returns>
        public Task<PagingItemListJson<ActiveDirectoryGroupSuggestionJson>> SearchActiveDirectoryGroupsV30Async(ListActiveDirectoryGroupsSuggestionsJson listActiveDirectoryGroupsSuggestionsJson)
        {
            string apiPath = "/organizations/activeDirectory/groups/search";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ActiveDirectoryGroupSuggestionJson>>(RequestMethod.POST, apiPath, listActiveDirectoryGroupsSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns suggestions based on organization entries that match a search
        /// </summary>
        /// <param name="listExistingActiveDirectoryGroupsSuggestionsJson"></param>
        /// <returns></returns>
        public PagingItemListJson<ExistingActiveDirectoryGroupSuggestionJson> SearchExistingActiveDirectoryGroupsV30(ListExistingActiveDirectoryGroupsSuggestionsJson listExistingActiveDirectoryGroupsSuggestionsJson)
        {
            string apiPath = "/organizations/activeDirectory/groups/searchExisting";
            // This searches groups already known to the organization, using the "searchExisting"
            // path rather than "search". Each call returns one page.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<ExistingActiveDirectoryGroupSuggestionJson>>(RequestMethod.POST, apiPath, listExistingActiveDirectoryGroupsSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns suggestions based on organization entries that match a search (Asynchronous)
        /// </summary>
        /// <param name="listExistingActiveDirectoryGroupsSuggestionsJson"></param>
        /// <returns></returns>
        public Task<PagingItemListJson<ExistingActiveDirectoryGroupSuggestionJson>> SearchExistingActiveDirectoryGroupsV30Async(ListExistingActiveDirectoryGroupsSuggestionsJson listExistingActiveDirectoryGroupsSuggestionsJson)
        {
            string apiPath = "/organizations/activeDirectory/groups/searchExisting";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ExistingActiveDirectoryGroupSuggestionJson>>(RequestMethod.POST, apiPath, listExistingActiveDirectoryGroupsSuggestionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sends a support email
        /// </summary>
        /// <param name="sendSupportEmailJson"></param>
        /// <returns></returns>
        public string SendSupportEmailV30(SendSupportEmailJson sendSupportEmailJson)
        {
            string apiPath = "/organizations/support/email/send";
            // The reply is returned as a raw string, not a typed object.
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, apiPath, sendSupportEmailJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sends a support email (Asynchronous)
        /// </summary>
        /// <param name="sendSupportEmailJson"></param>
        /// <returns></returns>
        public Task<string> SendSupportEmailV30Async(SendSupportEmailJson sendSupportEmailJson)
        {
            string apiPath = "/organizations/support/email/send";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, apiPath, sendSupportEmailJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the authentication options for the organization.
        /// </summary>
        /// <param name="authenticationPolicyJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson SetAuthenticationPoliciesV30(AuthenticationPolicyJson authenticationPolicyJson)
        {
            string apiPath = "/organizations/rules/authentication/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, authenticationPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the authentication options for the organization. (Asynchronous)
        /// </summary>
        /// <param name="authenticationPolicyJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> SetAuthenticationPoliciesV30Async(AuthenticationPolicyJson authenticationPolicyJson)
        {
            string apiPath = "/organizations/rules/authentication/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, authenticationPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// /// Sets the BYOK encryption key.
        /// </summary>
        /// <param name="setSelfGeneratedKeyJson"></param>
        /// <returns></returns>
        public SetSelfGeneratedKeyResponseJson SetBYOKSelfGeneratedKeyV30(SetSelfGeneratedKeyJson setSelfGeneratedKeyJson)
        {
            string apiPath = "/organizations/byok/set";
            // The key material travels in the JSON body of a POST, so it never appears in the URL
            // or the query string.
            return m_ApiRunner.SendAPIRequest<SetSelfGeneratedKeyResponseJson>(RequestMethod.POST, apiPath, setSelfGeneratedKeyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// /// Sets the BYOK encryption key. (Asynchronous)
        /// </summary>
        /// <param name="setSelfGeneratedKeyJson"></param>
        /// <returns></returns>
        public Task<SetSelfGeneratedKeyResponseJson> SetBYOKSelfGeneratedKeyV30Async(SetSelfGeneratedKeyJson setSelfGeneratedKeyJson)
        {
            string apiPath = "/organizations/byok/set";
            // This is the same POST-body transport as at 487. Keep the path identical to the
            // synchronous version.
            return m_ApiRunner.SendAPIRequestAsync<SetSelfGeneratedKeyResponseJson>(RequestMethod.POST, apiPath, setSelfGeneratedKeyJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the property customization for an organization.
        /// </summary>
        /// <param name="organizationCustomizationJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson SetCustomizationV30(OrganizationCustomizationJson organizationCustomizationJson)
        {
            string apiPath = "/organizations/customizations/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationCustomizationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the property customization for an organization. (Asynchronous)
        /// </summary>
        /// <param name="organizationCustomizationJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> SetCustomizationV30Async(OrganizationCustomizationJson organizationCustomizationJson)
        {
            string apiPath = "/organizations/customizations/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationCustomizationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the DLP for the organization.
        /// </summary>
        /// <param name="organizationDlpJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson SetDlpV30(OrganizationDlpJson organizationDlpJson)
        {
            string apiPath = "/organizations/dlp/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationDlpJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the DLP for the organization. (Asynchronous)
        /// </summary>
        /// <param name="organizationDlpJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> SetDlpV30Async(OrganizationDlpJson organizationDlpJson)
        {
            string apiPath = "/organizations/dlp/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationDlpJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Customizes the contents of an email.
        /// </summary>
        /// <param name="setCustomizationsInputJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson SetEmailCustomizeContentV30(SetCustomizationsInputJson setCustomizationsInputJson)
        {
            string apiPath = "/organizations/email/customizations/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, setCustomizationsInputJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Customizes the contents of an email. (Asynchronous)
        /// </summary>
        /// <param name="setCustomizationsInputJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> SetEmailCustomizeContentV30Async(SetCustomizationsInputJson setCustomizationsInputJson)
        {
            string apiPath = "/organizations/email/customizations/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, setCustomizationsInputJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the controlled internal domains of the organization.
        /// </summary>
        /// <param name="listInternalDomainsForOrganizationResponseJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson SetInternalDomainsForOrganizationResponseJsonV30(ListInternalDomainsForOrganizationResponseJson listInternalDomainsForOrganizationResponseJson)
        {
            string apiPath = "/organizations/internalDomains/set";
            // The request type is named as a response object but is sent here as the body of the
            // request.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, listInternalDomainsForOrganizationResponseJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets the controlled internal domains of the organization. (Asynchronous)
        /// </summary>
        /// <param name="listInternalDomainsForOrganizationResponseJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> SetInternalDomainsForOrganizationResponseJsonV30Async(ListInternalDomainsForOrganizationResponseJson listInternalDomainsForOrganizationResponseJson)
        {
            string apiPath = "/organizations/internalDomains/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, listInternalDomainsForOrganizationResponseJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets browsing data options for the organization.
        /// </summary>
        /// <param name="organizationBrowsingDataJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson SetOrganizationBrowsingDataV30(OrganizationBrowsingDataJson organizationBrowsingDataJson)
        {
            string apiPath = "/organizations/browsing/data/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationBrowsingDataJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets browsing data options for the organization. (Asynchronous)
        /// </summary>
        /// <param name="organizationBrowsingDataJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> SetOrganizationBrowsingDataV30Async(OrganizationBrowsingDataJson organizationBrowsingDataJson)
        {
            string apiPath = "/organizations/browsing/data/set";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, organizationBrowsingDataJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Sets Protect Anywhere policy for the organization.
        /// </summary>
        /// <param name="organizationProtectAnywherePolicyJson"></param>
        public void SetProtectAnywherePolicyV30(OrganizationProtectAnywherePolicyJson organizationProtectAnywherePolicyJson)
        {
            // This method returns void, so the caller gets no result from it.
            string apiPath = "/organizations/protectAnywhere/policy/set";
            // The reply is read as a string and then discarded, which is why the method returns
            // nothing. Any failure can only reach the caller from inside SendAPIRequest, not
            // through a return value.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, apiPath, organizationProtectAnywherePolicyJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
