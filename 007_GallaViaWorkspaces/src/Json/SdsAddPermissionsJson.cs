/*
 * Request body for granting document permissions. It names the documents by a GUID set and an
 * optional filter, and holds the template or permission set to apply. It also lists the recipients
 * and the optional email subject, message and send flag.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;
namespace GallaVia.Workspaces.Json
{
    public class SdsAddPermissionsJson : BaseJson
    {
        /// <summary>
        /// This is a set, so a GUID repeated in the incoming JSON array is stored once, matched by
        /// the default ordinal, case-sensitive string comparison.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        [JsonProperty(PropertyName = "documentFilter")]
        public ApiDocumentFilter? DocumentFilter { get; set; }

        [JsonProperty(PropertyName = "permissionTemplate")]
        public PermissionsTemplateRequestJson PermissionTemplate { get; set; }

        [JsonProperty(PropertyName = "permissionSet")]
        public PermissionSetJson PermissionSet { get; set; }

        [JsonProperty(PropertyName = "emailMessage")]
        public string EmailMessage { get; set; }

        [JsonProperty(PropertyName = "recipients")]
        public List<PermittedEntityFromUserJson> Recipients { get; set; }

        /// <summary>
        /// Starts as RECEIPIENTS_ONLY, so a deserialized payload that omits whoCanView keeps that
        /// value instead of null.
        /// </summary>
        [JsonProperty(PropertyName = "whoCanView")]
        public WhoCanView? WhoCanView { get; set; } = Enums.WhoCanView.RECEIPIENTS_ONLY;

        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; }

        [JsonProperty(PropertyName = "emailSubject")]
        public string EmailSubject { get; set; }
    }
}
