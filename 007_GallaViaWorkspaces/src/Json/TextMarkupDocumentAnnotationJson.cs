/*
 * A textual annotation plus a list of markup locations, which stays null when markupLocations is
 * missing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TextMarkupDocumentAnnotationJson : TextualDocumentAnnotationJson
    {
        [JsonProperty(PropertyName = "markupLocations")]
        public List<MarkupLocationJson> MarkupLocations { get; set; }
    }
}
