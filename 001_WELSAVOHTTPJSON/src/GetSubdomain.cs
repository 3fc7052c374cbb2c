/*
 * Request and response shapes for looking up subdomains. GetSubdomainRequest asks by document GUID
 * and GetRoomSubdomainRequest by a room id sent as a string, while the two responses hold either
 * one subdomain name or a list of names. The requests serialize through BaseJsonMessage, and each
 * response is built by JavaScriptSerializer in its CreateFromJson method.
 */
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class GetSubdomainRequest : BaseJsonMessage
    {
        public string documentGuid { get; set; }
        public GetSubdomainRequest(string docId)
        {
            documentGuid = docId;
        }
    }

    public class GetRoomSubdomainRequest : BaseJsonMessage
    {
        public string roomId { get; set; }

        public GetRoomSubdomainRequest(string roomId)
        {
            this.roomId = roomId;
        }
    }

    public class GetSubdomainResponse
    {
        public string subdomainName { get; set; }

        public static GetSubdomainResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<GetSubdomainResponse>(json);
        }
    }

    public class GetSignInSubdomainListResponse
    {
        /// <summary>
        /// A public field, which JavaScriptSerializer fills just as it fills properties.
        /// </summary>
        public List<string> subdomainNames;

        public static GetSignInSubdomainListResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<GetSignInSubdomainListResponse>(json);
        }
    }
}
