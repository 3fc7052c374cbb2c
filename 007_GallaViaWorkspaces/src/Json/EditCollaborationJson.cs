using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/room/{roomGuid}/collaboration/{roomId} endpoint.
    /// It has to use Newtonsoft.Json for proper hashset serialization.
    /// </summary>
    public class EditCollaborationJson : BaseJson
    {   
        /// <summary>
        /// The document guids - updated by Collaboration Settings.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();
        
        /// <summary>
        /// The document filter - updated by Collaboration Settings.
        /// </summary>
        [JsonProperty(PropertyName = "documentFilter")]
        public ApiDocumentFilter? DocumentFilter { get; set; }
        
        /// <summary>
        /// The isCollaboration flag - updated by Collaboration Settings.
        /// </summary>
        [JsonProperty(PropertyName = "isCollaboration")]
        public bool? IsCollaboration { get; set; } = false;
    }
}
