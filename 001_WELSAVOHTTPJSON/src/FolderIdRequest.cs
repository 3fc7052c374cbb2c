/*
 * Folder requests addressed by numeric folder id. FolderIdRequest carries the id and the device
 * type, and RenameFolderByIdRequest adds a new name. MoveFolderByIdRequest is separate and carries
 * the room, the folder to move and its nullable target parent. Each type keeps the device type as
 * an enum internally and exposes it as a string.
 */
using System;

using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class FolderIdRequest : BaseJsonMessage
    {
        long m_FolderId;
        DeviceType m_DeviceType;

        public long folderId
        {
            get
            {
                return m_FolderId;
            }
            set
            {
                m_FolderId = value;
            }
        }

        /// <summary>
        /// Reads as the enum name. Writing parses with Enum.Parse, which is case-sensitive and
        /// throws for null or unrecognised names, so only valid DeviceType names round-trip.
        /// </summary>
        public string deviceType
        {
            get
            {
                return m_DeviceType.ToString ();
            }
            set
            {
                m_DeviceType = (DeviceType)Enum.Parse (typeof(DeviceType), value);
            }
        }

        public FolderIdRequest(long fid, DeviceType dt)
        {
            this.m_FolderId = fid;
            this.m_DeviceType = dt;
        }
    }

    public class RenameFolderByIdRequest : FolderIdRequest
	{
		string m_NewFolderName;

		public string newFolderName
		{
			get
			{
				return m_NewFolderName;
			}
			set
			{
				m_NewFolderName = value;
			}
		}

		/// <summary>
		/// The folder id and device type go to the base constructor; only the new name is stored
		/// here.
		/// </summary>
		public RenameFolderByIdRequest(long folderId, DeviceType dt, string newName)
			: base(folderId, dt)
		{
			m_NewFolderName = newName;
		}
	}

	public class MoveFolderByIdRequest : BaseJsonMessage
	{
		long m_FolderId;
        long? m_ParentId;
		int m_RoomId;
		DeviceType m_DeviceType;

		public int roomId { get { return m_RoomId; } set { m_RoomId = value; } }
		public long? parentId { get { return m_ParentId; } set { m_ParentId = value; } }
		public long folderId { get { return m_FolderId; } set { m_FolderId = value; } }
		public string deviceType { get { return m_DeviceType.ToString (); } set { m_DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), value); } }

		public MoveFolderByIdRequest(int room, long folder, long? targetFolder, DeviceType dt)
		{
			this.m_RoomId = room;
			this.m_ParentId = targetFolder;
			this.m_FolderId = folder;
			this.m_DeviceType = dt;
		}
	}
}
