/*
 * Matches ExistingDocumentJson except that it has no lockedForUser flag. All four members stay
 * null when their keys are absent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ExistingTransientDocumentJson : BaseJson
    {
        [JsonProperty(PropertyName = "permitted")]
        public bool? Permitted { get; set; }

        [JsonProperty(PropertyName = "suggestedName")]
        public string SuggestedName { get; set; }

        [JsonProperty(PropertyName = "versionGuid")]
        public string VersionGuid { get; set; }

        [JsonProperty(PropertyName = "documentGuid")]
        public string DocumentGuid { get; set; }
    }
}
