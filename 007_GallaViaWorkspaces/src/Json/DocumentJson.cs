using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A document as the server describes it: the fields of SubmitDocumentResultJson, plus whether
    /// it is open to anyone and whether its file type is supported.
    /// </summary>
    public class DocumentJson : SubmitDocumentResultJson
    {
        [JsonProperty(PropertyName = "openToAnyone")]
        public bool? OpenToAnyone { get; set; }

        [JsonProperty(PropertyName = "supportedFileType")]
        public bool? SupportedFileType { get; set; }
    }
}
