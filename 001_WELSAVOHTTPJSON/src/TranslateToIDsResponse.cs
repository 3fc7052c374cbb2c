/*
 * Parses responses that pair IDs with external IDs for rooms, folders and documents. Each class
 * holds one list of IdsCouple under its own member name and deserializes with
 * JavaScriptSerializer, with the length limit raised to int.MaxValue.
 */
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class IdsCouple
    {
        public string id { get; set; }
        public string externalId { get; set; }
    }

    public class RoomExternalIdsResponse
    {
        /// <summary>
        /// The list starts empty, so it stays empty when the JSON has no matching key.
        /// </summary>
        public List<IdsCouple> roomIdsToExternalIds = new List<IdsCouple>();

        public static RoomExternalIdsResponse CreateFromJson(string json)
        {
            return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<RoomExternalIdsResponse>(json);
        }
    }

    public class FolderExternalIdsResponse
    {
        public List<IdsCouple> folderIdsToExternalIds = new List<IdsCouple>();

        public static FolderExternalIdsResponse CreateFromJson(string json)
        {
            return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<FolderExternalIdsResponse>(json);
        }
    }

    public class DocExternalIdsResponse
    {
        public List<IdsCouple> documentUuidsToExternalIds = new List<IdsCouple>();

        public static DocExternalIdsResponse CreateFromJson(string json)
        {
            return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<DocExternalIdsResponse>(json);
        }
    }
}
