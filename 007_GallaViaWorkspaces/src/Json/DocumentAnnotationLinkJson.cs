/*
 * Carries the recipient address for an annotation link.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DocumentAnnotationLinkJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.RECIPIENT_ADDRESS)]
        public string RecipientAddress { get; set; }
    }
}
