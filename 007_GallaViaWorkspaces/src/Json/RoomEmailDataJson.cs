/*
 * Email data for one room, pairing documents with their recipients. RoomId is numeric here, unlike
 * the string room id in RoomDocumentsListJson.
 */
namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomEmailDataJson : BaseJson
    {
        [JsonProperty(PropertyName = "documentsToUsers")]
    public HashSet<DocumentAndRecipientsJson> DocumentsToUsers
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "roomId")]
    public int? RoomId
    {
        get;
        set;
    }
    }
}
