/*
 * Carries the fields of a room edit request as JSON. Keys come from JsonProperty. The three bool
 * switches default to false, so an omitted key reads false rather than null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditRoomJson : BaseJson
    {
        /// <summary>
        /// Has no initializer, so it stays null when the key is absent, unlike the bool switches.
        /// </summary>
        [JsonProperty(PropertyName = "logAccessActionsToFiles")]
        public YesNoDefault? LogAccessActionsToFiles { get; set; }

        [JsonProperty(PropertyName = "shouldUpdatePersonal")]
        public bool? ShouldUpdatePersonal { get; set; } = false;

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "renameIfExists")]
        public bool? RenameIfExists { get; set; } = false;

        [JsonProperty(PropertyName = "isPersonal")]
        public bool? IsPersonal { get; set; } = false;
    }
}
