/*
 * Reports a room's changes: updated documents, deleted and revoked GUIDs, and a Reset flag.
 */
using System.Collections.Generic;

namespace WELSAVO.Interfaces
{
    public interface IUpdateLists
    {
        List<IDocumentInfo> UpdatedDocuments { get; }
        List<string> DeletedDocumentGuids { get; }
        List<string> RevokedDocumentGuids { get; }
        bool Reset { get; set; }
        int RoomId { get; set; }
    }
}
