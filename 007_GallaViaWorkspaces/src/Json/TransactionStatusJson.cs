/*
 * Maps the JSON that reports a transaction's state: its UUID, a nullable status value, and the
 * result both as a raw string and as a typed bulk-operation object.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransactionStatusJson : BaseJson {

        [JsonProperty(PropertyName = "resultJson")]
        public string ResultJson { get; set; }

        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }

        [JsonProperty(PropertyName = "resJson")]
        public BulkOperationResultJson ResJson { get; set; }

        /// <summary>
        /// Nullable, so a payload without "status" leaves this null instead of the enum's zero
        /// value.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public TransactionStatusEnum? Status { get; set; }
    }
}
