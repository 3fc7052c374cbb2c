/*
 * Holders keyed by room: FoldersInRoom pairs a string room with folder ids, and CanViewRoomWrapper
 * pairs an int Room with a map from folder id to path. Both constructors start their collection
 * empty rather than null.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public class FoldersInRoom
    {
        public string room { get; set; }
        public List<string> folderIds { get; set; }

        public FoldersInRoom()
        {
            // initialization for the Json deserialization
            folderIds = new List<string>();
        }
    }

    public class CanViewRoomWrapper
    {
        public int Room { get; set; }
        public Dictionary<string, string> FolderIdPath { get; set; }

        public CanViewRoomWrapper()
        {
            // initialization for the Json deserialization
            FolderIdPath = new Dictionary<string, string>();
        }
    }
}
