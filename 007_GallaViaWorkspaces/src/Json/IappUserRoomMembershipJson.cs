/*
 * Describes a user's membership in one room: the organization and room ids, the room name, the
 * user's role as free text, a deletion date, and the room's groups with their membership flags.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class IappUserRoomMembershipJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
        public int? OrganizationId { get; set; }

        /// <summary>
        /// A nullable date, so deletionDate is null whenever the key is absent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deletionDate")]
        public DateTime? DeletionDate { get; set; }
        
        [Newtonsoft.Json.JsonProperty(PropertyName = "roomRole")]
        public string RoomRole { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }

        /// <summary>
        /// Starts as an empty list, so a payload without roomGroups yields no groups instead of
        /// null.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "roomGroups")]
        public List<IappUserRoomGroupJson> RoomGroups { get; set; } = new List<IappUserRoomGroupJson>();
    }
}
