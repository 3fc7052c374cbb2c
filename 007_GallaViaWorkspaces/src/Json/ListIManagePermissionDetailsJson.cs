/*
 * Request options for a permission-details listing, filtered by template, room role and workspace,
 * and narrowed to sets of folder and document item ids.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListIManagePermissionDetailsJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "permissionTemplateFilter")]
      public GallaVia.Workspaces.Enums.TemplatePermissionsFilter? PermissionTemplateFilter
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "roomRoleFilter")]
      public string RoomRoleFilter
      { get; set; }
      /// <summary>
      /// Both id sets start empty and, being hash sets, drop duplicate ids.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "folderItemIds")]
      public HashSet<string> FolderItemIds { get; set; } = new HashSet<string>();
      /// <summary>
      /// Defaults to true, so expired entries are included unless a caller sets false.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "includeExpired")]
      public Boolean? IncludeExpired { get; set; } = true;
      [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceUuid")]
      public string WorkspaceUuid
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "documentItemIds")]
      public HashSet<string> DocumentItemIds { get; set; } = new HashSet<string>();

   }
}
