/*
 * Carries a request to grant folder permissions to room entities and groups, optionally with a
 * notification mail. It locates the folder through FolderPathOrId and carries both RoomId and
 * RoomGuid.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class AddFolderEntityJson : BaseJson
   {
      /// <summary>
      /// Marked [Obsolete], so code that reads or sets PermittedEntity gets a compiler warning,
      /// though Newtonsoft.Json still maps it under permittedEntity; the same holds for
      /// Description, Identifier and GroupMembers.
      /// </summary>
      [Obsolete]
      [JsonProperty(PropertyName = "permittedEntity")]
      public PermittedEntityFromUserJson PermittedEntity { get; set; }

      [JsonProperty(PropertyName = "newPermissions")]
      public PermissionFromUserJson NewPermissions { get; set; }

      /// <summary>
      /// Starts as an empty string, not null, when description is absent from the payload.
      /// </summary>
      [Obsolete]
      [JsonProperty(PropertyName = "description")]
      public string Description { get; set; } = "";

      [JsonProperty(PropertyName = "isSendMail")]
      public bool? IsSendMail { get; set; } = false;

      [JsonProperty(PropertyName = "emailMessage")]
      public string EmailMessage { get; set; }

      [JsonProperty(PropertyName = "isDefaultEntity")]
      public bool? IsDefaultEntity { get; set; } = false;

      [JsonProperty(PropertyName = "includeAllSubItems")]
      public bool? IncludeAllSubItems { get; set; } = false;

      [JsonProperty(PropertyName = "roomId")]
      public int? RoomId { get; set; }

      /// <summary>
      /// RoomGroups and RoomEntities start empty, so omitted keys give empty collections and loops
      /// over them need no null check.
      /// </summary>
      [JsonProperty(PropertyName = "roomGroups")]
      public List<GroupAndMembersJson> RoomGroups { get; set; } = new List<GroupAndMembersJson>();

      [JsonProperty(PropertyName = "roomEntities")]
      public HashSet<PermittedEntityFromUserJson> RoomEntities { get; set; } = new HashSet<PermittedEntityFromUserJson>();

      [JsonProperty(PropertyName = "roomGuid")]
      public string RoomGuid { get; set; }

      [JsonProperty(PropertyName = "emailSubject")]
      public string EmailSubject { get; set; }

      [Obsolete]
      [JsonProperty(PropertyName = "identifier")]
      public string Identifier { get; set; }

      [Obsolete]
      [JsonProperty(PropertyName = "groupMembers")]
      public AddMembersToGroupJson GroupMembers { get; set; }

      [JsonProperty(PropertyName = "role")]
      public string Role { get; set; }

      [JsonProperty(PropertyName = "folderPathOrId")]
      public PathOrFolderIdJson FolderPathOrId { get; set; }
   }
}
