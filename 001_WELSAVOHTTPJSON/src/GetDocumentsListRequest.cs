/*
 * Requests the first page of up to 200 documents in a room, owned by the user and ordered by
 * filename; asc holds the text "false".
 */
namespace WELSAVO.HTTP.JSON
{
    public class GetDocumentsListRequest : BaseJsonMessage
    {    
        public int room;
        public bool owner = true;
        public string orderBy = "filename";
        public string asc = "false";
        public int items = 200;
        public int pageNumber = 1;

        public GetDocumentsListRequest(int VDR)
        {
            room = VDR;
        }
    }
}
