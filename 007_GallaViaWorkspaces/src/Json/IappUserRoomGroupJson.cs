/*
 * Describes one room group and whether the user belongs to it; isMember starts false, so an absent
 * key reads as not a member.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappUserRoomGroupJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "groupId")]
        public int? GroupId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "isMember")]
        public bool? IsMember { get; set; } = false;
    }
}
