/*
 * Response with a set of internal domain names that starts empty rather than null when the key is
 * absent.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListInternalDomainsForOrganizationResponseJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "internalDomains")]
      public HashSet<String> InternalDomains { get; set; } = new HashSet<String>();

   }
}
