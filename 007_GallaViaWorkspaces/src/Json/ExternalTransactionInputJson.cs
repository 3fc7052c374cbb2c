using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represents an inbound transaction request
    /// </summary>
    public class ExternalTransactionInputJson : BaseJson
    {
        /// <summary>
        /// External Transaction Guid
        /// </summary>
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }
    }
}
