/*
 * Request with one field, a look-back window in days that defaults to 7 when not set.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListLastResolvedTransientFolderPermissionRequestsJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "numberOfLastDaysToShowRequestsFrom")]
      public Int32? NumberOfLastDaysToShowRequestsFrom { get; set; } = 7;

   }
}
