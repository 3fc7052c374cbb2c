/*
 * Deserializes a default permission set. It holds boolean flags for copying, editing, printing,
 * downloading, watermark, spotlight, curtain and other access, plus a default expiration in days
 * and an integer whoCanView. Flags missing from the JSON read as false and the integers as 0.
 */
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class DefaultPermissionsResponse
    {
        public bool canCopy { get; set; }

        public bool canEdit { get; set; }

        public bool canPrint { get; set; }

        public bool spotlight { get; set; }

        public bool canDownloadOriginal { get; set; }

        public bool canDownloadProtected { get; set; }

        public bool watermark { get; set; }

        public bool programmaticAccess { get; set; }

        public int defaultExpirationDays { get; set; }

        public bool curtain { get; set; }

        public bool pdfPrint { get; set; }

        public int whoCanView { get; set; }

        public static DefaultPermissionsResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<DefaultPermissionsResponse>(json);
        }
    }
}
