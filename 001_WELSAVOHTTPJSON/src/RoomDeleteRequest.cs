/*
 * Names a room to delete; the deletion is permanent unless the caller passes false.
 */
namespace WELSAVO.HTTP.JSON
{
  public class RoomDeleteRequest : BaseJsonMessage
  {
    public bool isPermanent;
    public int roomId;

    public RoomDeleteRequest(int room, bool permanent=true)
    {
      isPermanent = permanent;
      roomId = room;
    }
  }
}
