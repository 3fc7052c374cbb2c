/*
 * Result pairing a transaction UUID with a nullable status enum and a nested bulk-operation
 * result. Status stays null when the JSON omits status.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class GetTransactionStatusResultJson : BaseJson
    {
        [JsonProperty(PropertyName = "resultJson")]
        public BulkOperationResultJson ResultJson { get; set; }
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }
        [JsonProperty(PropertyName = "status")]
        public TransactionStatusEnum? Status { get; set; }
    }
}
