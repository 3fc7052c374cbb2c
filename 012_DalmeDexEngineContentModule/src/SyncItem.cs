/*
 * Describes one path under the sync root: its room name, whether it is a file, room or folder, and
 * an offline link from UploadManager.
 */
using System;
using WELSAVO.Interfaces;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule
{
	class SyncItem : ISyncItemDetails
	{
		public ItemType DetailsType { get; set; }
		public String WSName { get; set; }
		public String FileName { get; set; }
		public DateTime LastModified { get; set; }
		public String Link { get; set; }

		public SyncItem(String fullPath)
		{
			WSName =
				GarriRex.Utils.FileSysUtils.ExtractRoomName(fullPath + System.IO.Path.DirectorySeparatorChar,
																	 WCFServer.Instance.SyncRootPath);
			if (System.IO.File.Exists(fullPath))
			{
				DetailsType = ItemType.File;
				FileName = System.IO.Path.GetFileName(fullPath);
				LastModified = System.IO.File.GetLastWriteTime(fullPath);
				Link = UploadManager.Instance.GetFileLinkOffline(fullPath);
			}
			else if(WSName == System.IO.Path.GetFileName(fullPath))
			{
				DetailsType = ItemType.Room;
				Link = UploadManager.Instance.GetRoomLinkOffline(fullPath);
			}
			else
			{
				DetailsType = ItemType.Folder;
				Link = UploadManager.Instance.GetFolderLinkOffline(fullPath);
			}
		}
	}
}
