/*
 * Request and response for checking a transaction by its UUID. The request sends the
 * transactionUUID, and the response, read by JavaScriptSerializer, returns that UUID together with
 * an ExternalTransactionStatus.
 */
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ProtectorGetDocumentTypeStatusRequest : BaseJsonMessage, IProtectorGetDocumentTypeStatusRequest
    {
        public string transactionUUID { get; set; }

        public ProtectorGetDocumentTypeStatusRequest()
        {
        }

        public ProtectorGetDocumentTypeStatusRequest(string transactionUUID)
        {
            this.transactionUUID = transactionUUID;
        }
    }

    public class ProtectorGetDocumentTypeStatusResponse : IProtectorGetDocumentTypeStatusResponse
    {
        public string transactionUUID { get; set; }

        public ExternalTransactionStatus status { get; set; }

        public static ProtectorGetDocumentTypeStatusResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<ProtectorGetDocumentTypeStatusResponse>(json);
        }
    }
}
