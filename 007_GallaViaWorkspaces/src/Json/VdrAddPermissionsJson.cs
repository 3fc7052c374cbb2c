/*
 * Request body that grants permissions on documents and folders. The targets are named by GUID, id
 * or path sets, the rights by a template or an explicit permission set, and the recipients by the
 * entity list, with an optional mail subject, text and send flag.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class VdrAddPermissionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "permissionTemplate")]
        public PermissionsTemplateRequestJson PermissionTemplate { get; set; }

        [JsonProperty(PropertyName = "permissionSet")]
        public PermissionSetJson PermissionSet { get; set; }

        /// <summary>
        /// Each target set starts empty and, being a HashSet, keeps a GUID, id or path only once,
        /// so adding the same target twice sends it a single time.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "emailMessage")]
        public string EmailMessage { get; set; }

        /// <summary>
        /// Nullable, so the flag can be left unset (null) rather than false.
        /// </summary>
        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; }

        /// <summary>
        /// Unlike the target sets this list has no initializer, so it is null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "permittedEntities")]
        public List<PermittedEntityFromUserJson> PermittedEntities { get; set; }

        [JsonProperty(PropertyName = "emailSubject")]
        public string EmailSubject { get; set; }

        [JsonProperty(PropertyName = "folderGuids")]
        public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "folderIds")]
        public HashSet<int> FolderIds { get; set; } = new HashSet<int>();

        [JsonProperty(PropertyName = "folderPaths")]
        public HashSet<string> FolderPaths { get; set; } = new HashSet<string>();
    }
}
