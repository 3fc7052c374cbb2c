/*
 * Carries permission flags as nullable values, each bound by its JsonProperty attribute to a
 * camel-case key. It is nested as the Permissions member of
 * PermittedEntityWithPermissionsFromUserJson. No member has a starting value, so every flag, the
 * day count and the date stay null until a caller sets them.
 */
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionFromUserJson : BaseJson
    {
        [JsonProperty(PropertyName = "watermark")]        
        public Nullable<Boolean> Watermark { get; set; }
        [JsonProperty(PropertyName = "downloadOriginal")]         
        public Nullable<Boolean> DownloadOriginal { get; set; }
        [JsonProperty(PropertyName = "defaultExpirationDays")]
        public Nullable<Int32> DefaultExpirationDays { get; set; }
        [JsonProperty(PropertyName = "edit")]
        public Nullable<Boolean> Edit { get; set; }
        [JsonProperty(PropertyName = "download")]
        public Nullable<Boolean> Download { get; set; }
        [JsonProperty(PropertyName = "print")]
        public Nullable<Boolean> Print { get; set; }
        [JsonProperty(PropertyName = "progAccess")]
        public Nullable<Boolean> ProgAccess { get; set; }        
        /// <summary>
        /// NeverExpires and ExpirationDate are independent members, and nothing in this class keeps
        /// them consistent, so a caller sets whichever one the request needs.
        /// </summary>
        [JsonProperty(PropertyName = "neverExpires")]
        public Nullable<Boolean> NeverExpires { get; set; }
        [JsonProperty(PropertyName = "comment")]
        public Nullable<Boolean> Comment { get; set; }
        [JsonProperty(PropertyName = "copy")]
        public Nullable<Boolean> Copy { get; set; }
        [JsonProperty(PropertyName = "spotlight")]
        public Nullable<Boolean> Spotlight { get; set; }
        [JsonProperty(PropertyName = "expirationDate")]
        public Nullable<DateTime> ExpirationDate { get; set; }
    }
}
