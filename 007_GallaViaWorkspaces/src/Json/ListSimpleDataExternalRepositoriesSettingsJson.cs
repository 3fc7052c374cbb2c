/*
 * Request for external repository settings, filterable by one nullable repository type or by a set
 * of types that starts empty.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListSimpleDataExternalRepositoriesSettingsJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryType")]
      public Enums.ExternalRepositoryType? ExternalRepositoryType
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "externalRepositoryTypes")]
      public HashSet<Enums.ExternalRepositoryType> ExternalRepositoryTypes { get; set; } = new HashSet<Enums.ExternalRepositoryType>();

   }
}
