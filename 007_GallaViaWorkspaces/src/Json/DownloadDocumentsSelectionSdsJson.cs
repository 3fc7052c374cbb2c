/*
 * Adds a download type to the Sds document selection of GUIDs, filter and forceAction; the type is
 * ORIGINAL when omitted.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadDocumentsSelectionSdsJson : DocumentsSelectionSdsJson
    {
        [JsonProperty(PropertyName = "downloadType")]
        public DownloadTypes? DownloadType { get; set; } = DownloadTypes.ORIGINAL;
    }
}
