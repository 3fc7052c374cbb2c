/*
 * Holds the result of an external documents transaction (its transaction UUID, a set of guids and
 * the room UUID), read through Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class ExternalDocumentsTransactionResultJson : BaseJson
    {
        /// <summary>
        /// Internal TransactionUUID
        /// </summary>
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }
        /// <summary>
        /// Not initialized, so this is null when the response has no guids key.
        /// </summary>
        [JsonProperty(PropertyName = "guids")]
        public HashSet<string> Guids { get; set; }

        /// <summary>
        /// The roomUUID
        /// </summary>
        [JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }
    }
}
