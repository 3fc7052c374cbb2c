/*
 * Payload for a tag update, holding the target document GUIDs and the tag values to assign to
 * them.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class UpdateDocumentTagsInfo : BaseJsonMessage
    {
        public List<string> documentGuids = new List<string>();
        public ITags tagValueList = new Tags(); //tags for assigning new values.
    }
}
