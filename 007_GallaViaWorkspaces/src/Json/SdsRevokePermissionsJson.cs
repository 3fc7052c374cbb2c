/*
 * Request body for withdrawing permissions from documents chosen by GUID set or filter. It carries
 * either the listed entities or an all-entities flag, plus an optional personal note.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SdsRevokePermissionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "documentFilter")]
        public ApiDocumentFilter? DocumentFilter { get; set; }

        /// <summary>
        /// Defaults to false, so unless a caller sets it the request carries the explicit
        /// permittedEntities list, which starts empty.
        /// </summary>
        [JsonProperty(PropertyName = "revokeAllEntities")]
        public bool? RevokeAllEntities { get; set; } = false;

        [JsonProperty(PropertyName = "permittedEntities")]
        public List<PermittedEntityFromUserJson> PermittedEntities { get; set; } = new List<PermittedEntityFromUserJson>();

        [JsonProperty(PropertyName = "personalNote")]
        public string PersonalNote { get; set; }
    }
}
