/*
 * Request for counts of pending permission requests. AdminMode defaults to false, and
 * WorkspaceTypes stays null unless set.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListPendingNumberPermissionRequestsJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceTypes")]
      public HashSet<String> WorkspaceTypes { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "adminMode")]
      public Boolean? AdminMode { get; set; } = false;
   }
}
