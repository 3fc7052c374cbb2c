/*
 * Wraps the room ids to connect; it stores the caller's list by reference rather than copying it.
 */
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
  public class RoomConnectRequest : BaseJsonMessage
  {
    public List<int> roomIds;

    public RoomConnectRequest(List<int> roomIds)
    {
      this.roomIds = roomIds;
    }
  }
}
