/*
 * Holds an organization's email customization as two lists: default language messages and
 * customized content. Neither list has an initializer, so each is null when its key is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EmailOrganizationCustomizationJson : BaseJson
    {
        [JsonProperty(PropertyName = "defaultLanguageMessageJsonList")]
        public List<LanguageMessageJson> DefaultLanguageMessageJsonList { get; set; }

        [JsonProperty(PropertyName = "customizeContentJsonList")]
        public List<CustomizeContentJson> CustomizeContentJsonList { get; set; }

    }
}
