/*
 * Holds three links for a room as Uri values. Newtonsoft turns each JSON string into a Uri on read
 * and writes it back as a string.
 */
namespace GallaVia.Workspaces.Json
{
    using System;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomLinksJson : BaseJson
    {
        [JsonProperty(PropertyName = "directLink")]
    public Uri DirectLink
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "trackActivityLink")]
    public Uri TrackActivityLink
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "quickShareLink")]
    public Uri QuickShareLink
    {
        get;
        set;
    }
    }
}
