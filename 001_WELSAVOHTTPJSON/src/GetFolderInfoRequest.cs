/*
 * Request for information about a folder, given by its room id and path.
 */
namespace WELSAVO.HTTP.JSON
{
	public class GetFolderInfoRequest : BaseJsonMessage
	{
		public int roomId { get; set; } 
		public string path { get; set; } 

		public GetFolderInfoRequest (int room, string folderPath)
		{
			this.roomId = room; 
			this.path = folderPath; 
		}
	}
}
