/*
 * Adds a text string to MarkupDocumentAnnotationJson; the comment and text-markup annotations
 * inherit it.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TextualDocumentAnnotationJson : MarkupDocumentAnnotationJson
    {
        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }
    }
}
