/*
 * Request body listing the permitted entities to remove from a room.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class RemoveEntityFromRoomRequest : BaseJsonMessage
    {
        public List<PermittedEntityJson> entities;
    }
}
