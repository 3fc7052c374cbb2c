/*
 * Holds the authentication parameters a server returns. JavaScriptSerializer fills them from a
 * JSON string by matching names, and members missing from the JSON keep their defaults of false or
 * null.
 */
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class AuthParamsResponse
    {
        public bool isOauth { get; set; }

        public string authorizationUri { get; set; }

        public string accessTokenUri { get; set; }

        public string logoutUri { get; set; }

        public string multimodeUri { get; set; }

        public string authenticationMethod { get; set; }

        public static AuthParamsResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<AuthParamsResponse>(json);
        }
    }
}
