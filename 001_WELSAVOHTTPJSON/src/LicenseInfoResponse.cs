/*
 * Parses a license string and a latest-version string; either one stays null if its key is absent.
 */
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class LicenseInfoResponse
    {
        public string license { get; set; }
        public string latestVersion { get; set; }

        public static LicenseInfoResponse CreateFromJson(string json)
        {
            var serializer = new JavaScriptSerializer();
            return serializer.Deserialize<LicenseInfoResponse>(json);
        }
    }
}
