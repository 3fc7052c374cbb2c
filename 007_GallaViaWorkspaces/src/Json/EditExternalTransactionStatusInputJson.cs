/*
 * Reports an external transaction's status, identified by TransactionUUID, with a nullable status
 * enum and a result. ResultJson is a plain string, so a JSON result travels as an escaped string
 * value, not as a nested object.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class EditExternalTransactionStatusInputJson: BaseJson
    {
        /// <summary>
        /// The resultJson.
        /// </summary>
        [JsonProperty(PropertyName = "resultJson")]
        public string ResultJson { get; set; }

        /// <summary>
        /// The transactionUUID.
        /// </summary>
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }

        /// <summary>
        /// The status.
        /// </summary>
        [JsonProperty(PropertyName = "status")]
        public TransactionStatusEnum? Status { get; set; }
    }
}
