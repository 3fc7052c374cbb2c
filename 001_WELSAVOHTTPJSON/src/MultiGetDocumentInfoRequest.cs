/*
 * Asks for info on several documents by guid within one room; only the constructor sets both
 * values.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class MultiGetDocumentInfoRequest : BaseJsonMessage
    {
        public int roomId { get; private set; }
        public List<string> guids { get; private set; }

        public MultiGetDocumentInfoRequest(int room, List<string> docIds)
        {
            roomId = room;
            guids = docIds;
        }
    }
}
