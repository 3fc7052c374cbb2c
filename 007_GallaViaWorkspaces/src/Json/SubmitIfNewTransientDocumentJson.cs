/*
 * Pairs an existing transient document record with a TransientDocumentJson under the keys
 * existingDocument and document. Both start null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SubmitIfNewTransientDocumentJson : BaseJson
    {

        [JsonProperty(PropertyName = "existingDocument")]
        public ExistingTransientDocumentJson ExistingDocument { get; set; }

        [JsonProperty(PropertyName = "document")]
        public TransientDocumentJson Document { get; set; }
    }
}
