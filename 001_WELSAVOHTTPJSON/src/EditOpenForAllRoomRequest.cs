/*
 * Asks to set or clear open-for-all-room on one document; the guid list is created at declaration
 * and holds just the given id.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class EditOpenForAllRoomRequest : BaseJsonMessage
    {
        public List<string> documentGuids = new List<string>();
        public bool openForAllRoom;
        public EditOpenForAllRoomRequest(string docId, bool forAllRoom)
        {
            documentGuids.Add(docId);
            openForAllRoom = forAllRoom;
        }
    }
}
