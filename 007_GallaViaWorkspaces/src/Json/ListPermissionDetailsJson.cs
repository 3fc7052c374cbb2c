/*
 * Request options for a permission-details listing within one room, identified by GUID or numeric
 * id. Results are filtered by template and role and narrowed to sets of documents and folders.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListPermissionDetailsJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "roomGuid")]
      public string RoomGuid
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "permissionTemplateFilter")]
      public Enums.TemplatePermissionsFilter? PermissionTemplateFilter
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "roomRoleFilter")]
      public string RoomRoleFilter
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "roomId")]
      public int? RoomId
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "documentGuids")]
      public HashSet<string> DocumentGuids { get; set; } = new HashSet<string>();

      /// <summary>
      /// Folders can be given by GUID here or by numeric id in FolderIds. Each set starts empty and
      /// drops duplicates.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "folderGuids")]
      public HashSet<string> FolderGuids { get; set; } = new HashSet<string>();

      /// <summary>
      /// Defaults to true, so expired entries are included unless set to false.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "includeExpired")]
      public Boolean? IncludeExpired { get; set; } = true;
      [Newtonsoft.Json.JsonProperty(PropertyName = "folderIds")]
      public HashSet<Int32> FolderIds { get; set; } = new HashSet<Int32>();

   }
}
