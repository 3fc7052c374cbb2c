using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using NTFS;
using GarriRex.Utils;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule
{
	/// <summary>
	/// Persisted as XML in the WDSTREAM alternate stream, so renaming public properties changes the
	/// stored format and older stamps may no longer read back fully.
	/// </summary>
	[Serializable]
	public class SyncId : ISyncId
	{
		public const String WD_STREAM = "WDSTREAM";

		//Members
		public int RoomId { get; set; }
		public String ServerHost { get; set; }
		public ulong FileSystemId { get; set; }
		public String ServerId { get; set; }
		public String VersionID { get; set; }
		public ItemType ItemType { get; set; }
		public String LocalPath { get; set; }
		
		public DownloadType DownloadType { get; set; }
		
		public ValidationResult LastValidationResult { get; set; }

		public bool IsSavePending { get; set; }
		public bool HasAnnotations { get; set; }
		public DateTime LastAnnotationsDate { get; set; }
		public bool Protected { get; set; }

		//ctors
		public SyncId(String serverId, String versionId, int roomId, String host, ulong fsId, ItemType type, String path,
					  DownloadType dt)
		{
			RoomId = roomId;
			ServerHost = host;
			FileSystemId = fsId;
			ServerId = serverId;
			VersionID = versionId;
			ItemType = type;
			LocalPath = path;
			DownloadType = dt;
		}


		/// <summary>
		/// <para>Compares the file's Id persisted on the NTFS AltStream to other's present identifiers, that is, 
		/// all OS level IDs (Room, Server, and FileSystem), and also the current file path</para>
		/// <para>Each change has it's own return code that should yield different actions for the resulting DB entry</para>
		/// </summary>
		/// <param name="roomId">Current room ID</param>
		/// <param name="fsid">Current FileSysPath ID (MFT index)</param>
		/// <param name="host">Current server host</param>
		/// <param name="path">Current file's path</param>
		/// <returns></returns>
		private ValidationResult ValidateInner(int roomId, ulong fsid, String host, String path, out string oldPath)
		{
			oldPath = LocalPath;
			// A host mismatch fails before any id is compared, since ids from another server may
			// collide by chance.
			if (String.Equals(ServerHost, host, StringComparison.InvariantCultureIgnoreCase) == false)
			{
				//server hosts are different, therefore ids should be considered random!
				return ValidationResult.Fail_Case0_Random;
			}

			//Server ID is valid, proceed...
			bool equals = String.Equals(path, LocalPath, StringComparison.InvariantCultureIgnoreCase);
			// Same path but a different file-system index: the stored index is updated in place
			// and the item passes, though Save must be called to persist it.
			if (equals)
			{
				//paths are same
				if (FileSystemId != fsid)
				{
					//path exists and is identical, but when moved to another room IDs are different
					FileSystemId = fsid;
					return ValidationResult.PassCase2_DiffFS;
				}
			}
			else
			{
				//Check FS ID for potential MOVE from an internal room to another (which is not detected by the FileWatcher)
				equals = FileSystemId == fsid && RoomId == roomId;
				if (equals)
				{
					//update search to the new source-path
					LocalPath = path;
					return ValidationResult.PassCase3_MovedOnDisk;
				}
			}

			// Reached with equals true only when path and index both matched; any other case
			// fails.
			return (equals)
					? ValidationResult.Pass_AllSame			// all identifiers are the same - preferred logic
					: ValidationResult.Fail_Case0_Random;	// abort syncing
		}

		public void WriteToStream(FileStream stream)
		{
			var serializer = new XmlSerializer(typeof(SyncId));
			serializer.Serialize(stream, this);
		}

		public void WriteToFile(String path)
		{
			FileSystemInfo info = null;
			if (ItemType == ItemType.File)
			{
				info = new FileInfo(path);
			}
			else
			{
				info = new DirectoryInfo(path);
			}

			// A missing target is silently skipped, and ItemType decides whether it is probed as a
			// file or a folder.
			if (info.Exists == false) { return; }
			long lastWrite = info.LastWriteTime.ToFileTime();

			bool roFlagOff = false;
			// The read-only flag is cleared while the stream is rewritten and restored afterwards;
			// if writing throws, the flag stays cleared.
			if ((info.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
			{
				roFlagOff = true;
				info.Attributes ^= FileAttributes.ReadOnly;
			}

			var nativeFile = new AlternateStreams(path);
			// The old stream is removed and recreated so no trailing bytes from a longer earlier
			// stamp remain.
			if (nativeFile.IndexOf(WD_STREAM) != -1)
			{
				nativeFile.Remove(WD_STREAM);
			}
			nativeFile.Add(WD_STREAM);
			using (FileStream fsid = nativeFile[WD_STREAM].Open(FileMode.OpenOrCreate, FileAccess.Write))
			{
				WriteToStream(fsid);
				// restore the directory last modified date
				// (off Windows the stream is an extended attribute, which leaves the write time as it was)
				if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				{
					FileSysUtils.SetFileWriteTime(fsid.SafeFileHandle, IntPtr.Zero, IntPtr.Zero, ref lastWrite);
				}
			}

			if (roFlagOff)
			{
				info.Attributes ^= FileAttributes.ReadOnly;
			}
		}

		public override string ToString()
		{
			return String.Format("{0}: ServerId={1}, FSID={2}, Room={3}, Server={4}, Version={5}, Path={6}, DownloadType={7}",
				ItemType,
				ServerId,
				FileSystemId,
				RoomId,
				ServerHost,
				VersionID,
				LocalPath,
				DownloadType);
		}

		/// <summary>
		/// Stores the result in LastValidationResult, which is also serialized with the stamp.
		/// </summary>
		public ValidationResult Validate(int roomId, ulong fsid, String host, String path, out String oldPath)
		{
			LastValidationResult = ValidateInner(roomId, fsid, host, path, out oldPath);
			return LastValidationResult;
		}

		public void Save()
		{
			WriteToFile(LocalPath);
		}

		public static SyncId CreateFromStream(FileStream stream)
		{
			var serializer = new XmlSerializer(typeof(SyncId));
			return serializer.Deserialize(stream) as SyncId;
		}

		/// <summary>
		/// Returns null when the item has no WDSTREAM stream; malformed XML throws from the
		/// serializer.
		/// </summary>
		public static SyncId CreateFromFile(String path)
		{
			SyncId syncId = null;

			var nativeFile = new AlternateStreams(path);
			if (nativeFile.IndexOf(WD_STREAM) != -1)
			{
				using (FileStream stream = nativeFile[WD_STREAM].Open(FileMode.Open, FileAccess.Read))
				{
					syncId = SyncId.CreateFromStream(stream);
				}
			}

			return syncId;
		}

		public static void RemoveFromFile(String filePath)
		{
			var nativeFile = new AlternateStreams(filePath);
			if (nativeFile.IndexOf(WD_STREAM) != -1)
			{
				nativeFile.Remove(WD_STREAM);
			}
		}


		/// <summary>
		/// <para>CTOR DO NOT DELETE!</para>
		/// </summary>
		public SyncId()
		{
		}
	}
}
