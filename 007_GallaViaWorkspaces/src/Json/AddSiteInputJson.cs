/*
 * Holds a site URL with the domain, user name and password given for it; each stays null when its
 * key is absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
   public class AddSiteInputJson : BaseJson
   {
      [JsonProperty(PropertyName = "password")]
      public string Password { get; set; }

      [JsonProperty(PropertyName = "domain")]
      public string Domain { get; set; }

      [JsonProperty(PropertyName = "userName")]
      public string UserName { get; set; }

      [JsonProperty(PropertyName = "siteUrl")]
      public string SiteUrl { get; set; }
   }
}
