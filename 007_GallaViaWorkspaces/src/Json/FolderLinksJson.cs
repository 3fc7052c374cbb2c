using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Links for a folder. Json.NET reads DirectLink as a Uri, so a malformed value fails
    /// deserialisation.
    /// </summary>
    public class FolderLinksJson : BaseJson
    {
        /// <summary>
        /// A direct link to the root folder of the workspace, with a desktop-format link string.
        /// </summary>
        [JsonProperty(PropertyName = "directLink")]
        public Uri DirectLink { get; set; }
    }
}
