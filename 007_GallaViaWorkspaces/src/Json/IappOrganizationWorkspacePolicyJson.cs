/*
 * Holds an organization's workspace policy as JSON: eight nullable switches for image protection,
 * passcode lock, access logging, non-controllable file types, the default for notifying members on
 * upload, the curtain, printing to PDF and description editing, plus the orgId they belong to.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappOrganizationWorkspacePolicyJson : BaseJson
    {
        /// <summary>
        /// No member has a default, so each flag has three states: true, false, or null when the
        /// key was absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "protectImagesInWorkspaces")]
        public bool? ProtectImagesInWorkspaces { get; set; }

        /// <summary>
        /// Some flags are phrased as disable and others as allow, so true turns a feature off for
        /// the first kind and on for the second.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "disablePasscodeLock")]
        public bool? DisablePasscodeLock { get; set; }
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "logAccessActionsToFiles")]
        public bool? LogAccessActionsToFiles { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "allowNonControllableFileTypes")]
        public bool? AllowNonControllableFileTypes { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "fileUploadNotifyWorkspaceMembersDefault")]
        public bool? FileUploadNotifyWorkspaceMembersDefault { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "disableCurtain")]
        public bool? DisableCurtain { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "allowPrintingToPdf")]
        public bool? AllowPrintingToPdf { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "orgId")]
        public int? OrgId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "allowEditDescription")]
        public bool? AllowEditDescription { get; set; }
    }
}
