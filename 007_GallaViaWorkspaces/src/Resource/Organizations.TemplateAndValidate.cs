/*
 * Part of the Organizations class, made of thin wrappers that each tie one v3.0 organization
 * endpoint to a call through m_ApiRunner. Each method stores a fixed relative path and passes it
 * to SendAPIRequest or SendAPIRequestAsync, along with an HTTP verb, an optional body object, the
 * "application/json" content type and APIVersion.v3_0. The generic argument on that call picks the
 * result type. Most operations come as a blocking method and a Task-returning method with the same
 * path and arguments, so an edit to one needs the same edit to the other. The methods share only
 * the m_ApiRunner field and need no call order.
 */
namespace GallaVia.Workspaces.Resource
{
    using System;
    using System.IO;
    using System.IO.Compression;
    using System.Runtime.Serialization.Json;
    using System.Threading.Tasks;
    using GallaVia.Workspaces.Core;
    using GallaVia.Workspaces.Json;

    /// <summary>
    /// This class handles all organizations requests.
    /// </summary>
    public partial class Organizations
    {
    /// <summary>
    /// This operation has only a Task-returning form. The runner is asked for a String result, but
    /// returning it as a plain Task hides that value: callers can await completion or see a
    /// failure, but they get no response content.
    /// </summary>
    public System.Threading.Tasks.Task SetProtectAnywherePolicyV30Async(GallaVia.Workspaces.Json.OrganizationProtectAnywherePolicyJson organizationProtectAnywherePolicyJson)
    {
        System.String getPath = "/organizations/protectAnywhere/policy/set";
        return this.m_ApiRunner.SendAPIRequestAsync<System.String>(RequestMethod.POST, getPath, organizationProtectAnywherePolicyJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Posts setRolesJson as the body to the roles edit path and returns the runner's
    /// BulkOperationResultJson as is. The argument is not checked here, so a null setRolesJson is
    /// passed on to the runner unchanged.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson SetRolesV30(GallaVia.Workspaces.Json.SetRolesJson setRolesJson)
    {
        System.String getPath = "/organizations/users/roles/edit";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, setRolesJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// The Task comes straight from the runner without an await in this method. Any exception the
    /// runner throws synchronously is therefore raised at call time, not when the Task is awaited.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> SetRolesV30Async(GallaVia.Workspaces.Json.SetRolesJson setRolesJson)
    {
        System.String getPath = "/organizations/users/roles/edit";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, setRolesJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Takes no input and posts a null body, so this method supplies no language value of its own.
    /// The result is the runner's BulkOperationResultJson.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson SetSecondaryLanguageV30()
    {
        System.String getPath = "/organizations/languages/secondary/set";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of SetSecondaryLanguageV30. The path, the verb and the null body must match that
    /// method.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> SetSecondaryLanguageV30Async()
    {
        System.String getPath = "/organizations/languages/secondary/set";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Sends the subdomain customization object as the POST body and returns the runner's bulk
    /// result without looking at it.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson SetSubdomainCustomizationV30(GallaVia.Workspaces.Json.OrganizationSubdomainCustomizationJson organizationSubdomainCustomizationJson)
    {
        System.String getPath = "/organizations/customizations/subdomain/edit";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, organizationSubdomainCustomizationJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of SetSubdomainCustomizationV30, with the same path and body.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> SetSubdomainCustomizationV30Async(GallaVia.Workspaces.Json.OrganizationSubdomainCustomizationJson organizationSubdomainCustomizationJson)
    {
        System.String getPath = "/organizations/customizations/subdomain/edit";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, organizationSubdomainCustomizationJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Asks the runner for a String result and then drops it, so the method returns nothing. A
    /// failure can reach the caller only as an exception from the runner.
    /// </summary>
    public void TemplateDistributionListsV30()
    {
        System.String getPath = "/organizations/distributionLists/templates/create";
        this.m_ApiRunner.SendAPIRequest<System.String>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Same request as TemplateDistributionListsV30, with the String result hidden behind a
    /// non-generic Task.
    /// </summary>
    public System.Threading.Tasks.Task TemplateDistributionListsV30Async()
    {
        System.String getPath = "/organizations/distributionLists/templates/create";
        return this.m_ApiRunner.SendAPIRequestAsync<System.String>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Asks the runner for a Stream and returns it without reading, copying or disposing it. The
    /// caller is left to read and dispose it.
    /// </summary>
    public System.IO.Stream TemplateOrganizationBlacklistingV30(GallaVia.Workspaces.Json.EmptyJson emptyJson)
    {
        System.String getPath = "/organizations/policy/blacklist/csv/templates/create";
        return this.m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, getPath, emptyJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async form of the EmptyJson overload. The awaited Stream is handed over unread, as in the
    /// blocking form.
    /// </summary>
    public System.Threading.Tasks.Task<System.IO.Stream> TemplateOrganizationBlacklistingV30Async(GallaVia.Workspaces.Json.EmptyJson emptyJson)
    {
        System.String getPath = "/organizations/policy/blacklist/csv/templates/create";
        return this.m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, getPath, emptyJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// This overload takes no argument and posts a null body to the same path as the EmptyJson
    /// overload. The two differ only in the body object the runner gets, for example null here
    /// versus new EmptyJson() there.
    /// </summary>
    public System.IO.Stream TemplateOrganizationBlacklistingV30()
    {
        System.String getPath = "/organizations/policy/blacklist/csv/templates/create";
        return this.m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async form of the overload with no argument, posting a null body to the shared blacklist
    /// template path.
    /// </summary>
    public System.Threading.Tasks.Task<System.IO.Stream> TemplateOrganizationBlacklistingV30Async()
    {
        System.String getPath = "/organizations/policy/blacklist/csv/templates/create";
        return this.m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Follows the pattern of TemplateDistributionListsV30: a POST with a null body, a String
    /// result that is discarded, and no return value.
    /// </summary>
    public void TemplateUsersV30()
    {
        System.String getPath = "/organizations/users/templates/create";
        this.m_ApiRunner.SendAPIRequest<System.String>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of TemplateUsersV30. The String result is hidden behind the non-generic Task.
    /// </summary>
    public System.Threading.Tasks.Task TemplateUsersV30Async()
    {
        System.String getPath = "/organizations/users/templates/create";
        return this.m_ApiRunner.SendAPIRequestAsync<System.String>(RequestMethod.POST, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Posts the audit report request to the prepare path and returns a BulkOperationResultJson,
    /// not report data, so this call does not return the report content itself.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson TriggerOrganizationUserAuthenticationActivitiesReportV30(GallaVia.Workspaces.Json.UserAuthenticationAuditReportJson userAuthenticationAuditReportJson)
    {
        System.String getPath = "/organizations/audit/userAuthentication/csv/prepare";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, userAuthenticationAuditReportJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of the report trigger, with the same path and body.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> TriggerOrganizationUserAuthenticationActivitiesReportV30Async(GallaVia.Workspaces.Json.UserAuthenticationAuditReportJson userAuthenticationAuditReportJson)
    {
        System.String getPath = "/organizations/audit/userAuthentication/csv/prepare";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, userAuthenticationAuditReportJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Sends the DeviceEnableJson body to the devices enabled edit path and returns the bulk result
    /// from the runner.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson UpdateDeviceStatusV30(GallaVia.Workspaces.Json.DeviceEnableJson deviceEnableJson)
    {
        System.String getPath = "/organizations/devices/enabled/edit";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, deviceEnableJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of UpdateDeviceStatusV30, with the same path and body.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> UpdateDeviceStatusV30Async(GallaVia.Workspaces.Json.DeviceEnableJson deviceEnableJson)
    {
        System.String getPath = "/organizations/devices/enabled/edit";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, deviceEnableJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// The request and the result use the same type, ValidateOrganizationDistributionListsJson. The
    /// method returns the object the runner yields, not the argument that was passed in.
    /// </summary>
    public GallaVia.Workspaces.Json.ValidateOrganizationDistributionListsJson ValidateDistrbutionListsV30(GallaVia.Workspaces.Json.ValidateOrganizationDistributionListsJson validateOrganizationDistributionListsJson)
    {
        System.String getPath = "/organizations/distributionLists/validate";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ValidateOrganizationDistributionListsJson>(RequestMethod.POST, getPath, validateOrganizationDistributionListsJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of ValidateDistrbutionListsV30, with the same path and the same request and
    /// result type.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.ValidateOrganizationDistributionListsJson> ValidateDistrbutionListsV30Async(GallaVia.Workspaces.Json.ValidateOrganizationDistributionListsJson validateOrganizationDistributionListsJson)
    {
        System.String getPath = "/organizations/distributionLists/validate";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ValidateOrganizationDistributionListsJson>(RequestMethod.POST, getPath, validateOrganizationDistributionListsJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// The only GET request in this part of the class, sent with a null body. Switching it to POST
    /// like its neighbours would change the request that reaches the endpoint.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson ValidateDocuSignCredentialsV30()
    {
        System.String getPath = "/organizations/docusign/policy/validate";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.GET, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of ValidateDocuSignCredentialsV30. It must stay a GET with a null body to match
    /// that method.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> ValidateDocuSignCredentialsV30Async()
    {
        System.String getPath = "/organizations/docusign/policy/validate";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.GET, getPath, null, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Posts the repository settings to validate and returns the runner's bulk result, so success
    /// or failure is read from that object.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson ValidateExternalRepositorySettingsV30(GallaVia.Workspaces.Json.ValidateExternalRepositorySettingsJson validateExternalRepositorySettingsJson)
    {
        System.String getPath = "/organizations/external/settings/validate";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, validateExternalRepositorySettingsJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of ValidateExternalRepositorySettingsV30, with the same path and body.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> ValidateExternalRepositorySettingsV30Async(GallaVia.Workspaces.Json.ValidateExternalRepositorySettingsJson validateExternalRepositorySettingsJson)
    {
        System.String getPath = "/organizations/external/settings/validate";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, validateExternalRepositorySettingsJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Unlike the distribution list check, this uses separate request and response types, so
    /// changing one type does not change the other. The path sits under users/delete.
    /// </summary>
    public GallaVia.Workspaces.Json.ValidateUsersNotAdminsInWorkspacesResponseJson ValidateUsersNotAdminsInWorkspacesV30(GallaVia.Workspaces.Json.ValidateUsersNotAdminsInWorkspacesRequestJson validateUsersNotAdminsInWorkspacesRequestJson)
    {
        System.String getPath = "/organizations/users/delete/validateAdmins";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.ValidateUsersNotAdminsInWorkspacesResponseJson>(RequestMethod.POST, getPath, validateUsersNotAdminsInWorkspacesRequestJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of ValidateUsersNotAdminsInWorkspacesV30, with the same path and the same request
    /// and response types.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.ValidateUsersNotAdminsInWorkspacesResponseJson> ValidateUsersNotAdminsInWorkspacesV30Async(GallaVia.Workspaces.Json.ValidateUsersNotAdminsInWorkspacesRequestJson validateUsersNotAdminsInWorkspacesRequestJson)
    {
        System.String getPath = "/organizations/users/delete/validateAdmins";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.ValidateUsersNotAdminsInWorkspacesResponseJson>(RequestMethod.POST, getPath, validateUsersNotAdminsInWorkspacesRequestJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Posts the directory settings to the verify path and returns the bulk result from the runner.
    /// No settings are read or changed in this method.
    /// </summary>
    public GallaVia.Workspaces.Json.BulkOperationResultJson VerifyActiveDirectorySettingsV30(GallaVia.Workspaces.Json.VerifyActiveDirectorySettingsJson verifyActiveDirectorySettingsJson)
    {
        System.String getPath = "/organizations/activeDirectory/settings/verify";
        return this.m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, verifyActiveDirectorySettingsJson, "application/json", APIVersion.v3_0);
    }

    /// <summary>
    /// Async twin of VerifyActiveDirectorySettingsV30. The path and body must match that method for
    /// both forms to reach the same endpoint.
    /// </summary>
    public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> VerifyActiveDirectorySettingsV30Async(GallaVia.Workspaces.Json.VerifyActiveDirectorySettingsJson verifyActiveDirectorySettingsJson)
    {
        System.String getPath = "/organizations/activeDirectory/settings/verify";
        return this.m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, getPath, verifyActiveDirectorySettingsJson, "application/json", APIVersion.v3_0);
    }

    }
}
