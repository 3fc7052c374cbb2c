/*
 * Builds a request that creates a whole folder tree from IExternalFolderTreeInfo. It holds the
 * room, the repository name and one FolderTreeRecords entry per folder, in input order. Each entry
 * links to its parent by external id.
 */
using System;
using System.Collections.Generic;

using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class FoldersTreeCreateRequest : BaseJsonMessage
	{
		public List<FolderTreeRecords> folderTreeRecords = new List<FolderTreeRecords>();

		public string externalRepository {
			get;
			set;
		}

		public int roomId {
			get;
			set;
		}

		/// <summary>
		/// Defaults to Unknown and is not set by the constructor, so deviceType reads "Unknown"
		/// unless assigned later.
		/// </summary>
		DeviceType m_DeviceType = WELSAVO.Interfaces.DeviceType.Unknown;

		public string deviceType {
			get {
				return m_DeviceType.ToString();
			}
			set {
				m_DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), value);
			}
		}

		public FoldersTreeCreateRequest(IExternalFolderTreeInfo info)
			: base()
		{
			roomId = info.Room;
			externalRepository = info.ExternalRepository.ToString ();

            foreach (var externalFolderInfo in info.FoldersData)
            {
                var newRecord = new FolderTreeRecords();
                newRecord.externalId = externalFolderInfo.ExternalId;
                newRecord.parentExternalId = externalFolderInfo.ParentExternalId;
                newRecord.name = externalFolderInfo.Name;
                // Folders without external data get a null list. Otherwise the data's pairs become
                // key/value items, and its id is dropped.
                newRecord.externalData = externalFolderInfo.ExternalData == null ? null :
                    new ExternalDataJson(externalFolderInfo.ExternalData).items;

                folderTreeRecords.Add(newRecord);
            }
        }
	}

    public class FolderTreeRecords : BaseJsonMessage
    {
        public string externalId { get; set; }
        public string parentExternalId { get; set; }
        public string name { get; set; }
        public List<KeyValueJson> externalData { get; set; }
    }
}
