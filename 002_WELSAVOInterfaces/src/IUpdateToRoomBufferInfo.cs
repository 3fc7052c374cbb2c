/*
 * Describes a room update sent from a byte buffer to a target folder.
 */
using System;

namespace WELSAVO.Interfaces
{
	public interface IUpdateToRoomBufferInfo :IUploadInfo, ISubmitConflictedInfo, ISubmitVersionInfo, ISubmitToRoomInfo
	{
		byte[] Buffer { get; set; }
		string Folder { get; set; }
	}
}
