/*
 * Deserializes one page of autocomplete results. Each item has a name, a location, an Active
 * Directory group GUID and a flag for whether it is a distribution list, and the page also carries
 * its offset and the total count.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class AutoCompleteResponse 
    {
        public List<SingleAutoCompleteResponse> Items { get; set; }

        public long Offset { get; set; }

        public long Total { get; set; }

        public static AutoCompleteResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<AutoCompleteResponse>(json);
        }
    }

    public class SingleAutoCompleteResponse : IExchangeAutocompleteSingleResult
    {
        public bool DistributionList { get; set; }

        public string Name { get; set; }

        public string ActiveDirectoryGroupGuid { get; set; }

        public string Location { get; set; }
    }
}
