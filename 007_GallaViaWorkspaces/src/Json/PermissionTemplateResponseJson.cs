/*
 * Receives a permission template with its numeric id, its name, its displayed name and its order,
 * alongside capability flags. Every member is a nullable value or a string with no starting value,
 * so any key missing from the JSON leaves its member null.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionTemplateResponseJson : BaseJson
    {
        [JsonProperty(PropertyName = "programmaticAccess")]
        public Nullable<Boolean> ProgrammaticAccess { get; set; }
        [JsonProperty(PropertyName = "canEdit")]
        public Nullable<Boolean> CanEdit { get; set; }
        /// <summary>
        /// DisplayedName and Name are bound to separate keys and read independently, and neither
        /// falls back to the other.
        /// </summary>
        [JsonProperty(PropertyName = "displayedName")]
        public String DisplayedName { get; set; }
        [JsonProperty(PropertyName = "canCopy")]
        public Nullable<Boolean> CanCopy { get; set; }
        [JsonProperty(PropertyName = "name")]
        public String Name { get; set; }
        [JsonProperty(PropertyName = "canDownloadProtected")]
        public Nullable<Boolean> CanDownloadProtected { get; set; }
        [JsonProperty(PropertyName = "id")]
        public Nullable<Int32> Id { get; set; }
        [JsonProperty(PropertyName = "spotlight")]
        public Nullable<Boolean> Spotlight { get; set; }
        [JsonProperty(PropertyName = "canPrint")]
        public Nullable<Boolean> CanPrint { get; set; }
        [JsonProperty(PropertyName = "order")]
        public Nullable<Int32> Order { get; set; }
        [JsonProperty(PropertyName = "canDownloadOriginal")]
        public Nullable<Boolean> CanDownloadOriginal { get; set; }
    }
}
