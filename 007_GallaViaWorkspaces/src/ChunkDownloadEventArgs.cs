/*
 * Carries one downloaded chunk's details to event handlers: its temporary file, document metadata,
 * overall progress, the chunk's offset and length, and an optional error that defaults to null.
 */
using System;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces
{
	public class ChunkDownloadEventArgs : EventArgs
	{
		public string TempFilePath { get; set; }
		public DocumentJson DocInfo { get; set; }
		public long Progress { get; set; }
		public long ChunkPosition { get; set; }
		public long ChunkSize { get; set; }
		public Exception Error { get; set; }

		public ChunkDownloadEventArgs(string i_TempFilePath, DocumentJson i_DocInfo, long i_Progress,
			long i_ChunkPosition, long i_ChunkSize, Exception i_Error = null)
		{
			TempFilePath = i_TempFilePath;
			DocInfo = i_DocInfo;
			Progress = i_Progress;
			ChunkPosition = i_ChunkPosition;
			ChunkSize = i_ChunkSize;
			Error = i_Error;
		}
	}
}
