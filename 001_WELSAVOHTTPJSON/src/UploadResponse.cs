/*
 * Reads the Guid returned by an upload from JSON, using the serializer's default length limit.
 */
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class UploadResponse
    {
        public string Guid { get; set; }

        public static UploadResponse CreateFromJson(string json)
        {
            JavaScriptSerializer ser = new JavaScriptSerializer();
            return ser.Deserialize<UploadResponse>(json);
        }
    }
}
