/*
 * Holds the transaction UUID returned for an external folders transaction, mapped by
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExternalFoldersTransactionResultJson : BaseJson
    {
        /// <summary>
        /// Internal TransactionUUID
        /// </summary>
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }
    }
}
