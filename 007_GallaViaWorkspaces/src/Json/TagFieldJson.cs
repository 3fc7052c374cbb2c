/*
 * Pairs a tag name with its type; TagType is non-nullable, so an unset type is
 * default(DocumentTagType).
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagFieldJson : BaseJson
    {
        [JsonProperty(PropertyName = "tagType")]
        public DocumentTagType TagType { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }
    }
}
