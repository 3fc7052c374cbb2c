/*
 * Requests permission on a single item within a workspace, with a request type, a subject and a
 * message.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
   public class AddIManageDocumentPermissionRequestJson : BaseJson
   {
      [JsonProperty(PropertyName = "itemId")]
      public string ItemId { get; set; }

      [JsonProperty(PropertyName = "requestType")]
      public PermissionRequestType? RequestType { get; set; }

      [JsonProperty(PropertyName = "subject")]
      public string Subject { get; set; }

      [JsonProperty(PropertyName = "message")]
      public string Message { get; set; }

      [JsonProperty(PropertyName = "workspaceUuid")]
      public string WorkspaceUuid { get; set; }

      /// <summary>
      /// Nullable, so null means no extension date was given; Newtonsoft.Json parses a set value
      /// from its JSON date string.
      /// </summary>
      [JsonProperty(PropertyName = "timeExtensionDate")]
      public DateTime? TimeExtensionDate { get; set; }
   }
}
