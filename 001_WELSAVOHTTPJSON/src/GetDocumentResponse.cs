/*
 * Reads only the "guid" value of a JSON object into UID. Input that is not an object gives a null
 * dictionary and throws; an absent key throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class GetDocumentResponse
    {
        public string UID;
        public GetDocumentResponse(string json)
        {
            var javaScriptSerializer = new JavaScriptSerializer();
            var thisDictionary = javaScriptSerializer.DeserializeObject(json) as System.Collections.Generic.Dictionary<string, object>;
            UID = (string)thisDictionary["guid"];
        }
    }
}
