/*
 * Asks for permission on a folder inside a room, with the kind of request, a subject, a message,
 * and the folder given by path or id. Every field is nullable or a reference type, so an absent
 * key leaves it null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddFolderPermissionRequestJson : BaseJson
   {
      [JsonProperty(PropertyName = "roomGuid")]
      public string RoomGuid { get; set; }

      [JsonProperty(PropertyName = "requestType")]
      public PermissionRequestTypeExternalInterface? RequestType { get; set; }

      [JsonProperty(PropertyName = "message")]
      public string Message { get; set; }

      [JsonProperty(PropertyName = "roomId")]
      public int? RoomId { get; set; }

      [JsonProperty(PropertyName = "folderPathOrId")]
      public PathOrFolderIdJson FolderPathOrId { get; set; }

      [JsonProperty(PropertyName = "subject")]
      public string Subject { get; set; }
   }
}
