/*
 * Parses a device identifier and a sync URL returned for a new device; either one stays null if
 * its key is absent.
 */
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class NewDeviceResponse 
    {
        public string device { get; set; }
        public string webappSyncUrl { get; set; }

        public static NewDeviceResponse CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<NewDeviceResponse>(json);
        }
    }
}
