/*
 * Request options for listing rooms by type, optionally scoped to one external repository.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListRoomsByTypeJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryUuid")]
      public string ExternalRepositoryUuid { get; set; }

      /// <summary>
      /// By default external data, subfolder information and admin mode are off, while implicitly
      /// permitted rooms are included. Each flag is nullable and can be sent as null.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "shouldAddExternalData")]
      public Boolean? ShouldAddExternalData { get; set; } = false;

      [Newtonsoft.Json.JsonProperty(PropertyName = "requireSubfolderInformation")]
      public Boolean? RequireSubfolderInformation { get; set; } = false;

      [Newtonsoft.Json.JsonProperty(PropertyName = "getImplicitlyPermittedRooms")]
      public Boolean? GetImplicitlyPermittedRooms { get; set; } = true;

      [Newtonsoft.Json.JsonProperty(PropertyName = "isAdminMode")]
      public Boolean? IsAdminMode { get; set; } = false;
   }
}
