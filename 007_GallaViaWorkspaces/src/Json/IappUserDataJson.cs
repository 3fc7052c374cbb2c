/*
 * Carries a user's email address, name and optional IappUserLevel, each null when absent.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappUserDataJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName="emailAddress")]
        public string EmailAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// The key is iappUserlevel with a lowercase l, unlike iappUserLevel in IappUserJson;
        /// output uses this exact spelling.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "iappUserlevel")]
        public IappUserLevel? IappUserlevel { get; set; }
    }
}
