using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Polled status of an inbound transaction. The result comes either as a raw string in
    /// ResultJson or as a structured bulk result.
    /// </summary>
    public class ExternalTransactionStatusJson : BaseJson
    {
        /// <summary>
        /// Inbound Transaction result not in bulk operation format
        /// </summary>
        [JsonProperty(PropertyName = "resultJson")]
        public string ResultJson { get; set; }

        /// <summary>
        /// Inbound Transaction result in bulk operation format
        /// </summary>
        [JsonProperty(PropertyName = "bulkOperationResultJson")]
        public BulkOperationResultJson BulkOperationResultJson { get; set; }

        /// <summary>
        /// Transaction UUID
        /// </summary>
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }

        /// <summary>
        /// The transaction status
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public TransactionStatusEnum? Status { get; set; }
    }
}
