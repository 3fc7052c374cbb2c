/*
 * Request body carrying one transaction UUID string, sent as transactionUUID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetTransactionStatusInputJson : BaseJson
    {
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }
    }
}
