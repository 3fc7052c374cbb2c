/*
 * Wraps a single room admin note string, which stays null until set or sent.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class EditRoomAdminNoteJson : BaseJson
    {
		/// <summary>
		/// adminNote
		/// </summary>
		[JsonProperty(PropertyName = "adminNote")]
        public string AdminNote { get; set; }

        public EditRoomAdminNoteJson() { }

    }
}
