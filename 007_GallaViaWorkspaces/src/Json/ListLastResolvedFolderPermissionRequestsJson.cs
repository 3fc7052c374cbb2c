/*
 * Request for recently resolved folder permission requests. The look-back window defaults to 7
 * days, while WorkspaceTypes has no initializer and stays null unless set.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListLastResolvedFolderPermissionRequestsJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceTypes")]
      public HashSet<String> WorkspaceTypes { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "numberOfLastDaysToShowRequestsFrom")]
      public Int32? NumberOfLastDaysToShowRequestsFrom { get; set; } = 7;

   }
}
