/*
 * Describes a logo change with a content string and three flags. UpdateLogo and UpdateSmallLogo
 * start as true, while UseDefaultLogo starts as null.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Json that provides parameter for the PUT:/v5/organization/settings endpoint.
    /// </summary>
    public class EditLogoJson : BaseJson
    {
        [JsonProperty(PropertyName = "useDefaultLogo")]
        public bool? UseDefaultLogo { get; set; }
        
        [JsonProperty(PropertyName = "updateLogo")]
        public bool? UpdateLogo { get; set; } = true;
        
        /// <summary>
        /// A plain string, so image data must already be encoded as text.
        /// </summary>
        [JsonProperty(PropertyName = "content")]
        public string Content { get; set; }
        
        [JsonProperty(PropertyName = "updateSmallLogo")]
        public bool? UpdateSmallLogo { get; set; } = true;
    }
}
