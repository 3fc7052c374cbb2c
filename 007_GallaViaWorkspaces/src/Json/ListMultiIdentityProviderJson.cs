/*
 * Request body naming a single identity provider under the key identityProviderName.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListMultiIdentityProviderJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "identityProviderName")]
      public String IdentityProviderName
      { get; set; }

   }
}
