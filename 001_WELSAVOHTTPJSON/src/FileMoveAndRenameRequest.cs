/*
 * Request to move a document to another folder and rename it in one step, with the target folder
 * nested as a DocumentToMove object.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class FileMoveAndRenameRequest : BaseJsonMessage
	{
		public int roomId { get; set; }
		public string deviceType { get; set; }
		public string documentGuidToMove { get; set; }
		public DocumentToMove documentNewFolder { get; set; }
		public string documentNewName { get; set; }

		public FileMoveAndRenameRequest (int roomId, string documentGuidToMove, long? newFolderId, string documentNewName, DeviceType deviceType)
			: base ()
		{
			this.roomId = roomId;
			this.deviceType = deviceType.ToString ();
			this.documentGuidToMove = documentGuidToMove;
			this.documentNewFolder = new DocumentToMove ();
			// A folder id targets that folder and leaves path null; for example, 42 gives folderId
			// 42 and path null. With no id, folderId stays null and path is "/".
			if (newFolderId != null) {
				this.documentNewFolder.folderId = newFolderId;
			} else {
				this.documentNewFolder.path = "/";
			}
			this.documentNewName = documentNewName;

		}

		public class DocumentToMove : BaseJsonMessage
		{
			public long? folderId;
			public string path;
		}
	}

}
