/*
 * Requests the first page of rooms, 50 rooms per page.
 */
namespace WELSAVO.HTTP.JSON
{
    public class ListRoomsRequest : BaseJsonMessage
    {
        public int items = 50;
        public int pageNumber = 1;
    }
}
