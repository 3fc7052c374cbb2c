/*
 * Records a tag name with its type and last update date. The date is nullable, while an unset type
 * falls back to default(DocumentTagType).
 */
using System;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class TagRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = "updateDate")]
        public DateTime? UpdateDate { get; set; }
        [JsonProperty(PropertyName = "tagType")]
        public DocumentTagType TagType { get; set; }
        [JsonProperty(PropertyName = "tagName")]
        public string TagName { get; set; }
    }
    
}
