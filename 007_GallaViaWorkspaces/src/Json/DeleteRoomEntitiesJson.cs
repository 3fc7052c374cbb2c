/*
 * Lists the permitted entities to remove from a room. The list starts empty rather than null.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    using Newtonsoft.Json;

    public class DeleteRoomEntitiesJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.ENTITIES)]
        public List<PermittedEntityFromUserJson> Entities { get; set; } =
            new List<PermittedEntityFromUserJson>();

        /// <summary>
        /// Defaults to true, so a new request asks for removal across the entire workspace unless
        /// the caller sets false or null.
        /// </summary>
        [JsonProperty(PropertyName = "deleteUsersFromEntireWorkspace")]
        public bool? DeleteUsersFromEntireWorkspace { get; set; } = true;
    }
}
