/*
 * Request options for listing an organization's blacklisting entries, optionally narrowed to a set
 * of user emails.
 */
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationBlacklistingJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "pagingData")]
      public PaginationJson PagingData { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "userEmails")]
      public HashSet<String> UserEmails { get; set; } = new HashSet<String>();

      [Newtonsoft.Json.JsonProperty(PropertyName = "ascending")]
      public Boolean? Ascending { get; set; } = true;

      /// <summary>
      /// By default results come in ascending order without names and addresses. PagingData has no
      /// initializer and stays null unless set.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "returnNamesAndAddresses")]
      public Boolean? ReturnNamesAndAddresses { get; set; } = false;

   }
}
