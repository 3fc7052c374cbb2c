/*
 * Request naming one set of transient workspace credentials by UUID. The parameterless constructor
 * only calls the BaseJson constructor.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListLibrariesInputJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "transientWorkspaceCredentialsUuid")]
      public String TransientWorkspaceCredentialsUuid
      { get; set; }

      public ListLibrariesInputJson() : base()
      {}

   }
}
