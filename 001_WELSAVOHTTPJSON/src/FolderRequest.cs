/*
 * Folder requests addressed by path. RenameFolderRequest passes the relative path to the
 * FolderRequest base constructor and adds a new name. DeleteFolderRequest also passes the path to
 * that base and adds a room, a cutoff date and a device type. MoveFolderRequest stands alone and
 * carries the current and wanted paths.
 */
using System;

using WELSAVO.Interfaces;
namespace WELSAVO.HTTP.JSON
{
	public class RenameFolderRequest : FolderRequest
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

		public RenameFolderRequest(string relativePath, string newName)
			: base(relativePath)
		{
            m_NewFolderName = newName;
		}
	}

	public class DeleteFolderRequest : FolderRequest
	{
		int m_RoomId;
		DateTime m_ExcludeUpdatedAfter;
		DeviceType m_DeviceType;

		public int roomId { get { return m_RoomId; } set { m_RoomId = value; } }
		/// <summary>
		/// Holds the cutoff given to the constructor, with no time-zone conversion applied.
		/// </summary>
		public DateTime excludeUpdatedAfter { get { return m_ExcludeUpdatedAfter; } set { m_ExcludeUpdatedAfter = value; } }
		/// <summary>
		/// Same string form as the other device type properties: the enum name on read, Enum.Parse
		/// on write.
		/// </summary>
		public string deviceType { get { return m_DeviceType.ToString (); } set { m_DeviceType = (DeviceType)Enum.Parse(typeof(DeviceType), value); } }

		public DeleteFolderRequest(string relativePath, int room, DateTime excludeAfter, DeviceType dt)
			: base(relativePath)
		{
			m_RoomId = room;
			m_ExcludeUpdatedAfter = excludeAfter;
			m_DeviceType = dt;
		}
	}

	public class MoveFolderRequest : BaseJsonMessage
	{
		string m_CurrentPath;
		string m_NewPath;

		public string currentPath { get { return m_CurrentPath; } set { m_CurrentPath = value; } }
		public string newPath { get { return m_NewPath; } set { m_NewPath = value; } }

        public MoveFolderRequest(string currPath, string wantedPath)
			: base()
		{
            m_CurrentPath = currPath;
			m_NewPath = wantedPath;
		}
	}
}
