/*
 * One site in a listing result, described by name, user name, UUID and URL. All are strings left
 * null when their keys are absent.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListSitesOutputJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
      public String Name
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "userName")]
      public String UserName
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "uuid")]
      public String Uuid
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "url")]
      public String Url
      { get; set; }

   }
}
