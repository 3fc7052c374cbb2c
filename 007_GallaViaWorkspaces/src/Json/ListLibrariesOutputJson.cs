/*
 * One library entry in a listing result, giving its path, name and workspace GUID as strings. The
 * explicit parameterless constructor just defers to BaseJson.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListLibrariesOutputJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "path")]
      public String Path
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
      public String Name
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "workspaceGuid")]
      public String WorkspaceGuid
      { get; set; }

      public ListLibrariesOutputJson() : base()
      { }

   }
}
