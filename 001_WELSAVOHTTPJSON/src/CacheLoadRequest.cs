/*
 * Request body naming what to load into a cache by room and by folder or document identifiers. The
 * constructor sets only the room id and a single document GUID; the other lists stay null, so
 * ToString drops them.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class CacheLoadRequest : BaseJsonMessage
    {
        public string roomGuid { get; set; }
        public int roomId { get; set; }
        public List<string> folderPaths { get; set; }
        public List<int> folderIds { get; set; }
        public List<string> folderGuids { get; set; }
        public List<string> documentGuids { get; set; }

        public CacheLoadRequest(int room, string docId)
        {
            roomId = room;
            documentGuids = new List<string> { docId };
        }
    }
}
