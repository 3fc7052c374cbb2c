/*
 * Identifies a local file for the sync stages by its path and last update time, plus server id,
 * permissions, download type and sync state when known. The MD5 hash and file-system index are
 * read from disk only on first request and then cached.
 */
using System;
using System.IO;
using GarriRex.Utils;
using DalmeDex.Engine.ManagedInterfaces;


namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// <para>Engine's file object identifier to be used in both sync waves stages and further operations.</para>
    /// </summary>
	public class FileKey
	{
        private String m_MD5Hash = null;
		private String m_FullPath = null;
		private UInt64 m_FileIndex = 0;
        
        private string m_ServerId = null;
        private long? m_Permissions = null;
    	private DownloadType m_DownloadType;
        private SyncState m_SyncState;

        public SyncState SyncState
        {
            get { return m_SyncState; }
        }
        public DateTime LastUpdateTime { get; private set; }
        public string ServerId { get { return m_ServerId; } }
        public long? Permissions { get { return m_Permissions; } }
        public DownloadType DownloadType { get { return m_DownloadType; } }
		/// <summary>
		/// A null hash is computed from the file at m_FullPath on first read and cached; the full
		/// constructor stores empty instead of null, so this getter then never touches the disk.
		/// </summary>
		public string MD5Hash  { get { if (m_MD5Hash == null)  { m_MD5Hash = FileSysUtils.CalculateHashStr(m_FullPath); } return m_MD5Hash; } }

        public UInt64 FileIndex
        {
            get
            {
                // Zero means not yet read, so if the file system reports 0 the lookup is repeated
                // on every access.
                if (m_FileIndex == 0)
                {
                    m_FileIndex = FileSysUtils.GetFileSystemID(new FileInfo(m_FullPath));
                }
                return m_FileIndex;
            }
        }


        /// <summary>
        /// Only path and time are set; the hash stays null so MD5Hash will hash the file, and the
        /// other fields keep their defaults.
        /// </summary>
        public FileKey(DateTime updateTime, String path)
        {
            this.LastUpdateTime = updateTime;
            this.m_FullPath = path;
        }

        public FileKey(DateTime updateTime, String path, String hash, String serverId, long? permissions, DownloadType dt, SyncState syncState)
        {
            this.LastUpdateTime = updateTime;
            this.m_FullPath = path;
            this.m_MD5Hash = string.IsNullOrEmpty(hash) ? string.Empty : hash;
            this.m_ServerId = serverId;
            this.m_Permissions = permissions;
            this.m_DownloadType = dt;
            this.m_SyncState = syncState;
        }
    }
}
