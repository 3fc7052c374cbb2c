/*
 * Holds the documents of one room together with that room's id as a string. Documents starts as an
 * empty list, so it can be appended to without a null check.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomDocumentsListJson : BaseJson
    {
        [JsonProperty(PropertyName = "documents")]
    public List<DocumentJson> Documents { get; set; } = new List<DocumentJson>();

    [JsonProperty(PropertyName = "roomId")]
    public string RoomId
    {
        get;
        set;
    }
    }
}
