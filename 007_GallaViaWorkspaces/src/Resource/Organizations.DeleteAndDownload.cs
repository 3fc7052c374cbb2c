using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Web;

namespace GallaVia.Workspaces.Resource
{
    public partial class Organizations
    {
/// <summary>
/// Delete active directory settings
///
/// Required roles: global admin or organization admin.<br>
/// <br>
/// <b>Note 1</b>: Prior to version 9.3, this command also deleted active directory groups. From version<br>
/// 9.3 onwards, use the /v3.0/organizations/activeDirectory/groups/change command.<br>
/// <br>
/// <b>Note 2</b>: Prior to version 9.3, encounting an error didn't stop the deletion process. As of version<br>
/// 9.3, the actions of this command are considered atomic. That is, if an error is encountered, the<br>
/// deletion process is halted and the storage is left as before. You should remedy the reported error<br>
/// and start over.<br>
/// </summary>
public async Task<BulkOperationResultJson> DeleteActiveDirectorySettingsV30Async(DeleteActiveDirectorySettingsJson deleteActiveDirectorySettingsJson)
{
    string path = "/organizations/activeDirectory/settings/delete";
    // Per the summary, the deletion is all-or-nothing, so the BulkOperationResultJson reflects a
    // halted run on error.
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteActiveDirectorySettingsJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete classification from organization and users
///
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public string DeleteClassificationV30(ClassificationJson classificationJson)
{
    string path = "/organizations/classifications/delete";
    // The result is returned as a raw string rather than a parsed JSON type.
    return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, classificationJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete classification from organization and users
///
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<string> DeleteClassificationV30Async(ClassificationJson classificationJson)
{
    string path = "/organizations/classifications/delete";
    // This returns the same raw string as the sync variant.
    return await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, classificationJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete default contributors' permission to share
///
/// Required roles: global admin or organization admin
/// </summary>
public BulkOperationResultJson DeleteDefaultContributorsPermissionForShareV30()
{
    string path = "/organizations/permission/default/contributors/share/delete";
    // This POST has no body. The endpoint alone identifies what is cleared.
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete default contributors' permission to share
///
/// Required roles: global admin or organization admin
/// </summary>
public async Task<BulkOperationResultJson> DeleteDefaultContributorsPermissionForShareV30Async()
{
    string path = "/organizations/permission/default/contributors/share/delete";
    // This POST has no body, matching the sync variant.
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
///En/disable default permissions for Exchange
///
/// Required roles: Global Admin
/// </summary>
public BulkOperationResultJson DeleteDefaultExchangePermissionsV30()
{
    string path = "/organizations/permission/default/exchange/delete";
    // The POST has no body. Although the summary mentions enabling, this path only deletes.
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Enable/disable default permissions for Exchange
///
/// Required roles: Global Admin
/// </summary>
public async Task<BulkOperationResultJson> DeleteDefaultExchangePermissionsV30Async()
{
    string path = "/organizations/permission/default/exchange/delete";
    // This POST carries no body.
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete default visitors' permission to share
///
/// Required roles: global admin or organization admin
/// </summary>
public BulkOperationResultJson DeleteDefaultVisitorsPermissionForShareV30()
{
    string path = "/organizations/permission/default/visitors/share/delete";
    // This POST has no body.
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete default visitors' permission to share
///
/// Required roles: global admin or organization admin
/// </summary>
public async Task<BulkOperationResultJson> DeleteDefaultVisitorsPermissionForShareV30Async()
{
    string path = "/organizations/permission/default/visitors/share/delete";
    // This POST carries no body.
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete distribution lists
///
/// Required roles: global admin or organization admin
/// </summary>
public BulkOperationResultJson DeleteDistributionListV30(string name)
{
    // The name is appended as a raw path segment. The same string must reach the matching async
    // method so that both target the same list.
    string path = "/organizations/distributionLists/" + name + "/delete";
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete distribution lists
///
/// Required roles: global admin or organization admin
/// </summary>
public async Task<BulkOperationResultJson> DeleteDistributionListV30Async(string name)
{
    // The name goes into the path exactly as given, matching the sync variant.
    string path = "/organizations/distributionLists/" + name + "/delete";
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete domain from organization
///
/// </summary>
public BulkOperationResultJson DeleteDomainV30(DeleteDomainJson deleteDomainJson)
{
    string path = "/organizations/domains/delete";
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteDomainJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete domain from organization
///
/// </summary>
public async Task<BulkOperationResultJson> DeleteDomainV30Async(DeleteDomainJson deleteDomainJson)
{
    string path = "/organizations/domains/delete";
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteDomainJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete external repository settings
///
/// Required roles: global admin or organization admin.<br>
/// </summary>
public BulkOperationResultJson DeleteExternalRepositorySettingsV30(DeleteExternalRepositorySettingsJson deleteExternalRepositorySettingsJson)
{
    string path = "/organizations/external/settings/delete";
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteExternalRepositorySettingsJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete external repository settings
///
/// Required roles: global admin or organization admin.<br>
/// </summary>
public async Task<BulkOperationResultJson> DeleteExternalRepositorySettingsV30Async(DeleteExternalRepositorySettingsJson deleteExternalRepositorySettingsJson)
{
    string path = "/organizations/external/settings/delete";
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteExternalRepositorySettingsJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete Idp settings
///
/// Required roles: global admin or organization admin.<br>
/// </summary>
public BulkOperationResultJson DeleteIdpSettingsV30(DeleteIdpSettingsJson deleteIdpSettingsJson)
{
    string path = "/organizations/idp/settings/delete";
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteIdpSettingsJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete Idp settings
///
/// Required roles: global admin or organization admin.<br>
/// </summary>
public async Task<BulkOperationResultJson> DeleteIdpSettingsV30Async(DeleteIdpSettingsJson deleteIdpSettingsJson)
{
    string path = "/organizations/idp/settings/delete";
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteIdpSettingsJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete organization watermark
///
/// Required roles: global admin or organization admin
/// </summary>
public BulkOperationResultJson DeleteOrganizationWatermarkV30(DeleteOrganizationWatermarkJson deleteOrganizationWatermarkJson)
{
    string path = "/organizations/watermarks/delete";
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteOrganizationWatermarkJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete organization watermark
///
/// Required roles: global admin or organization admin
/// </summary>
public async Task<BulkOperationResultJson> DeleteOrganizationWatermarkV30Async(DeleteOrganizationWatermarkJson deleteOrganizationWatermarkJson)
{
    string path = "/organizations/watermarks/delete";
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteOrganizationWatermarkJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Define editor/viewer roles in workspaces
///
/// Required roles: global admin or organization admin
///
/// Note: as of v4.5, users who were not administrators could set or delete the
/// editor/viewer roles in the workspaces they created. As of version 8.0,
/// only global or organization admins can change such roles in any workspace.
/// </summary>
public BulkOperationResultJson DeleteOrganizationWorkspaceRoleV30(DeleteOrganizationWorkspaceRolesRequestJson deleteOrganizationWorkspaceRolesRequestJson)
{
    string path = "/organizations/rooms/roles/delete";
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteOrganizationWorkspaceRolesRequestJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Define editor/viewer roles in workspaces
///
/// Required roles: global admin or organization admin
///
/// Note: as of v4.5, users who were not administrators could set or delete the
/// editor/viewer roles in the workspaces they created. As of version 8.0,
/// only global or organization admins can change such roles in any workspace.
/// </summary>
public async Task<BulkOperationResultJson> DeleteOrganizationWorkspaceRoleV30Async(DeleteOrganizationWorkspaceRolesRequestJson deleteOrganizationWorkspaceRolesRequestJson)
{
    string path = "/organizations/rooms/roles/delete";
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteOrganizationWorkspaceRolesRequestJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Removes users' roles.
///
/// Required roles: global admin or organization admin
///
/// Note 1: as of version 8.1, you may remove a role from all users at once. In your request use a role
/// item with no users (or an empty users list).<br>
/// <br>
/// Note 2: as of version 8.1, you cannot remove your own admin role. You
/// may have in some cases a way to remove it from some other administrator
/// that still has the admin role.
/// </summary>
public BulkOperationResultJson DeleteRolesV30(SetRolesJson setRolesJson)
{
    string path = "/organizations/users/roles/delete";
    // The body reuses SetRolesJson. Per the summary, a role with an empty user list removes that
    // role from every user.
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, setRolesJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Removes users' roles.
///
/// Required roles: global admin or organization admin
///
/// Note 1: as of version 8.1, you may remove a role from all users at once. In your request use a role
/// item with no users (or an empty users list).<br>
/// <br>
/// Note 2: as of version 8.1, you cannot remove your own admin role. You
/// may have in some cases a way to remove it from some other administrator
/// that still has the admin role.
/// </summary>
public async Task<BulkOperationResultJson> DeleteRolesV30Async(SetRolesJson setRolesJson)
{
    string path = "/organizations/users/roles/delete";
    // This uses the same body semantics as the sync variant: an empty user list clears the role
    // for all users.
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, setRolesJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete organization system account and idp settings
///
/// Required roles: global admin or organization admin.<br>
/// <br>
/// Note: for version 9.3 and later, if you are using this command to switch from SCIM to <br>
/// Workspaces native, then the command /v3.0/users/removeFromGroup, sent by the IdP, will no longer<br>
/// remove users from groups or delete the workspaces associated with those groups. This will need to<br>
/// be handled by the IdP.
/// </summary>
public BulkOperationResultJson DeleteSystemAccountV30(DeleteOrganizationSystemAccountIdpJson deleteOrganizationSystemAccountIdpJson)
{
    string path = "/organizations/systemaccount/delete";
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteOrganizationSystemAccountIdpJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete organization system account and idp settings
///
/// Required roles: global admin or organization admin.<br>
/// <br>
/// Note: for version 9.3 and later, if you are using this command to switch from SCIM to <br>
/// Workspaces native, then the command /v3.0/users/removeFromGroup, sent by the IdP, will no longer<br>
/// remove users from groups or delete the workspaces associated with those groups. This will need to<br>
/// be handled by the IdP.
/// </summary>
public async Task<BulkOperationResultJson> DeleteSystemAccountV30Async(DeleteOrganizationSystemAccountIdpJson deleteOrganizationSystemAccountIdpJson)
{
    string path = "/organizations/systemaccount/delete";
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteOrganizationSystemAccountIdpJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete tag key
///
/// Required roles: user, organization admin <br>
///
/// Note 1: if the user is an administrator, he can delete the tag from all users in the account<br>
/// and all the rooms he created or owns. Otherwise, only the tags of that specific user are<br>
/// deleted.<br>
/// <br>
/// Note 2: if the tag is used, it will be deselected for all rooms and all users. If the tag is being used to secure<br>
/// content, and the room is left vulnerable as result of the deletion, the room will automatically be deleted.<br>
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public string DeleteTagFieldV30(string name)
{
    // The tag name is appended as a raw path segment between "tags/" and "/delete".
    string path = "/organizations/tags/" + name + "/delete";
    return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete tag key
///
/// Required roles: user, organization admin <br>
///
/// Note 1: if the user is an administrator, he can delete the tag from all users in the account<br>
/// and all the rooms he created or owns. Otherwise, only the tags of that specific user are<br>
/// deleted.<br>
/// <br>
/// Note 2: if the tag is used, it will be deselected for all rooms and all users. If the tag is being used to secure<br>
/// content, and the room is left vulnerable as result of the deletion, the room will automatically be deleted.<br>
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<string> DeleteTagFieldV30Async(string name)
{
    // The tag name is placed into the path as given, matching the sync variant.
    string path = "/organizations/tags/" + name + "/delete";
    return await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete tags
///
/// Required roles: user, organization admin <br>
///
/// Note 1: if the user is an administrator, he can delete the tag from all users in the account<br>
/// and all the rooms he created or owns. Otherwise, only the tags of that specific user are<br>
/// deleted.<br>
/// <br>
/// Note 2: If the tag is used, it will be deselected for all rooms and all users. If the tag is being used to secure<br>
/// content, and the room is left vulnerable as result of the deletion, the room will automatically be deleted.
/// </summary>
public BulkOperationResultJson DeleteTagFieldsV30(DeleteTagsJson deleteTagsJson)
{
    string path = "/organizations/tags/delete";
    // This is the bulk form, with tags in the body. The obsolete variant takes a single name in
    // the path.
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteTagsJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete tags
///
/// Required roles: user, organization admin <br>
///
/// Note 1: if the user is an administrator, he can delete the tag from all users in the account<br>
/// and all the rooms he created or owns. Otherwise, only the tags of that specific user are<br>
/// deleted.<br>
/// <br>
/// Note 2: If the tag is used, it will be deselected for all rooms and all users. If the tag is being used to secure<br>
/// content, and the room is left vulnerable as result of the deletion, the room will automatically be deleted.
/// </summary>
public async Task<BulkOperationResultJson> DeleteTagFieldsV30Async(DeleteTagsJson deleteTagsJson)
{
    string path = "/organizations/tags/delete";
    // This is the bulk form, matching the sync variant.
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteTagsJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete user
///
/// Required roles: admin <br>
///
/// Note: users aren't deleted from the system. They are moved to 'vault' mode as of v5.2.
/// </summary>
public BulkOperationResultJson DeleteUsersV30(RemoveUsersJson removeUsersJson)
{
    string path = "/organizations/users/delete";
    // Per the summary, users are moved to vault mode rather than removed.
    return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, removeUsersJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Delete user
///
/// Required roles: admin <br>
///
/// Note: users aren't deleted from the system. They are moved to 'vault' mode as of v5.2.
/// </summary>
public async Task<BulkOperationResultJson> DeleteUsersV30Async(RemoveUsersJson removeUsersJson)
{
    string path = "/organizations/users/delete";
    // Users are vaulted, not erased, matching the sync variant.
    return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, removeUsersJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Retrieve distribution list members
///
/// Required roles: global admin or organization admin
/// </summary>
public MembersJson DistributionListMembersV30(string name)
{
    // A null name becomes an empty segment, so the request goes to
    // "/organizations/distributionLists/" with a trailing slash rather than failing here. The sync
    // and async variants must keep this same null handling.
    string path = "/organizations/distributionLists/" + (name ?? "");
    return m_ApiRunner.SendAPIRequest<MembersJson>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Retrieve distribution list members
///
/// Required roles: global admin or organization admin
/// </summary>
public async Task<MembersJson> DistributionListMembersV30Async(string name)
{
    // This mirrors the sync variant. A null name is sent as an empty segment and never throws at
    // this point.
    string path = "/organizations/distributionLists/" + (name ?? "");
    return await m_ApiRunner.SendAPIRequestAsync<MembersJson>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Retrieve distribution lists
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public ItemListJson<DistributionListJson> DistributionListsV30(bool members = false)
{
    string path = "/organizations/distributionLists";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // The bool is stored as an object. With the default of false, the key is still present, so
    // "members" is always sent.
    parameters["members"] = members;
    // The parameters go in the seventh argument, after an explicit null sixth. The report
    // downloads in this file pass theirs in the sixth slot, so keep each call's position when
    // editing.
    return m_ApiRunner.SendAPIRequest<ItemListJson<DistributionListJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, parameters);
}

/// <summary>
/// Retrieve distribution lists
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<ItemListJson<DistributionListJson>> DistributionListsV30Async(bool members = false)
{
    string path = "/organizations/distributionLists";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    parameters["members"] = members;
    // The parameters use the same seventh-argument slot as the sync variant, after a null sixth.
    return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<DistributionListJson>>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, parameters);
}

/// <summary>
/// Download Active Users Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public System.IO.Stream DownloadActiveUsersReportV30(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/activeUsers/new/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // All four date keys are always added, even when a value is null. Whether null entries are
    // sent is left to the runner.
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // Unlike the distribution list query, the parameters go in the sixth argument here. The
    // returned Stream belongs to the caller, who must dispose of it.
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download Active Users Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<System.IO.Stream> DownloadActiveUsersReportV30Async(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/activeUsers/new/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // This uses the same sixth-argument slot and caller-owned Stream as the sync variant.
    return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download Aggregated Organization Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public System.IO.Stream DownloadAggregatedOrganizationActivityReportV30(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/aggregatedOrganizationActivity/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // Each date key is set unconditionally, so null values still occupy the dictionary.
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // The POST carries both the JSON body and the date parameters. The Stream result is the
    // caller's to close.
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download Aggregated Organization Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<System.IO.Stream> DownloadAggregatedOrganizationActivityReportV30Async(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/aggregatedOrganizationActivity/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download aggregated user activity report
///
/// Required roles: admin <br>
///
/// Note 1: This is an asynchronous method. It will request the report creation and return<br>
/// immediately with a success or error message. "Success" indicates that the report<br>
/// request was accepted. Once ready, the report will be sent to the email address <br>
/// specified.<br>
/// <br>
/// Note 2: If a start date isn't specified, the report will include all non-deleted events that took place since <br>
/// the organization was created. <br>
/// <br>
/// Note 3: If an end date isn't specified, the report will include all non-deleted events that took place until <br>
/// the present moment.
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public System.IO.Stream DownloadAggregatedUserDocActivityReportV30(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/reports/userActivity/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // Per the summary, an omitted start date covers events since the organization was created.
    // Even so, the key is still added here with a null value.
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // Per the summary, the server only accepts the request and emails the report later, so the
    // returned Stream may hold a status reply rather than CSV data.
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download aggregated user activity report
///
/// Required roles: admin <br>
///
/// Note 1: This is an asynchronous method. It will request the report creation and return<br>
/// immediately with a success or error message. "Success" indicates that the report<br>
/// request was accepted. Once ready, the report will be sent to the email address <br>
/// specified.<br>
/// <br>
/// Note 2: If a start date isn't specified, the report will include all non-deleted events that took place since <br>
/// the organization was created. <br>
/// <br>
/// Note 3: If an end date isn't specified, the report will include all non-deleted events that took place until <br>
/// the present moment.
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<System.IO.Stream> DownloadAggregatedUserDocActivityReportV30Async(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/reports/userActivity/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // Null dates are kept as dictionary entries, matching the sync variant.
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // The returned Stream may carry an acceptance reply rather than the report, as in the sync
    // variant.
    return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download Inactive Users Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public System.IO.Stream DownloadInactiveUsersReportV30(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/inactiveUsers/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // All four keys are set regardless of value, the same as in the other report downloads.
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // The parameters travel in the sixth slot, and the Stream must be disposed of by the caller.
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download Inactive Users Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<System.IO.Stream> DownloadInactiveUsersReportV30Async(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/inactiveUsers/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // The dictionary is built the same way as in the sync variant.
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // The caller owns and disposes of the returned Stream.
    return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download Internal Domains Licensing Report
/// </summary>
public System.IO.Stream DownloadInternalDomainLicensingReportV30(CreateInternalDomainLicensingReportJson createInternalDomainLicensingReportJson)
{
    // The path uses "InternalDomainLicensing" with a capital I, unlike the other report paths.
    // Keep the casing exactly as it is.
    string path = "/organizations/reports/InternalDomainLicensing/csv/download";
    // No query parameters are passed. The whole report request travels in the JSON body.
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, createInternalDomainLicensingReportJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Download Internal Domains Licensing Report
/// </summary>
public async Task<System.IO.Stream> DownloadInternalDomainLicensingReportV30Async(CreateInternalDomainLicensingReportJson createInternalDomainLicensingReportJson)
{
    // The path casing must match the sync variant.
    string path = "/organizations/reports/InternalDomainLicensing/csv/download";
    return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, createInternalDomainLicensingReportJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Download licensing snapshot report
///
/// Required roles: global admin or organization admin
/// </summary>
public System.IO.Stream DownloadLicensingSnapshotReportV30(CreateLicensingReportJson createLicensingReportJson)
{
    // This report takes only a JSON body, with no date parameters.
    string path = "/organizations/reports/licensing/csv/download";
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, createLicensingReportJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Download licensing snapshot report
///
/// Required roles: global admin or organization admin
/// </summary>
public async Task<System.IO.Stream> DownloadLicensingSnapshotReportV30Async(CreateLicensingReportJson createLicensingReportJson)
{
    // The path must match the sync variant.
    string path = "/organizations/reports/licensing/csv/download";
    return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, createLicensingReportJson, "application/json", APIVersion.v3_0);
}

/// <summary>
/// Download Organization Active Users Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public System.IO.Stream DownloadOrganizationActiveUsersReportV30(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    string path = "/organizations/activeUsers/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // All four date keys are always present, even when null.
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    // The endpoint differs from the active users report above only in lacking the "new" segment.
    // Keep them distinct.
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download Organization Active Users Report
///
/// Required roles: global admin or organization admin
/// </summary>
/// <obsolete>Since V3.0.</obsolete>
[Obsolete]
public async Task<System.IO.Stream> DownloadOrganizationActiveUsersReportV30Async(string fromDate, string fromDate2, string toDate, string toDate2, RoomsReportRequestByMailJson roomsReportRequestByMailJson)
{
    // The path omits the "new" segment, matching the sync variant.
    string path = "/organizations/activeUsers/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    parameters["fromDate"] = fromDate;
    parameters["fromDate2"] = fromDate2;
    parameters["toDate"] = toDate;
    parameters["toDate2"] = toDate2;
    return await m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, roomsReportRequestByMailJson, "application/json", APIVersion.v3_0, parameters);
}

/// <summary>
/// Download aggregated organization activities report
///
/// Required roles: admin
/// </summary>
public System.IO.Stream DownloadOrganizationActivitiesReportV30(string fromDate, string language, string toDate, OrganizationAllActivitiesRequestJson organizationAllActivitiesRequestJson)
{
    string path = "/organizations/allActivities/csv/download";
    Dictionary<string, object> parameters = new Dictionary<string, object>();
    // This method sends "language" instead of the fromDate2 and toDate2 pair used by the older
    // report downloads.
    parameters["fromDate"] = fromDate;
    parameters["language"] = language;
    parameters["toDate"] = toDate;
    // The parameters go in the sixth slot, and the Stream is owned by the caller.
    return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, organizationAllActivitiesRequestJson, "application/json", APIVersion.v3_0, parameters);
}
}
}
