/*
 * Request and response for asking which download type applies to a document version for a user.
 * The request, sent through BaseJsonMessage, carries the external UUID, the user email and the
 * version UUID. The response gives a transaction UUID, a ProtectorDownloadType and a pushFile
 * flag. The parameterless request constructor leaves every member null, so ToString omits them
 * all.
 */
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ProtectorGetDocumentTypeRequest : BaseJsonMessage, IProtectorGetDocumentTypeRequest
    {
        public string externalUUID { get; set; }

        public string userEmailAddress { get; set; }

        public string versionUuid { get; set; }

        public ProtectorGetDocumentTypeRequest()
        {
        }

        public ProtectorGetDocumentTypeRequest(string externalUUID, string userEmailAddress, string version)
        {
            this.externalUUID = externalUUID;
            versionUuid = version;
            this.userEmailAddress = userEmailAddress;
        }
    }

    public class ProtectorGetDocumentTypeResponse : IProtectorGetDocumentTypeResponse
    {
        public string transactionUuid { get; set; }

        public ProtectorDownloadType downloadType { get; set; }

        public bool pushFile { get; set; }

        public static ProtectorGetDocumentTypeResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<ProtectorGetDocumentTypeResponse>(json);
        }
    }
}
