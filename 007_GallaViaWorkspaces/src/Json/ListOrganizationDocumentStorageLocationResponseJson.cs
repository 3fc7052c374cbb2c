/*
 * One document storage location in a listing, with its numeric id, its name, and whether it is the
 * default. Each value is nullable, so absent values stay null.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationDocumentStorageLocationResponseJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "isDefault")]
      public Boolean? IsDefault
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
      public string Name
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
      public Int32? Id
      { get; set; }

   }
}
