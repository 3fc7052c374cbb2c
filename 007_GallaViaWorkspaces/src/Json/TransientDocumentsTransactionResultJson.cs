/*
 * Maps the result of a transaction that touches a set of document paths in one workspace.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json {
    public class TransientDocumentsTransactionResultJson : BaseJson {
        [JsonProperty(PropertyName = "transactionUUID")]
        public string TransactionUUID { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null when the payload omits the key; each path
        /// appears once.
        /// </summary>
        [JsonProperty(PropertyName = "documentPaths")]
        public HashSet<string> DocumentPaths { get; set; }

        [JsonProperty(PropertyName = "workspaceUuid")]
        public string WorkspaceUuid { get; set; }
    }
}
