/*
 * Pairs an existing transient document record with an IManage document payload under the keys
 * existingDocument and document. Both stay null until set.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SubmitIfNewIManageDocumentJson : BaseJson
    {

        [JsonProperty(PropertyName = "existingDocument")]
        public ExistingTransientDocumentJson ExistingDocument { get; set; }

        [JsonProperty(PropertyName = "document")]
        public IManageDocumentJson Document { get; set; }
    }
}
