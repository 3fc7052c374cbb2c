/*
 * Deserializes a single last-update timestamp. Because it is nullable, a missing or null value in
 * the JSON gives null rather than DateTime.MinValue.
 */
using System;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class GetRMSEnrollmentUpdateTimeResponse
    {
        public DateTime? lastUpdateDate { get; set; }

        public static GetRMSEnrollmentUpdateTimeResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<GetRMSEnrollmentUpdateTimeResponse>(json);
        }
    }
}
