/*
 * Adds a download type to the Vdr selection of documents and folders; the type is ORIGINAL when
 * omitted.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadDocumentsSelectionVdrJson : DocumentsSelectionVdrJson
    {
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;
    }
}
