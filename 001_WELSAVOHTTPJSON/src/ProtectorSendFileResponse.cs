/*
 * Deserializes the transaction UUID returned after a file is sent, with the serializer's length
 * limit raised to int.MaxValue.
 */
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ProtectorSendFileResponse : IProtectorSendFileResponse
    {
        public string transactionUuid { get; set; }

        public static ProtectorSendFileResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return serializer.Deserialize<ProtectorSendFileResponse>(json);
        }
    }
}
