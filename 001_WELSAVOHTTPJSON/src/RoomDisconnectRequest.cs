/*
 * Wraps the room ids to disconnect, keeping the caller's list itself rather than a copy.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
  public class RoomDisconnectRequest : BaseJsonMessage
  {
    public List<int> roomIds;

    public RoomDisconnectRequest(List<int> roomIds)
    {
      this.roomIds = roomIds;
    }
  }
}
