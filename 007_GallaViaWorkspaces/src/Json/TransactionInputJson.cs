/*
 * Wraps a single transaction uuid string under the transactionUUID key.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TransactionInputJson : BaseJson
    {
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }
    }
}
