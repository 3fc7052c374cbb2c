using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Use it for Organizations related API calls.
    /// </summary>
    public partial class Organizations
    {
        /// <summary>
        /// Used to export all organizations as CSV with all of the interval domains covered
        /// by the URI parameter domains need to be separated by a comma. The length of this
        /// parameter could not be empty(at least one internal domain is required), and also
        /// it must be less than 256.
        /// </summary>
        /// <returns>Stream</returns>
        public Task<Stream> ExportInternalDomainsReportCsvV30Async()
        {
            // The request carries no body, no query and no headers, so the export covers whatever
            // the server holds for the organization. The doc text above describes a domains
            // parameter that this call does not send.
            var localUrl = "/organizations/reports/internalDomains/csv/create";
            // The task from the runner is returned as is, without await. Anything the runner
            // throws before it hands back the task reaches the caller at call time, not when the
            // task is awaited.
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                null, "application/json",
                APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organizations as CSV to be sent by email according to the specified request parameters
        /// </summary>
        /// <param name="createLicensingReportJson"></param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ExportLicensingReportByMailV30(CreateLicensingReportJson createLicensingReportJson)
        {
            // Mail-based exports return a BulkOperationResultJson rather than the CSV. The result
            // describes the accepted request; the file itself goes out by email.
            var localUrl = "/organizations/reports/licensing/csv/exportByMail";
            // The sync and async variants of each endpoint must keep the same path, content type,
            // version and parameters. Change one and the other must change with it.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                createLicensingReportJson, "application/json",
                APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organizations as CSV to be sent by email according to the specified request parameters
        /// </summary>
        /// <param name="createLicensingReportJson"></param>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> ExportLicensingReportByMailV30Async(CreateLicensingReportJson createLicensingReportJson)
        {
            var localUrl = "/organizations/reports/licensing/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                createLicensingReportJson, "application/json",
                APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organizations as CSV
        /// Only organization admin can export all organizations.
        /// </summary>
        /// <returns>Stream</returns>
        public Stream ExportLicensingReportCSVV30()
        {
            // This plain export posts with no body but declares the form content type, unlike the
            // mail variant above, which sends JSON. Keep the two content types apart when editing.
            var localUrl = "/organizations/reports/licensing/csv/export";
            // The returned Stream goes straight to the caller. Nothing in this class reads,
            // buffers or disposes it, so the caller owns its lifetime.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl, null,
                "application/x-www-form-urlencoded", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organizations as CSV
        /// Only organization admin can export all organizations.
        /// </summary>
        /// <returns>Stream</returns>
        public Task<Stream> ExportLicensingReportCSVV30Async()
        {
            var localUrl = "/organizations/reports/licensing/csv/export";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl, null,
                "application/x-www-form-urlencoded", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the user report by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ExportNewOrganizationActiveUsersByMailV30(OrganizationActiveUsersNewRequestJson organizationActiveUsersNewRequestJson)
        {
            // The "new" segment in this path is what separates it from the all-active-users export
            // below. The two request types are not interchangeable.
            var localUrl = "/organizations/activeUsers/new/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl, organizationActiveUsersNewRequestJson,
                "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the user report by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> ExportNewOrganizationActiveUsersByMailV30Async(OrganizationActiveUsersNewRequestJson organizationActiveUsersNewRequestJson)
        {
            var localUrl = "/organizations/activeUsers/new/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl, organizationActiveUsersNewRequestJson,
                "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the user report including every user in this organization by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ExportOrganizationActiveUsersByMailV30(OrganizationActiveUsersRequestJson organizationActiveUsersRequestJson)
        {
            // Same report family as the "new" variant above, but without the "/new" segment and
            // with its own request type.
            var localUrl = "/organizations/activeUsers/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl, organizationActiveUsersRequestJson,
                "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the user report including every user in this organization by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> ExportOrganizationActiveUsersByMailV30Async(OrganizationActiveUsersRequestJson organizationActiveUsersRequestJson)
        {
            var localUrl = "/organizations/activeUsers/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl, organizationActiveUsersRequestJson,
                "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Used to send the user report including every user in this organization by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ExportOrganizationAllActivitiesByMailV30(OrganizationAllActivitiesRequestJson organizationAllActivitiesRequestJson)
        {
            // The doc summary repeats the active-users text, but the path targets the
            // all-activities report and takes OrganizationAllActivitiesRequestJson.
            var localUrl = "/organizations/allActivities/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                organizationAllActivitiesRequestJson,
                                                "application/json",
                                                APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the user report including every user in this organization by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> ExportOrganizationAllActivitiesByMailV30Async(OrganizationAllActivitiesRequestJson organizationAllActivitiesRequestJson)
        {
            var localUrl = "/organizations/allActivities/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                organizationAllActivitiesRequestJson,
                                                "application/json",
                                                APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export an organization audit log from specific dates, this call could take long time in case your organization has a huge amount of records
        /// </summary>
        /// <param name="areasToDisplay"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="displayedLocale"></param>
        /// <returns>Stream</returns>
        public Stream ExportOrganizationAuditLogsFormV30(HashSet<OrganizationAuditAreaEnum> areasToDisplay, string from, string to, string displayedLocale = "en")
        {
            // The "Form" variant of the audit export sends its filters as query parameters and no
            // body. The JSON variant further down posts to ".../csv/create" with a request object
            // instead.
            var localUrl = "/organizations/audit/log/csv/export";

            // areasToDisplay is a HashSet, so a repeated area is collapsed before sending. The
            // runner decides how the set is rendered into the query string. from and to go through
            // as the caller's strings, with no parsing or range check here.
            var queryParameters = new Dictionary<string, object>
            {
                ["areasToDisplay"] = areasToDisplay,
                ["displayedLocale"] = displayedLocale,
                ["from"] = from,
                ["to"] = to
            };

            // The default locale "en" is always sent, even when the caller passes nothing. A null
            // locale would be put into the dictionary as null.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                                        null,
                                        "application/x-www-form-urlencoded",
                                        APIVersion.v3_0, null,
                                        queryParameters);
        }
        /// <summary>
        /// Used to export an organization audit log from specific dates, this call could take long time in case your organization has a huge amount of records
        /// </summary>
        /// <param name="areasToDisplay"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="displayedLocale"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportOrganizationAuditLogsFormV30Async(HashSet<OrganizationAuditAreaEnum> areasToDisplay, string from, string to, string displayedLocale = "en")
        {
            var localUrl = "/organizations/audit/log/csv/export";

            // Keep this dictionary identical to the sync variant: same four keys, same names.
            var queryParameters = new Dictionary<string, object>
            {
                ["areasToDisplay"] = areasToDisplay,
                ["displayedLocale"] = displayedLocale,
                ["from"] = from,
                ["to"] = to
            };

            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                                        null,
                                        "application/x-www-form-urlencoded",
                                        APIVersion.v3_0, null,
                                        queryParameters);
        }
        /// <summary>
        /// Used to export an organization audit log from specific dates
        /// </summary>
        /// <param name="exportOrganizationAuditLogsRequestJson"></param>
        /// <returns>Stream</returns>
        public Stream ExportOrganizationAuditLogsV30(ExportOrganizationAuditLogsRequestJson exportOrganizationAuditLogsRequestJson)
        {
            // This is the "create" path with a JSON body, as opposed to the "export" path that
            // takes query parameters.
            var localUrl = "/organizations/audit/log/csv/create";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl, exportOrganizationAuditLogsRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export an organization audit log from specific dates
        /// </summary>
        /// <param name="exportOrganizationAuditLogsRequestJson"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportOrganizationAuditLogsV30Async(ExportOrganizationAuditLogsRequestJson exportOrganizationAuditLogsRequestJson)
        {
            var localUrl = "/organizations/audit/log/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl, exportOrganizationAuditLogsRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export organization's policies
        /// </summary>
        /// <param name="emptyJson"></param>
        /// <returns>Stream</returns>
        public Stream ExportOrganizationBlacklistingV30(EmptyJson emptyJson)
        {
            // This overload sends an EmptyJson object as the JSON body. The bool overload below
            // sends no body at all. Both hit the same path.
            var localUrl = "/organizations/policy/blacklist/csv/export";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                                        emptyJson,
                                        "application/json",
                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export organization's policies
        /// </summary>
        /// <param name="emptyJson"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportOrganizationBlacklistingV30Async(EmptyJson emptyJson)
        {
            var localUrl = "/organizations/policy/blacklist/csv/export";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                                        emptyJson,
                                        "application/json",
                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export organization's policies
        /// </summary>
        /// <returns>Stream</returns>
        public Stream ExportOrganizationBlacklistingV30(bool includeNames = false)
        {
            var localUrl = "/organizations/policy/blacklist/csv/export";

            // The only input here is includeNames, which defaults to false. That value is still
            // always sent, so omitting the argument is not the same as leaving the flag out.
            var queryParameters = new Dictionary<string, object>
            {
                ["includeNames"] = includeNames
            };

            // The dictionary travels as the query string, the same way as in the async variant.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                                        null,
                                        "application/json",
                                        APIVersion.v3_0, null,
                                        queryParameters);
        }
        /// <summary>
        /// Used to export organization's policies
        /// </summary>
        /// <returns>Stream</returns>
        public Task<Stream> ExportOrganizationBlacklistingV30Async(bool includeNames = false)
        {
            var localUrl = "/organizations/policy/blacklist/csv/export";
            // Mirror of the sync overload: includeNames goes through _headers, and the body is
            // null.
            var queryParameters = new Dictionary<string, object>
            {
                ["includeNames"] = includeNames
            };

            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                                        null,
                                        "application/json",
                                        APIVersion.v3_0, null,
                                        queryParameters);
        }
        /// <summary>
        /// Used to send the user report including every inactive user in this organization by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson ExportOrganizationInactiveUsersByMailV30(OrganizationInactiveUsersRequestJson organizationInactiveUsersRequestJson)
        {
            // Inactive-user report. It has its own path and request type, separate from the
            // active-user reports.
            var localUrl = "/organizations/inactiveUsers/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl, organizationInactiveUsersRequestJson,
                "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the user report including every inactive user in this organization by email
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> ExportOrganizationInactiveUsersByMailV30Async(OrganizationInactiveUsersRequestJson organizationInactiveUsersRequestJson)
        {
            var localUrl = "/organizations/inactiveUsers/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl, organizationInactiveUsersRequestJson,
                "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export user's role log from specific dates to a json file, The call could take long time in case your organization has a huge amount of records
        /// </summary>
        /// <param name="baseLogJson"></param>
        /// <returns>PagingItemListJson&lt;OrganizationRoleLogRecordJson&gt;</returns>
        public PagingItemListJson<OrganizationRoleLogRecordJson> ExportOrganizationRoleLogToJsonV30(BaseLogJson baseLogJson)
        {
            // The path lacks "/csv" and the response is deserialized as a paged list of role log
            // records, not a Stream. Only the "/csv" segment separates it from the CSV export
            // below.
            var localUrl = "/organizations/logs/roles/create";
            // For a large organization this call can run long and returns one page object. Any
            // further paging is left to the caller.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<OrganizationRoleLogRecordJson>>(RequestMethod.POST, localUrl, baseLogJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export user's role log from specific dates to a json file, The call could take long time in case your organization has a huge amount of records
        /// </summary>
        /// <param name="baseLogJson"></param>
        /// <returns>PagingItemListJson&lt;OrganizationRoleLogRecordJson&gt;</returns>
        public Task<PagingItemListJson<OrganizationRoleLogRecordJson>> ExportOrganizationRoleLogToJsonV30Async(BaseLogJson baseLogJson)
        {
            var localUrl = "/organizations/logs/roles/create";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<OrganizationRoleLogRecordJson>>(RequestMethod.POST, localUrl, baseLogJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export user's role log from specific dates to a csv file. The call could take long time in case your organization has a huge amount of records.
        /// </summary>
        /// <param name="baseLogJson"></param>
        /// <returns>Stream</returns>
        public Stream ExportOrganizationRoleLogV30(BaseLogJson baseLogJson)
        {
            // Takes the same BaseLogJson as the JSON export above, but posts to ".../csv/create"
            // and returns a raw Stream.
            var localUrl = "/organizations/logs/roles/csv/create";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl, baseLogJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Used to export user's role log from specific dates to a csv file. The call could take long time in case your organization has a huge amount of records.
        /// </summary>
        /// <param name="baseLogJson"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportOrganizationRoleLogV30Async(BaseLogJson baseLogJson)
        {
            var localUrl = "/organizations/logs/roles/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl, baseLogJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export organization user's authentication activities audit information by mail according to the specified parameters.
        /// </summary>
        /// <param name="userAuthenticationAuditReportJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ExportOrganizationUserAuthenticationActivitiesByMailV30(UserAuthenticationAuditReportJson userAuthenticationAuditReportJson)
        {
            // Although the path ends in "csv/create", the response is a BulkOperationResultJson,
            // since the report is delivered by mail rather than returned.
            var localUrl = "/organizations/audit/userAuthentication/csv/create";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        userAuthenticationAuditReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export organization user's authentication activities audit information by mail according to the specified parameters.
        /// </summary>
        /// <param name="userAuthenticationAuditReportJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> ExportOrganizationUserAuthenticationActivitiesByMailV30Async(UserAuthenticationAuditReportJson userAuthenticationAuditReportJson)
        {
            var localUrl = "/organizations/audit/userAuthentication/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        userAuthenticationAuditReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the organization weekly storage report by mail according to the specified parameters.
        /// </summary>
        /// <param name="createOrganizationWeeklyStorageReportJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ExportOrganizationWeeklyStorageReportByMailV30(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            // Weekly storage report, mailed. It has its own request type, and the "week" path
            // segment picks the report.
            var localUrl = "/organizations/reports/week/storage/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        createOrganizationWeeklyStorageReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the organization weekly storage report by mail according to the specified parameters.
        /// </summary>
        /// <param name="createOrganizationWeeklyStorageReportJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> ExportOrganizationWeeklyStorageReportByMailV30Async(CreateOrganizationWeeklyStorageReportJson createOrganizationWeeklyStorageReportJson)
        {
            var localUrl = "/organizations/reports/week/storage/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        createOrganizationWeeklyStorageReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the organization quick send storage report by mail according to the specified parameters.
        /// </summary>
        /// <param name="createQuickSendStorageReportJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ExportQuickSendStorageReportByMailV30(CreateQuickSendStorageReportJson createQuickSendStorageReportJson)
        {
            // Quick-send storage report, mailed. It shares its shape with the weekly and
            // workspaces storage calls, but uses a different path segment and request type.
            var localUrl = "/organizations/reports/quicksend/storage/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        createQuickSendStorageReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to send the organization quick send storage report by mail according to the specified parameters.
        /// </summary>
        /// <param name="createQuickSendStorageReportJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> ExportQuickSendStorageReportByMailV30Async(CreateQuickSendStorageReportJson createQuickSendStorageReportJson)
        {
            var localUrl = "/organizations/reports/quicksend/storage/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        createQuickSendStorageReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organization rooms as csv by mail according to the specified parameters 
        /// </summary>
        /// <param name="roomsReportRequestByMailJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ExportRoomsReportCsvByMailV30(RoomsReportRequestByMailJson roomsReportRequestByMailJson)
        {
            // Rooms report by mail. The JSON body carries the parameters and the result reports
            // only the accepted operation.
            var localUrl = "/organizations/reports/rooms/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        roomsReportRequestByMailJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organization rooms as csv by mail according to the specified parameters 
        /// </summary>
        /// <param name="roomsReportRequestByMailJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> ExportRoomsReportCsvByMailV30Async(RoomsReportRequestByMailJson roomsReportRequestByMailJson)
        {
            var localUrl = "/organizations/reports/rooms/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        roomsReportRequestByMailJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export user devices report in organization by user email as CSV
        /// </summary>
        /// <param name="userEmail"></param>
        /// <returns>Stream</returns>
        public Stream ExportUserDevicesV30(string userEmail)
        {
            // The string overload posts to ".../export" with userEmail in the query and no body.
            // The EmailJson overload posts to ".../create" with a body instead.
            var localUrl = "/organizations/users/devices/csv/export";
            // userEmail goes in unchecked, and a null is added to the dictionary as is.
            var queryParameters = new Dictionary<string, object>
            {
                ["userEmail"] = userEmail,
            };
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                null, "application/json", APIVersion.v3_0, null,
                queryParameters);
        }
        /// <summary>
        /// Used to export user devices report in organization by user email as CSV
        /// </summary>
        /// <param name="userEmail"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportUserDevicesV30Async(string userEmail)
        {
            var localUrl = "/organizations/users/devices/csv/export";
            // Keep this key and path in step with the sync string overload.
            var queryParameters = new Dictionary<string, object>
            {
                ["userEmail"] = userEmail,
            };
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                null, "application/json", APIVersion.v3_0, null,
                queryParameters);
        }
        /// <summary>
        /// Used to export user devices report in organization by email
        /// </summary>
        /// <param name="emailJson"></param>
        /// <returns>Stream</returns>
        public Stream ExportUserDevicesV30(EmailJson emailJson)
        {
            // Same report as the string overload, but through the "create" path with the email
            // wrapped in a JSON body.
            var localUrl = "/organizations/users/devices/csv/create";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                emailJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export user devices report in organization by email
        /// </summary>
        /// <param name="emailJson"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportUserDevicesV30Async(EmailJson emailJson)
        {
            var localUrl = "/organizations/users/devices/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                emailJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to generate "All products user activity history audit csv file for this organization" from the specified dates
        /// </summary>
        /// <param name="exportUsersActivityHistoryJson"></param>
        /// <returns>Stream</returns>
        public Stream ExportUsersActivityHistoryV30(ExportUsersActivityHistoryJson exportUsersActivityHistoryJson)
        {
            // The JSON-body variant of the activity history export, posted to ".../create".
            var localUrl = "/organizations/users/activityHistory/allProducts/csv/create";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                exportUsersActivityHistoryJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to generate "All products user activity history audit csv file for this organization" from the specified dates
        /// </summary>
        /// <param name="exportUsersActivityHistoryJson"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportUsersActivityHistoryV30Async(ExportUsersActivityHistoryJson exportUsersActivityHistoryJson)
        {
            var localUrl = "/organizations/users/activityHistory/allProducts/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                exportUsersActivityHistoryJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to generate "All products user activity history audit csv file for this organization" from the specified dates
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="userEmails"></param>
        /// <returns>Stream</returns>
        public Stream ExportUsersActivityHistoryV30(string from, string to, HashSet<string> userEmails)
        {
            // The query-parameter variant, posted to ".../export". userEmails is a HashSet, so
            // duplicate addresses are sent once. The rendering of the set is left to the runner.
            var localUrl = "/organizations/users/activityHistory/allProducts/csv/export";
            // from and to are passed as raw strings, and no order between them is checked here.
            var queryParameters = new Dictionary<string, object>
            {
                ["from"] = from,
                ["to"] = to,
                ["userEmails"] = userEmails
            };
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                null, "application/json", APIVersion.v3_0, null,
                queryParameters);
        }
        /// <summary>
        /// Used to generate "All products user activity history audit csv file for this organization" from the specified dates
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="userEmails"></param>
        /// <returns>Stream</returns>
        public Task<Stream> ExportUsersActivityHistoryV30Async(string from, string to, HashSet<string> userEmails)
        {
            var localUrl = "/organizations/users/activityHistory/allProducts/csv/export";
            var queryParameters = new Dictionary<string, object>
            {
                ["from"] = from,
                ["to"] = to,
                ["userEmails"] = userEmails
            };
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                null, "application/json", APIVersion.v3_0, null,
                queryParameters);
        }
        /// <summary>
        /// Used to export all users in this organization as CSV
        /// </summary>
        /// <returns>Stream</returns>
        public Stream ExportUsersV30()
        {
            // No filters are sent, so the CSV covers every user the server returns for this
            // organization.
            var localUrl = "/organizations/users/csv/create";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, localUrl,
                null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all users in this organization as CSV
        /// </summary>
        /// <returns>Stream</returns>
        public Task<Stream> ExportUsersV30Async()
        {
            var localUrl = "/organizations/users/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, localUrl,
                null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organization workspaces storage report by mail according to the specified parameters
        /// </summary>
        /// <param name="createWorkspacesStorageReportJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ExportWorkspacesStorageReportByMailV30(CreateWorkspacesStorageReportJson createWorkspacesStorageReportJson)
        {
            // Workspaces storage report by mail, the third of the storage mail calls. It is kept
            // separate by path and request type.
            var localUrl = "/organizations/reports/workspaces/storage/csv/exportByMail";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        createWorkspacesStorageReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// Used to export all organization workspaces storage report by mail according to the specified parameters
        /// </summary>
        /// <param name="createWorkspacesStorageReportJson"></param>
        /// <returns></returns>
        public Task<BulkOperationResultJson> ExportWorkspacesStorageReportByMailV30Async(CreateWorkspacesStorageReportJson createWorkspacesStorageReportJson)
        {
            var localUrl = "/organizations/reports/workspaces/storage/csv/exportByMail";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl,
                                                        createWorkspacesStorageReportJson,
                                                        "application/json",
                                                        APIVersion.v3_0);
        }
        /// <summary>
        /// The GEMS connectors need the URL of the GEMS server. This API will return the server URL.
        /// </summary>
        /// <returns>ConnectorConfigurationJson</returns>
        public ConnectorConfigurationJson GemsServerUrlV30()
        {
            // This is a GET with no body; the JSON content type is declared but nothing is
            // serialized. The response carries the server address for the connectors.
            var localUrl = "/organizations/gems/url";
            return m_ApiRunner.SendAPIRequest<ConnectorConfigurationJson>(RequestMethod.GET, localUrl,
                null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// The GEMS connectors need the URL of the GEMS server. This API will return the server URL.
        /// </summary>
        /// <returns>ConnectorConfigurationJson</returns>
        public Task<ConnectorConfigurationJson> GemsServerUrlV30Async()
        {
            var localUrl = "/organizations/gems/url";
            return m_ApiRunner.SendAPIRequestAsync<ConnectorConfigurationJson>(RequestMethod.GET, localUrl,
                null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Send a command to the GEMS server to bring all storage monthly reports
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson GenerateStorageReportsV30()
        {
            // This POST only asks for the monthly storage reports to be generated and carries no
            // parameters. The result describes the request, not the reports.
            var localUrl = "/organizations/storage/report";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, localUrl, null,
                "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Send a command to the GEMS server to bring all storage monthly reports
        /// </summary>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> GenerateStorageReportsV30Async()
        {
            var localUrl = "/organizations/storage/report";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, localUrl, null,
                "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Gets the organization's tags 
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <returns>ItemListJson&lt;TagFieldJson&gt;</returns>
        public ItemListJson<TagFieldJson> GetAllTagsV30(string workspaceId)
        {
            // workspaceId is placed in a dictionary that is passed through _headers, while
            // _queryParams stays null. The async variant does the same, and both must stay
            // matched.
            var localUrl = "/organizations/tags";
            var queryParameters = new Dictionary<string, object>
            {
                ["workspaceId"] = workspaceId
            };

            return m_ApiRunner.SendAPIRequest<ItemListJson<TagFieldJson>>(
                            RequestMethod.GET, localUrl,
                            null, "application/json",
                            APIVersion.v3_0, null,
                            queryParameters);
        }
        /// <summary>
        /// Gets the organization's tags 
        /// </summary>
        /// <param name="workspaceId"></param>
        /// <returns>ItemListJson&lt;TagFieldJson&gt;</returns>
        public Task<ItemListJson<TagFieldJson>> GetAllTagsV30Async(string workspaceId)
        {
            var localUrl = "/organizations/tags";
            var queryParameters = new Dictionary<string, object>
            {
                ["workspaceId"] = workspaceId
            };

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<TagFieldJson>>(
                            RequestMethod.GET, localUrl,
                            null, "application/json",
                            APIVersion.v3_0, null,
                            queryParameters);
        }
        /// <summary>
        /// Gets the organization's authentication policies
        /// </summary>
        /// <returns>AuthenticationPolicyJson</returns>
        public AuthenticationPolicyJson GetAuthenticationPoliciesV30()
        {
            // A read-only GET. The policies come back as one AuthenticationPolicyJson, not a list.
            var localUrl = "/organizations/rules/authentication/list";
            return m_ApiRunner.SendAPIRequest<AuthenticationPolicyJson>(RequestMethod.GET, localUrl,
                null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Gets the organization's authentication policies
        /// </summary>
        /// <returns>AuthenticationPolicyJson</returns>
        public Task<AuthenticationPolicyJson> GetAuthenticationPoliciesV30Async()
        {
            var localUrl = "/organizations/rules/authentication/list";
            return m_ApiRunner.SendAPIRequestAsync<AuthenticationPolicyJson>(RequestMethod.GET, localUrl,
                null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Returns all BYOK regions and their data.
        /// </summary>
        /// <returns>ItemListJson&lt;KMSRegionJson&gt;</returns>
        public ItemListJson<KMSRegionJson> GetBYOKAllRegionsV30()
        {
            // A GET with no parameters, returning every region in one ItemListJson. No paging is
            // applied here.
            var localUrl = "/organizations/byok/regions";
            return m_ApiRunner.SendAPIRequest<ItemListJson<KMSRegionJson>>(RequestMethod.GET, localUrl, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Returns all BYOK regions and their data.
        /// </summary>
        /// <returns>ItemListJson&lt;KMSRegionJson&gt;</returns>
        public Task<ItemListJson<KMSRegionJson>> GetBYOKAllRegionsV30Async()
        {
            var localUrl = "/organizations/byok/regions";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<KMSRegionJson>>(RequestMethod.GET, localUrl, null, "application/json", APIVersion.v3_0);
        }
    }
}
