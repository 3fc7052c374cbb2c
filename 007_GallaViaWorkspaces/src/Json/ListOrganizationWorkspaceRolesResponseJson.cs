/*
 * One workspace role in an organization's role list, with its acronym, name, description, built-in
 * flag, UUID and set of workspace capabilities.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationWorkspaceRolesResponseJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "acronym")]
      public string Acronym
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
      public string Name
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "description")]
      public string Description
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "isBuiltIn")]
      public Boolean? IsBuiltIn
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "uuid")]
      public string Uuid
      { get; set; }

      /// <summary>
      /// Starts empty and, as a hash set, holds each capability at most once, so testing membership
      /// is the natural way to check for one.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "roomCapabilities")]
      public HashSet<Enums.WorkspaceCapabilityType> RoomCapabilities { get; set; } = new HashSet<Enums.WorkspaceCapabilityType>();

   }
}
