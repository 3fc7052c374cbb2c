/*
 * Deserializes a key together with a room's external id, both matched to the JSON by name; members
 * missing from the JSON stay null.
 */
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ProtectorUnSealResponse : IProtectorUnSealResponse
    {
        public string key { get; set; }

        public string roomExternalId { get; set; }

        public static ProtectorUnSealResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<ProtectorUnSealResponse>(json);
        }
    }
}
