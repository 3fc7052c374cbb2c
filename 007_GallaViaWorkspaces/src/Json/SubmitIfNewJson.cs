/*
 * Pairs an ExistingDocumentJson with a DocumentJson under the keys existingDocument and document.
 * Both stay null until set.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SubmitIfNewJson : BaseJson
    {

        [JsonProperty(PropertyName = "existingDocument")]
        public ExistingDocumentJson ExistingDocument { get; set; }

        [JsonProperty(PropertyName = "document")]
        public DocumentJson Document { get; set; }
    }
}
