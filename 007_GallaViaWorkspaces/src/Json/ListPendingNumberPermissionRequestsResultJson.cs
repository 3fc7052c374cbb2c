/*
 * Result with pending permission request counts split four ways: transient documents, files,
 * workspaces and transient workspaces. Each count is nullable, so a count absent from the JSON
 * reads as null rather than zero, and callers summing them must handle null separately.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListPendingNumberPermissionRequestsResultJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "transientDocumentPermissionRequestsNumber")]
      public Int32? TransientDocumentPermissionRequestsNumber { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "filePermissionRequestsNumber")]
      public Int32? FilePermissionRequestsNumber { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "workspacePermissionRequestsNumber")]
      public Int32? WorkspacePermissionRequestsNumber { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "transientWorkspacePermissionRequestsNumber")]
      public Int32? TransientWorkspacePermissionRequestsNumber { get; set; }
      
   }
}
