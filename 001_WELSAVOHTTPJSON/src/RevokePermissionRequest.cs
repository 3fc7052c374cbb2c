/*
 * Request body that revokes permissions on the listed documents, with a flag that asks for all
 * entities to be revoked.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
    public class RevokePermissionRequest : BaseJsonMessage
    {
        public bool revokeAllEntities;

        public List<string> documentGuids;

        public RevokePermissionRequest(bool revokeAll, List<string> docs)
        {
            revokeAllEntities = revokeAll;
            documentGuids = docs;
        }
    }
}
