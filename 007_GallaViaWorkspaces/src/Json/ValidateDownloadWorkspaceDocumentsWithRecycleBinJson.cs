/*
 * Names a room by guid and by a nullable numeric id, plus a set of document guids, for a
 * recycle-bin download check.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadWorkspaceDocumentsWithRecycleBinJson : BaseJson
    {
        [JsonProperty(PropertyName = "roomGuid")]
        public String RoomGuid { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public Int32? RoomId { get; set; }

        /// <summary>
        /// Starts as an empty set, not null, and forceAction starts true.
        /// </summary>
        [JsonProperty(PropertyName = "documentsGuids")]
        public HashSet<String> DocumentsGuids { get; set; } = new HashSet<String>();

        [JsonProperty(PropertyName = "forceAction")]
        public Boolean? ForceAction { get; set; } = true;
    }
}
