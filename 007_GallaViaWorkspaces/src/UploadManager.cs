/*
 * Uploads local files or in-memory buffers to a document service through the session's resource
 * objects, polls document info until server-side conversion ends, and then submits the uploaded
 * content as a new document or a new version. Most public entry points follow the same path: get
 * or reuse a content GUID, post the bytes whole or in resumable chunks, wait while the status is
 * Converting, submit, resolve name conflicts by renaming and resubmitting, then raise at most one
 * completion, cancel or failure event. A single UploadResult is passed through the private
 * helpers, and its Status decides each next step. The Kill flag is read by the polling loops, the
 * chunk loop and the event dispatch to end an upload as Canceled. The TotalSent and RemainingBytes
 * counters are shared between the chunk uploader and the progress callback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Logger;
using GallaVia.Workspaces.Resource;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.Runtime.InteropServices;

namespace GallaVia.Workspaces
{
	/// <summary>
	/// Implements IProgressChanged so that resource upload calls, which receive this instance, can
	/// report byte counts back through OnProgressChanged. The progress counters belong to the
	/// instance and each upload resets m_TotalSent, so overlapping uploads on one instance would
	/// mix their counts.
	/// </summary>
	public class UploadManager : IProgressChanged, IDisposable
	{
		/// <summary>
		/// Sentinel value: a free-text tag value or a group entry equal to this string is not sent
		/// as data. It tells UpdateDocumentTags to remove every value of that tag, or
		/// UpdateDocumentGroups to revoke all permissions first.
		/// </summary>
		public const string REMOVE_ALL = "_REMOVE_ALL_";
		/// <summary>
		/// Compared with the HRESULT that Marshal.GetHRForException derives from a failure; a match
		/// maps the upload to FileLocked. The unchecked cast is needed because the hex literal is
		/// larger than int.MaxValue and must wrap to a negative int.
		/// </summary>
		private const int ERROR_SHARING_VIOLATION = unchecked((int)0x80070020);
		/// <summary>
		/// Name prefix of the lock files that GetOpenOfficeFilesInDir scans for; a file matched
		/// through such a lock file is not renamed during sync conflict handling.
		/// </summary>
		private const string OFFICE_LOCK_FILE_PREFIX = "~$";
		public event DalmeDexUploadCompletedEventHandler OnUploadCompleted;

		public event DalmeDexUploadFailedEventHandler OnUploadFailed;

		public event DalmeDexUploadFailedEventHandler OnUploadCanceled;

		public event DalmeDexUploadFailedEventHandlerEx OnConflictedUploadFailed;

		public event DalmeDexUploadProgressChangedEventHandler OnUploadProgressChanged;

		/// <summary>
		/// When subscribed, this handler replaces the built-in rename in
		/// UploadToRoomWithConflictHandling: its return value decides whether the conflict loop
		/// keeps resubmitting.
		/// </summary>
		public event UploadManager.ConflictOccuredHandler OnConflictOccured;

		/// <summary>
		/// Only notified, and its return value is ignored; the built-in SyncConflictOccured rename
		/// still runs after it whenever OnConflictOccured has no subscriber.
		/// </summary>
		public event UploadManager.ConflictOccuredHandler OnSyncConflictOccured;

		public void Dispose()
		{
			OnUploadCompleted = null;
			OnUploadFailed = null;
			OnUploadProgressChanged = null;
		}

		private ApiSession m_Session;
		/// <summary>
		/// Cancel flag behind Kill. It is checked between polling rounds, between chunk posts and
		/// before the room submit, so a cancel takes effect at the next check and not in the middle
		/// of a post.
		/// </summary>
		private bool m_KillUpload = false;
		/// <summary>
		/// Read once per instance from the portable settings. Without a setting it is 5 * 1024 *
		/// 1024 = 5,242,880 bytes, which is both the read buffer size and the largest single post
		/// in UploadDocumentInChunks.
		/// </summary>
		private int CHUNK_SIZE = Settings.Portable.GetIntSafe("UploadChunkSize", 5 * 1024 * 1024);//5MB
		private bool m_ReportProgress = true;
		internal UploadManager(ApiSession session)
		{
			m_Session = session;
		}
		#region progress status
		/// <summary>
		/// Running count of bytes sent in the current upload. Only RemainingBytes is guarded by
		/// m_RemainingLock; this field and m_TotalSize are read and written without it.
		/// </summary>
		private long m_TotalSent = 0;
		private long m_TotalRemaining;
		private readonly object m_RemainingLock = new object();
		public long RemainingBytes
		{
			get { lock (m_RemainingLock) { return m_TotalRemaining; } }
			set { lock (m_RemainingLock) { m_TotalRemaining = value; } }
		}

		private long m_TotalSize;
		/// <summary>
		/// Write-only. Setting the size also resets RemainingBytes to the full size, so it must be
		/// set before TotalSent is added to, or the remaining count starts from a stale total.
		/// </summary>
		public long TotalSize
		{
			set
			{
				m_TotalSize = value;
				RemainingBytes = value;
			}
		}

		public long TotalSent
		{
			get { return m_TotalSent; }
			// Remaining bytes are derived on every write. For example, with TotalSize set to
			// 10,000,000 and TotalSent set to 4,000,000, RemainingBytes becomes 6,000,000.
			set
			{
				m_TotalSent = value;
				RemainingBytes = m_TotalSize - value;
			}
		}
		//Kill flag 
		/// <summary>
		/// when true , uploader will not un party about upload completion / progress /failure
		/// and return UploadStatus.Cenceled from upload call
		/// </summary>
		public bool Kill
		{
			get { return m_KillUpload; }
			set
			{
				m_KillUpload = value;
			}
		}
		public String Hash { set; get; }


		#endregion
		#region Private

		/// <summary>
		/// Polls the files resource for the document info of uploadResult.GUID until the status
		/// leaves Converting, Kill is set, or the timeout passes. ParseDocStatusResponse turns each
		/// response into a status. It is used by the buffer uploads after their single post;
		/// UploadAndProcessDocument has its own copy of this loop.
		/// </summary>
		private void WaitForConversion(string docGuid, string contentGuid, DeviceType dt, string  docName, UploadResult uploadResult)
		{
			DateTime codeStartTime = DateTime.Now;
			DocumentJson response = null;
			bool firstIteration = true;
			while ((uploadResult.Status == UploadStatus.Converting) && !Kill)
			{
				if (!firstIteration)
				{
					// The first poll runs at once and each later poll waits 2 seconds first, so a
					// document that is already converted costs no delay.
					Thread.Sleep(2000);
				}
				if ((uploadResult.Status != UploadStatus.NetworkError) && (uploadResult.Status != UploadStatus.ConversionFailed))
				{
					response = m_Session.GetFilesResource().GetInfoV30(uploadResult.GUID);
					ParseDocStatusResponse(response, ref uploadResult);
				}
				// The limit is read as seconds. Without a setting it is 6000 seconds, so a
				// document still converting after 100 minutes is marked ConversionFailed and the
				// loop ends.
				if ((DateTime.Now - codeStartTime).TotalSeconds > Settings.Portable.GetIntSafe("MaximumTimeoutForUpload", 6000))
				{
					uploadResult.Status = UploadStatus.ConversionFailed;
					WorkspacesLogger.Log.Info("Conversion failed because of a timeout for document {0}", docGuid);
				}
				firstIteration = false;
			}
			// Kill takes precedence over any status reached during polling. Only an upload that
			// was neither canceled nor failed gets the AfterConversionBeforeSubmit progress
			// report.
			if (Kill)
			{
				uploadResult.Status = UploadStatus.Canceled;
			}
			else if (uploadResult.Status != UploadStatus.ConversionFailed)
			{
				ReportStatus(new FileRequestData(contentGuid, docName, dt), 0, UploadStatus.AfterConversionBeforeSubmit);
			}
			// Holds the last polled response, or null when the loop never ran because the status
			// on entry was not Converting.
			uploadResult.FullDocInfo = response;
		}

		/// <summary>
		/// Turns any upload exception into an UploadResult status and an error message.
		/// errorMessage is assigned on every branch because it is an out parameter. Server errors
		/// are mapped first by HTTP status and then, for JSON bodies, by server code; other
		/// exceptions are mapped by type after unwrapping BaseException.
		/// </summary>
		private void HandleUploadException(Exception e, UploadResult uploadResult, out string errorMessage, string fileName)
		{
			if (e is ServerException)
			{
				ServerException serverException = e as ServerException;
				WorkspacesLogger.Log.Error(serverException.InternalException, "ServerException while uploading document {0}.", fileName);
				errorMessage = serverException.InternalException.Message;
				// Base mapping from the HTTP status: 401, 500, 400 and 403 count as
				// ConversionFailed, and every other status counts as NetworkError, which the
				// upload loops treat as a stop condition.
				if (serverException.WebExInfo.StatusCode == HttpStatusCode.Unauthorized || serverException.WebExInfo.StatusCode == HttpStatusCode.InternalServerError || serverException.WebExInfo.StatusCode == HttpStatusCode.BadRequest || serverException.WebExInfo.StatusCode == HttpStatusCode.Forbidden)
				{
					uploadResult.Status = UploadStatus.ConversionFailed;
				}
				else
				{
					uploadResult.Status = UploadStatus.NetworkError;
				}
				uploadResult.ErrorMessage = serverException.InternalException.ToString();

				// Only a JSON body carries a server code. When present, the server message
				// replaces the exception text, and a known code replaces the HTTP-based status set
				// above.
				if (serverException.WebExInfo.ContentType == "application/json")
				{
					errorMessage = serverException.ServerMessage;
					switch (serverException.ServerCode)
					{
						case ServerCodes.NO_PERMISSIONS: // "user has no permissions to edit this document"
							uploadResult.Status = UploadStatus.NoPermissions;
							break;
						case ServerCodes.DOCUMENT_NAME_ALREADY_EXISTS: // AlreadyExists
							uploadResult.Status = UploadStatus.AlreadyExists;
							break;
						case ServerCodes.DOCUMENT_NOT_IN_A_CORRECT_ROOM: // document is not in the correct room
							uploadResult.Status = UploadStatus.DocumentNotInCorrectRoom;
							break;
						case ServerCodes.DOCUMENT_ALREADY_SEALED: // Document is already sealed.
							uploadResult.Status = UploadStatus.DocumentAlreadySealed;
							break;
						case ServerCodes.CANT_UPDATE_DOCUMENT_WITH_OTHER_SEALED: //Can't update sealed file with another sealed file
							uploadResult.Status = UploadStatus.CantUpdateWithOtherSealed;
							break;
						case ServerCodes.SEALED_DOCUMENT_NOT_EXIST: // Sealed document does not exist
							uploadResult.Status = UploadStatus.SealedDocumentDoesntExist;
							break;
						case ServerCodes.SEALED_WITH_NOT_EXISTING_KEY: // Sealed with wrong key, or no key
							uploadResult.Status = UploadStatus.SealedWithWrongKey;
							break;
						case ServerCodes.CONTENT_IS_EMPTY: // no content 
							uploadResult.Status = UploadStatus.ContentEmpty;
							break;
						case ServerCodes.NO_SECURE_TRANSFER_ALLOWED: //It is not allowed to use Secure transfer in this Room.
							uploadResult.Status = UploadStatus.NoSecureTransfer;
							break;
						case ServerCodes.ALREADY_EXISTS_UNSEALED: //document name already exist but not sealed
							uploadResult.Status = UploadStatus.AlreadyExistsUnsealed;
							break;
						case ServerCodes.ROOM_DOESNT_EXIST:
							uploadResult.Status = UploadStatus.WSDoesntExist;
							break;
						case ServerCodes.FOLDER_NOT_FOUND:
							uploadResult.Status = UploadStatus.FolderDoesntExist;
							break;
						case ServerCodes.REJECTED_BY_DLP:
							uploadResult.Status = UploadStatus.RejectedByDLP;
							break;
						// These three codes break out with no change, so the HTTP-based status
						// stays in force; a code not listed in this switch also keeps it.
						case 318:
						case ServerCodes.DOCUMENT_HAS_BEEN_PERMANENTLY_DELETED:
						case ServerCodes.DOC_ALREADY_DELETED:
							break;
						case ServerCodes.SHAREPOINT_UNEXPECTED_ERROR:
						case ServerCodes.SHAREPOINT_CREADETIALS_NOT_LOADED:
						case ServerCodes.SHAREPOINT_USER_NOT_FOUND:
						case ServerCodes.SHAREPOINT_USER_DONT_HAVE_PERMISSIONS:
						case ServerCodes.SHAREPOINT_FILE_IS_CHECKED_OUT:
						case ServerCodes.SHAREPOINT_NO_MAJOR_FILE_VERSION:
						case ServerCodes.CIFS_UNEXPECTED_ERROR:
						case ServerCodes.CIFS_USER_NOT_FOUND:
						case ServerCodes.CIFS_USER_DONT_HAVE_PERMISSIONS:
						case ServerCodes.NO_CLOUD_UPLOAD_PERMISSIONS:
							uploadResult.Status = UploadStatus.ExternalRepositoryError;
							break;
						case ServerCodes.CIFS_INVALID_PATH:
							uploadResult.Status = UploadStatus.TransientPathDoesntExist;
							break;
					}
				}
			}
			else
			{
				// A missing local file is mapped to ConversionFailed with a message naming the
				// file, so the failure event reports which path could not be read.
				if (e is CannotFindFileException)
				{
					var cannotFindFileException = e as CannotFindFileException;
					errorMessage = "Uploader can't upload the file because it can't be found: " + fileName;
					WorkspacesLogger.Log.Error(cannotFindFileException, errorMessage);
					uploadResult.Status = UploadStatus.ConversionFailed;
				}
				else
				{
					// The wrapped exception of a BaseException is what gets classified and logged,
					// so the HRESULT and type tests below look at the underlying failure.
					var internalEx = e;
					if (e is BaseException)
					{
						internalEx = (e as BaseException).InternalException;
					}
					errorMessage = internalEx.Message;
					WorkspacesLogger.Log.Error(internalEx, "Exception while uploading document {0}", fileName);
					// Checked in this order: the sharing HRESULT gives FileLocked, a thread abort
					// gives Canceled, a socket error directly or inside an IOException gives
					// NetworkError, and anything else falls through to ConversionFailed.
					if (Marshal.GetHRForException(internalEx) == ERROR_SHARING_VIOLATION)
					{
						uploadResult.Status = UploadStatus.FileLocked;
					}
					else if (internalEx is ThreadAbortException)
					{
						uploadResult.Status = UploadStatus.Canceled;
					}
					else if (internalEx is SocketException)
					{
						uploadResult.Status = UploadStatus.NetworkError;
					}
					else if (internalEx is IOException && internalEx.InnerException != null && internalEx.InnerException is SocketException)
					{
						uploadResult.Status = UploadStatus.NetworkError;
					}
					else
					{
						uploadResult.Status = UploadStatus.ConversionFailed;
					}
				}
			}
		}

		/// <summary>
		/// Maps the server document state to an UploadStatus: READY to Ready, COMPLETED to
		/// Completed, ERROR to ConversionFailed, IN_PROGRESS to Converting, and any other state to
		/// Unknown. It then copies the GUID, URLs and flags from the response into the result,
		/// which lets the polling loops and the submit helpers share one way of reading a document.
		/// </summary>
		private void ParseDocStatusResponse(DocumentJson json, ref UploadResult result)
		{
			if (json.Status.DocumentState == DocumentStatusForApi.READY)
			{
				result.Status = UploadStatus.Ready;
			}
			else if (json.Status.DocumentState == DocumentStatusForApi.COMPLETED)
			{
				result.Status = UploadStatus.Completed;
			}
			else if (json.Status.DocumentState == DocumentStatusForApi.ERROR)
			{
				result.Status = UploadStatus.ConversionFailed;
			}
			else if (json.Status.DocumentState == DocumentStatusForApi.IN_PROGRESS)
			{
				result.Status = UploadStatus.Converting;
			}
			else
			{
				result.Status = UploadStatus.Unknown;
			}
			result.StatusCode = json.Status.StatusCode;
			result.GUID = json.Guid;
			result.Uri = json.Url;
			result.ViewerUri = json.ViewerUrl;
			result.OpenToAnyone = json.OpenToAnyone;
			result.SupportedFileType = json.SupportedFileType;
			result.FullDocInfo = json;
		}

		/// <summary>
		/// Uploads a local file and then polls until conversion ends. The upload phase is skipped
		/// when the result already holds NetworkError or ConversionFailed, or Kill is set, so a
		/// caller can pass in a failed result and still get a consistent Canceled or failed
		/// outcome. After a successful upload the status is Converting, which starts the polling
		/// loop.
		/// </summary>
		private void UploadAndProcessDocument(string fileName, string uploadFileName, string destinationName, int? roomId, UploadResult uploadResult, DeviceType deviceType, bool tryUpdate = false, string targetPath = "", bool calcHash = false)
		{
			DocumentJson response = null;
			if (!(uploadResult.Status == UploadStatus.NetworkError
				|| uploadResult.Status == UploadStatus.ConversionFailed
				|| Kill))
			{
				// Writing the field directly resets the sent count without touching
				// RemainingBytes, so a chunked resume counts only what the server already holds
				// plus what this run sends.
				m_TotalSent = 0;
				WorkspacesLogger.Log.Trace("Post: Starting to upload document {0}", fileName);
				uploadResult.Status = UploadStatus.Uploading;

				ReportStatus(new FileRequestData(fileName, destinationName, deviceType), 0, uploadResult.Status);

				// A non-empty uploadFileName selects the chunked path. The bytes are read from
				// uploadFileName, while fileName is still used in progress reports and as the
				// original name sent to the server.
				bool chunked = !string.IsNullOrEmpty(uploadFileName);
				FileInfo fileInfo = new FileInfo(fileName);
				if (chunked)
				{
					UploadDocumentInChunks(fileName, uploadFileName, destinationName, CHUNK_SIZE, roomId, uploadResult, deviceType);
				}
				else
				{
					// A roomId of -1 selects the files resource instead of a workspace room; this
					// is how UploadDocument sends room-less uploads.
					if (roomId != -1)
					{
						if (tryUpdate)
						{
							// In update mode the blob endpoint returns its own GUID, which
							// replaces the content GUID passed in, so later submits refer to the
							// uploaded blob.
							GuidJson result = m_Session.GetWorkspacesResource().UploadBlobV30(roomId.ToString(), fileInfo, deviceType, destinationName, fileName, this);
							uploadResult.GUID = result.Guid;
						}
						else
						{
							// The upload is marked complete only when the post returns the string
							// "success"; any other reply leaves it unfinished and the status still
							// moves on to Converting.
							if (m_Session.GetWorkspacesResource().UploadDocumentByPostV30(uploadResult.GUID, roomId.ToString(), fileInfo, deviceType, destinationName, fileName, 0, this) == "success")
							{
								m_Session.GetWorkspacesResource().DocumentUploadCompleteV30(uploadResult.GUID, roomId.ToString());
							}
						}

					}
					else
					{
						if (m_Session.GetFilesResource().UploadDocumentByPostV30(uploadResult.GUID, fileInfo, deviceType, destinationName, fileName, 0, this) == "success")
						{
							m_Session.GetFilesResource().DocumentUploadCompleteV30(uploadResult.GUID);
						}
					}
				}
				WorkspacesLogger.Log.Trace("Post: Upload completed, Waiting while server converting document {0}", fileName);
				uploadResult.Status = UploadStatus.Converting;
			}

			// Same polling as WaitForConversion, except that the 2-second sleep comes after each
			// poll, so even a document that is ready at once costs one 2-second wait. The same
			// timeout setting applies.
			DateTime codeStartTime = DateTime.Now;
			while ((uploadResult.Status == UploadStatus.Converting) && !Kill)
			{
				if ((uploadResult.Status != UploadStatus.NetworkError) && (uploadResult.Status != UploadStatus.ConversionFailed))
				{
					response = m_Session.GetFilesResource().GetInfoV30(uploadResult.GUID);
					ParseDocStatusResponse(response, ref uploadResult);
				}
				Thread.Sleep(2000);
				if ((DateTime.Now - codeStartTime).TotalSeconds > Settings.Portable.GetIntSafe("MaximumTimeoutForUpload", 6000))
				{
					uploadResult.Status = UploadStatus.ConversionFailed;
					WorkspacesLogger.Log.Info("Conversion failed because of a timeout for document {0}", fileName);
				}
			}
			WorkspacesLogger.Log.Trace("Document status after conversion is: {0}, Full message: {1}", uploadResult.Status.ToString(), response);
			// Kill outranks the polled status here too, and the AfterConversionBeforeSubmit report
			// is raised only for uploads that neither failed nor were canceled.
			if (Kill)
			{
				uploadResult.Status = UploadStatus.Canceled;
			}
			else if (uploadResult.Status != UploadStatus.ConversionFailed)
			{
				ReportStatus(new FileRequestData(fileName, destinationName, deviceType), 0, UploadStatus.AfterConversionBeforeSubmit);
			}
			uploadResult.FullDocInfo = response;
		}

		private List<DocumentChunkJson> GetUploadedChunks(string contentGuid)
		{
			var chunksStatus = m_Session.GetFilesResource().GetDocumentChunksStatusV30(contentGuid);
			return chunksStatus.Chunks;
		}

		/// <summary>
		/// Works out which byte ranges the server still lacks from the ranges it reports as stored.
		/// Example for a 100-byte file with stored ranges {Start 40, Size 20} and {Start 0, Size
		/// 10}: after sorting there is no head gap, the gap between 10 and 40 gives {Start 10, Size
		/// 30}, and the tail after 60 gives {Start 60, Size 40}.
		/// </summary>
		private List<DocumentChunkJson> FindRemainingChunks(List<DocumentChunkJson> uploadedChunks, long fileSize)
		{
			List<DocumentChunkJson> remainingChunks = new List<DocumentChunkJson>();
			// With nothing stored, the whole file is one range starting at 0, so a first upload
			// and a resumed upload share the chunk loop below.
			if (uploadedChunks == null || uploadedChunks.Count == 0)
			{
				DocumentChunkJson chunk = new DocumentChunkJson();
				chunk.Size = fileSize;
				chunk.Start = 0;
				remainingChunks.Add(chunk);
				return remainingChunks;
			}
			// Bytes already on the server count as sent, so progress resumes from the stored
			// total; in the example above TotalSent grows by 30.
			TotalSent += uploadedChunks.Sum(x => x.Size ?? 0);
			// Sorting by start makes the gap search below a single pass over neighbouring ranges;
			// a missing start or size is read as 0.
			List<DocumentChunkJson> chunks = uploadedChunks.OrderBy(x => x.Start ?? 0).ToList();
			if (chunks[0].Start != 0)
			{
				DocumentChunkJson chunk = new DocumentChunkJson();
				chunk.Size = chunks[0].Start;
				chunk.Start = 0;
				remainingChunks.Add(chunk);
			}
			if (chunks.Count > 1)
			{
				for (int i = 1; i < chunks.Count; i++)
				{
					DocumentChunkJson prevChunk = chunks[i - 1];
					DocumentChunkJson curChunk = chunks[i];

					// The gap is the distance from the end of the previous range to the start of
					// the current one. Only a positive gap is added, so ranges that touch or
					// overlap add nothing.
					long prevEnd = (prevChunk.Start ?? 0) + (prevChunk.Size ?? 0);
					long start = (curChunk.Start ?? 0) - prevEnd;

					if (start > 0)
					{
						DocumentChunkJson chunk = new DocumentChunkJson();
						chunk.Size = start;
						chunk.Start = prevEnd;
						remainingChunks.Add(chunk);
					}
				}
			}
			// Any bytes after the end of the last stored range form the final range; when the last
			// range ends exactly at fileSize nothing is added.
			long lastEnd = (chunks.Last().Start ?? 0) + (chunks.Last().Size ?? 0);
			if (lastEnd != fileSize)
			{
				DocumentChunkJson chunk = new DocumentChunkJson();
				chunk.Size = fileSize - lastEnd;
				chunk.Start = lastEnd;
				remainingChunks.Add(chunk);
			}

			return remainingChunks;
		}

		/// <summary>
		/// Uploads the file at uploadFileName in pieces of at most chunkSize bytes, under the
		/// content GUID already in uploadResult. It first asks the server which ranges it holds and
		/// sends only the missing ones, each with its file offset, so an interrupted upload can be
		/// resumed. After all ranges are sent it marks the upload complete.
		/// </summary>
		private void UploadDocumentInChunks(string originalFileName, string uploadFileName, string destinationName, int chunkSize, int? roomId, UploadResult uploadResult, DeviceType deviceType)
		{
			string contentGuid = uploadResult.GUID;

			uploadResult.Status = UploadStatus.Uploading;
			ReportStatus(new FileRequestData(originalFileName, destinationName, deviceType), 0, uploadResult.Status);
			byte[] chunkBuffer = new byte[chunkSize];
			FileInfo fileInfo = new FileInfo(uploadFileName);
			// The file length is read from the file being uploaded, not from originalFileName, so
			// the range math matches the bytes actually read.
			var uploadedChunks = GetUploadedChunks(contentGuid);
			var remainingChunks = FindRemainingChunks(uploadedChunks, fileInfo.Length);

			FileRequestData fileRequestData = new FileRequestData(originalFileName, destinationName, deviceType);
			using (FileStream fileToUploadStream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				foreach (var chunk in remainingChunks)
				{
					long uploadStartPosition = chunk.Start ?? 0;
					long chunkSizeRemaining = chunk.Size ?? 0;

					fileToUploadStream.Position = uploadStartPosition;
					// A range larger than the buffer is split. Example with the default
					// 5,242,880-byte buffer: a 12,000,000-byte range is sent as posts of
					// 5,242,880, 5,242,880 and 1,514,240 bytes at offsets start, start+5,242,880
					// and start+10,485,760.
					int amountToUploadInThisRun = (int)Math.Min(chunkSizeRemaining, chunkBuffer.Length);
					int amountRead = fileToUploadStream.Read(chunkBuffer, 0, amountToUploadInThisRun);
					// The loop ends when the range is used up, because a read of count 0 returns
					// 0, or when the file ends early, or when Kill is set between posts.
					while (amountRead != 0 && !Kill)
					{
						MemoryStream chunkMemStream = new MemoryStream();
						chunkMemStream.Write(chunkBuffer, 0, amountRead);
						chunkMemStream.Seek(0, SeekOrigin.Begin);
						// A room id above 0 posts to the workspace room; a null, zero or -1 room
						// id posts to the files resource, matching the room-less route of
						// UploadAndProcessDocument.
						if (roomId != null && roomId > 0)
						{
							m_Session.GetWorkspacesResource().UploadDocumentByPostV30(contentGuid, roomId.ToString(), chunkMemStream, deviceType, destinationName, originalFileName, uploadStartPosition, this);
						}
						else
						{
							m_Session.GetFilesResource().UploadDocumentByPostV30(contentGuid, chunkMemStream, deviceType, destinationName, originalFileName, uploadStartPosition, this);
						}

						OnProgressChanged(fileRequestData, m_TotalSize, amountRead);

						uploadStartPosition += amountRead;
						chunkSizeRemaining -= amountRead;
						amountToUploadInThisRun = (int)Math.Min(chunkSizeRemaining, chunkBuffer.Length);
						amountRead = fileToUploadStream.Read(chunkBuffer, 0, amountToUploadInThisRun);
					}
				}
			}

			// A canceled chunk upload returns before the completion call, so the server is never
			// told that a partial content is complete.
			if (Kill)
			{
				uploadResult.Status = UploadStatus.Canceled;
				return;
			}

			// The completion call picks its resource by the same room-id rule as the chunk posts;
			// a server reply saying the content was already uploaded is accepted, and any other
			// server error propagates.
			try
			{
				if (roomId != null && roomId > 0)
				{
					m_Session.GetWorkspacesResource().DocumentUploadCompleteV30(contentGuid, roomId.ToString());
				}
				else
				{
					m_Session.GetFilesResource().DocumentUploadCompleteV30(contentGuid);
				}
			}
			catch (ServerException e)
			{
				if (e.Code != ServerCodes.ALREADY_UPLOADED) // 303 -> operation canceled since his already exists 
				{
					throw;
				}
			}
		}


		/// <summary>
		/// Applies classification, then tags, then group permissions to an existing document, and
		/// marks the upload Completed only when all three calls succeed. On any exception the
		/// status becomes ConversionFailed before the exception is rethrown.
		/// </summary>
		private void UpdateDocumentMetaData(int roomId, string classification, SubmitDocumentsVdrJson uploadInfo, UploadResult uploadResult)
		{
			try
			{
				WorkspacesLogger.Log.Info("Start update metadata for {0}", uploadResult.GUID);

				UpdateDocumentClassification(roomId, uploadResult.GUID, classification);
				UpdateDocumentTags(roomId, uploadResult.GUID, uploadInfo.TagValueList);
				UpdateDocumentGroups(roomId, uploadResult.GUID, uploadInfo.Recipients.Groups, uploadInfo.OpenForAllRoom ?? false);
				uploadResult.Status = UploadStatus.Completed;
			}
			catch (Exception e)
			{
				WorkspacesLogger.Log.Error(e, "UpdateDocumentMetaData Exception.");
				uploadResult.Status = UploadStatus.ConversionFailed;
				throw;
			}
		}

		/// <summary>
		/// Submits a collaboration upload. An empty targetID submits it as a new document.
		/// Otherwise the content is submitted as a new version of the document targetID, built on
		/// that document's current version as read from the server.
		/// </summary>
		private void SubmitCollaborationDocument(SubmitDocumentSdsJson uploadInfo, UploadResult uploadResult, string targetID)
		{
			if (uploadResult.Status != UploadStatus.NetworkError
				&& uploadResult.Status != UploadStatus.ConversionFailed)
			{
				if (string.IsNullOrEmpty(targetID))
				{
					SubmitDocument(uploadInfo, uploadResult);
				}
				else
				{
					string docGuid = uploadInfo.DocumentGuids.First();
					var jsonInfo = m_Session.GetFilesResource().GetInfoV30(targetID);
					var submitInfo = new SubmitVersionSdsJson();
					submitInfo.ContentGuid = uploadResult.GUID;
					submitInfo.DeviceType = DeviceType.WINDOWS_PLUGIN;
					submitInfo.DocGuid = targetID;
					submitInfo.ModifiedDate = DateTime.Now;
					submitInfo.VersionGuid = jsonInfo.DocumentCurrentVersion.CurrentVersionUuid;
					submitInfo.SendMail = uploadInfo.IsSendEmail;
					submitInfo.MailSubject = uploadInfo.MailSubject;
					submitInfo.MailMessage = uploadInfo.MailMessage;
					SubmitExchangeVersion(submitInfo, uploadResult);
				}
			}
		}
		/// <summary>
		/// Submits uploaded content as a new document through the files resource and reads the
		/// first returned item into the result. DownloadEnabled is true when the submitted
		/// permissions allow either the original or the regular download.
		/// </summary>
		private void SubmitDocument(SubmitDocumentSdsJson uploadInfo, UploadResult uploadResult)
		{
			if (uploadResult.Status != UploadStatus.NetworkError
				&& uploadResult.Status != UploadStatus.ConversionFailed)
			{
				try
				{
					var json = m_Session.GetFilesResource().SubmitDocumentsV30(uploadInfo).Items[0];
					ParseDocStatusResponse(json, ref uploadResult);
					uploadResult.FullDocInfo = json;
					uploadResult.DownloadEnabled = (uploadInfo.Permission.DownloadOriginal ?? false) || (uploadInfo.Permission.Download ?? false);
					uploadResult.ResultVersionUuid = json.DocumentCurrentVersion.CurrentVersionUuid;
				}
				catch (ServerException e)
				{
					WorkspacesLogger.Log.Error(e, "Response: Failed to submit document {0}", uploadInfo.DocumentGuids.First());
					uploadResult.Status = UploadStatus.SubmitFailed;
					// A 400 reply while the session still grants download permission turns that
					// session flag off, so later submits in the same session go out without it;
					// the exception is still rethrown.
					if (e.WebExInfo.StatusCode == HttpStatusCode.BadRequest
						&& m_Session.GlobalDownloadPermission)
					{
						m_Session.GlobalDownloadPermission = false;
						WorkspacesLogger.Log.Error("Canceling the \"download\" permission for the next submits in this session");
					}

					throw;
				}
			}
		}
		/// <summary>
		/// Submits the uploaded content to a room, then reads the document info back, because the
		/// room submit call's return value is not used for the result. It is skipped after a
		/// network or conversion failure or a cancel.
		/// </summary>
		private void SubmitDocumentToRoom(int roomId, SubmitDocumentsVdrJson uploadInfo, UploadResult uploadResult)
		{
			if (uploadResult.Status != UploadStatus.NetworkError
				&& uploadResult.Status != UploadStatus.ConversionFailed
				&& !Kill)
			{
				try
				{
					m_Session.GetWorkspacesResource().SubmitDocumentsV30(roomId.ToString(), uploadInfo);
					var json = m_Session.GetFilesResource().GetInfoV30(uploadResult.GUID);
					ParseDocStatusResponse(json, ref uploadResult);
					uploadResult.FullDocInfo = json;
				}
				catch (ServerException e)
				{
					WorkspacesLogger.Log.Error(e, "Response: Failed to submit document {0}", uploadInfo.DocumentGuids.First());
					uploadResult.Status = UploadStatus.ConversionFailed;
					if (e.WebExInfo.StatusCode == HttpStatusCode.BadRequest
						&& m_Session.GlobalDownloadPermission)
					{
						m_Session.GlobalDownloadPermission = false;
						WorkspacesLogger.Log.Error("Canceling the \"download\" permission for the next submits in this session");
					}
					throw;
				}
			}
		}
		/// <summary>
		/// Submits the uploaded content as a new version of an existing document. Only the fields
		/// listed are copied into the request. A name clash or a locked document is turned into a
		/// status that starts the callers' conflict handling; any other server error propagates.
		/// </summary>
		private void SubmitVersion(SubmitVersionVdrJson uploadInfo, UploadResult uploadResult)
		{
			try
			{
				var submitInfo = new SubmitVersionVdrJson()
				{
					VersionGuid = uploadInfo.VersionGuid,
					RoomId = uploadInfo.RoomId,
					RoomGuid = uploadInfo.RoomGuid,
					ContentGuid = uploadInfo.ContentGuid,
					DocGuid = uploadInfo.DocGuid,
					DeviceType = uploadInfo.DeviceType,
					ModifiedDate = uploadInfo.ModifiedDate,
				};
				var response = m_Session.GetWorkspacesResource().SubmitVersionV30(submitInfo);
				uploadResult.GUID = response.Guid;
				uploadResult.PreviewUri = response.PreviewUrl;
				uploadResult.Uri = response.Url;
				uploadResult.Status = UploadStatus.Completed;
				uploadResult.FullDocInfo = SubmitResultJsonToDocumentJson(response);

			}
			catch (ServerException e)
			{
				// The server code is kept on the result in both handled and rethrown cases, so
				// callers can tell which conflict was hit.
				uploadResult.ServerError = e.ServerCode;
				if (e.ServerCode == ServerCodes.DOCUMENT_NAME_ALREADY_EXISTS)
				{
					uploadResult.Status = UploadStatus.AlreadyExists;
				}
				else if (e.ServerCode == ServerCodes.DOCUMENT_IS_LOCKED)
				{
					uploadResult.Status = UploadStatus.FileLocked;
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Copies a submit response field by field into a DocumentJson, so FullDocInfo has the same
		/// type whether it came from a submit or from an info poll.
		/// </summary>
		private DocumentJson SubmitResultJsonToDocumentJson(SubmitDocumentResultJson response)
		{
			return new DocumentJson()
			{
				PendingRequests = response.PendingRequests,
				LastUpdateDate = response.LastUpdateDate,
				Type = response.Type,
				Score = response.Score,
				LastUpdated = response.LastUpdated,
				Starred = response.Starred,
				ExternalRepositoryData = response.ExternalRepositoryData,
				Id = response.Id,
				OriginalSize = response.OriginalSize,
				ContentType = response.ContentType,
				Read = response.Read,
				SecureTransferFile = response.SecureTransferFile,
				CreationDate = response.CreationDate,
				Classification = response.Classification,
				DocumentCurrentVersion = response.DocumentCurrentVersion,
				FolderId = response.FolderId,
				RecentlyViewed = response.RecentlyViewed,
				DownloadSize = response.DownloadSize,
				Filename = response.Filename,
				Folder = response.Folder,
				Sender = response.Sender,
				ModifiedDate = response.ModifiedDate,
				Name = response.Name,
				Guid = response.Guid,
				Status = response.Status,
				PercentCompleted = response.PercentCompleted,
				Expires = response.Expires,
				DownloadPdfSize = response.DownloadPdfSize,
				OnlineEditorUrl = response.OnlineEditorUrl,
				ReadConfirmation = response.ReadConfirmation,
				PdfConversionStatus = response.PdfConversionStatus,
				ConvertedName = response.ConvertedName,
				AccessLevel = response.AccessLevel,
				EditorUrl = response.EditorUrl,
				DocumentName = response.DocumentName,
				ViewerUrl = response.ViewerUrl,
				PermissionsJson = response.PermissionsJson,
				Url = response.Url,
				Room = response.Room,
				TagList = response.TagList,
				AnnotationsList = response.AnnotationsList,
				FolderUuid = response.FolderUuid,
				OriginalReadAckState = response.OriginalReadAckState,
				PreviewUrl = response.PreviewUrl,
			};
		}

		private void SubmitIManageIfNew(string workspaceUuid, SubmitIManageDocumentVdrJson uploadInfo, UploadResult uploadResult)
		{
			// Submits new content to the workspace given by workspaceUuid through the IManage
			// workspaces resource, marks the result Completed and keeps the returned item id;
			// server errors propagate to the caller.
			var result = m_Session.GetIManageWorkspacesResource().SubmitDocumentIfNewV30(workspaceUuid, uploadInfo);
			uploadResult.Status = UploadStatus.Completed;
			uploadResult.IManageItemId = result.Document.ItemId;
		}

		private void SubmitTransientIfNew(string workspaceUuid, SubmitTransientDocumentVdrJson uploadInfo, UploadResult uploadResult)
		{
			var result = m_Session.GetTransientWorkspacesResource().SubmitDocumentIfNewV30(workspaceUuid, uploadInfo);
			uploadResult.Status = UploadStatus.Completed;
		}
		
		/// <summary>
		/// Submits a version through the IManage workspaces resource and keeps the returned item id
		/// on the result; a server error propagates and is mapped by the caller's
		/// HandleUploadException.
		/// </summary>
		private void SubmitIManageVersion(SubmitIManageVersionVdrJson uploadInfo, UploadResult uploadResult)
		{
			var result = m_Session.GetIManageWorkspacesResource().SubmitVersionV30(uploadInfo);
			uploadResult.Status = UploadStatus.Completed;
			uploadResult.IManageItemId = result.ItemId;
		}
		
		private void SubmitTransientVersion(SubmitTransientVersionVdrJson uploadInfo, UploadResult uploadResult)
		{
			m_Session.GetTransientWorkspacesResource().SubmitVersionV30(uploadInfo);
			uploadResult.Status = UploadStatus.Completed;
		}

		/// <summary>
		/// Submits a new version through the files resource and copies URLs, type, flags and the
		/// new version id into the result. DownloadEnabled follows the permissions returned by the
		/// server, not the ones requested.
		/// </summary>
		private void SubmitExchangeVersion(SubmitVersionSdsJson uploadInfo, UploadResult uploadResult)
		{
			try
			{
				var response = m_Session.GetFilesResource().SubmitVersionV30(uploadInfo);
				uploadResult.GUID = response.Guid;
				uploadResult.Filename = response.Filename;
				uploadResult.PreviewUri = response.PreviewUrl;
				uploadResult.Uri = response.Url;
				uploadResult.ViewerUri = response.ViewerUrl;
				uploadResult.Type = response.Type;
				uploadResult.Status = UploadStatus.Completed;
				uploadResult.OpenToAnyone = response.OpenToAnyone;
				uploadResult.SupportedFileType = response.SupportedFileType;
				uploadResult.DownloadEnabled = (response.PermissionsJson.DownloadOriginal ?? false) || (response.PermissionsJson.Download ?? false);
				uploadResult.ResultVersionUuid = response.DocumentCurrentVersion.CurrentVersionUuid;
				uploadResult.FullDocInfo = response;
			}
			catch (ServerException e)
			{
				// A version conflict is treated like a name clash, so both leave AlreadyExists for
				// the caller to act on.
				if (e.ServerCode == ServerCodes.DOCUMENT_NAME_ALREADY_EXISTS || e.ServerCode == ServerCodes.VERSION_CONFLICT)
				{
					uploadResult.Status = UploadStatus.AlreadyExists;
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Creates a new document from the uploaded content unless one already exists. The content
		/// GUID is taken from uploadResult, so it must hold the uploaded content's GUID.
		/// </summary>
		private void SubmitIfNew(SubmitVersionVdrJson uploadInfo, int? folderId, UploadResult uploadResult)
		{
			var submitInfo = new SubmitDocumentVdrJson()
			{
				DeviceType = uploadInfo.DeviceType,
				DocumentGuid = uploadResult.GUID,
				DocumentName = uploadInfo.DocumentName,
				ModifiedDate = uploadInfo.ModifiedDate,
				FolderId = folderId,
			};
			var response = m_Session.GetWorkspacesResource().SubmitDocumentIfNewV30((uploadInfo.RoomId).ToString(), submitInfo);

			if (response.Document != null)
			{
				uploadResult.GUID = response.Document.Guid;
				uploadResult.PreviewUri = response.Document.PreviewUrl;
				uploadResult.Uri = response.Document.Url;
				uploadResult.FullDocInfo = response.Document;
				uploadResult.Status = UploadStatus.Completed;
			}
			else
			{
				// The existing document's GUIDs are written back into uploadInfo, so the conflict
				// loop's later SubmitConflicted or SubmitIfNew calls target that document.
				var exisitingDoc = response.ExistingDocument;
				uploadInfo.DocGuid = exisitingDoc.DocumentGuid;
				uploadInfo.VersionGuid = exisitingDoc.VersionGuid;
				bool persmitted = exisitingDoc.Permitted ?? false;
				// The status is picked from the existing document's Permitted flag: true gives
				// AlreadyExists and false gives NoPermissions. Both keep the caller's conflict
				// loop running.
				uploadResult.Status = persmitted ? UploadStatus.AlreadyExists : UploadStatus.NoPermissions;
			}
		}

		/// <summary>
		/// Submits content as a conflicted copy of a document under the name in uploadInfo. A name
		/// clash leaves AlreadyExists so the caller can try another name; any other server error
		/// propagates.
		/// </summary>
		private void SubmitConflicted(SubmitConflictedVdrJson uploadInfo, UploadResult uploadResult)
		{
			try
			{
				var response = m_Session.GetWorkspacesResource().SubmitConflictedV30(uploadInfo);
				uploadResult.GUID = response.Guid;
				uploadResult.PreviewUri = response.PreviewUrl;
				uploadResult.Uri = response.Url;
				uploadResult.Status = UploadStatus.Completed;
				uploadResult.FullDocInfo = SubmitResultJsonToDocumentJson(response);
			}
			catch (ServerException e)
			{

				if (e.ServerCode == ServerCodes.DOCUMENT_NAME_ALREADY_EXISTS)
				{
					uploadResult.Status = UploadStatus.AlreadyExists;
				}
				else
				{
					throw;
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Replaces each of the characters * / ? | and \ with an underscore so the address can be
		/// placed in a file name; for example "a/b?c" becomes "a_b_c".
		/// </summary>
		public static string EscAddress(string p)
		{
			return p.Replace('*', '_')
					.Replace('/', '_')
					.Replace('?', '_')
					.Replace('|', '_')
					.Replace('\\', '_');
		}

		/// <summary>
		/// Asks the server for a fresh GUID under which new content is uploaded.
		/// </summary>
		public string GetNewGuidForDocument()
		{

			var response = m_Session.GetFilesResource().GenerateGuidV30();
			return response.Guid;

		}
		
		/// <summary>
		/// Same as GetNewGuidForDocument, but the GUID is generated by the transient workspaces
		/// resource within the given workspace.
		/// </summary>
		public string GetNewGuidForTransientDocument(string workspaceUuid)
		{
			var response = m_Session.GetTransientWorkspacesResource().GenerateGuidV30(new GenerateTransientDocumentGuidJson()
			{
				WorkspaceGuid = workspaceUuid,
			});
			return response.Guid;

		}

		/// <summary>
		///  upload the file and submit version 
		/// </summary>
		public UploadResult UploadDocumentToRoom(SubmitDocumentsVdrJson uploadInfo, int roomId, 
			string destinationFileName, string filename, string classification, bool updateMetaDataOnly = false, bool useChunks = false)
		{
			// Uploads a file to a room as a new document, or, with updateMetaDataOnly, only
			// updates the metadata of the document already stored under that name and folder. The
			// result always comes back; failures of type BaseException are turned into a status
			// and reported through the events.
			string errorMessage = null;
			UploadResult uploadResult = new UploadResult();

			try
			{
				m_Session.IsUploading = true;
				WorkspacesLogger.Log.Info("Attempting to upload the file {0}", filename);

				if (updateMetaDataOnly)
				{
					GetDocumentIDByName(roomId, destinationFileName, uploadInfo.Folder, uploadResult);
					UpdateDocumentMetaData(roomId, classification, uploadInfo, uploadResult);
				}
				else
				{
					//We use new GUID only for new content
					uploadResult.GUID = GetNewGuidForDocument();
					// Ready is not one of the stop statuses checked by UploadAndProcessDocument,
					// so this lets the upload phase run.
					uploadResult.Status = UploadStatus.Ready;

					// With useChunks the same path is passed as the chunk source, so the file is
					// read in resumable chunks; otherwise it is posted in one request.
					UploadAndProcessDocument(filename, useChunks ? filename : null, destinationFileName, roomId, uploadResult, uploadInfo.DeviceType);
					if (uploadResult.Status != UploadStatus.Canceled)
					{
						// Default recipients are used only when nothing else is given. Because
						// OpenForAllRoom is nullable, a null value makes the last comparison
						// false; for example, no domains, no groups, Everyone false and
						// OpenForAllRoom null gives false.
						uploadInfo.SendToDefaultEntities = (uploadInfo.Recipients.Domains == null || uploadInfo.Recipients.Domains.Count == 0)
							&& (uploadInfo.Recipients.Groups == null || uploadInfo.Recipients.Groups.Count == 0)
							&& uploadInfo.Recipients.Everyone == false && uploadInfo.OpenForAllRoom == false;
						uploadInfo.DocumentGuids = new HashSet<string> { uploadResult.GUID };
						SubmitDocumentToRoom(roomId, uploadInfo, uploadResult);
					}
				}
			}
			catch (BaseException e)
			{
				HandleUploadException(e, uploadResult, out errorMessage, filename);
			}

			m_Session.IsUploading = false;
			// Exactly one event branch can fire: Completed raises the completion event, otherwise
			// Kill raises the cancel event, and otherwise the failure event gets the message from
			// HandleUploadException, which is null when nothing was thrown.
			if (OnUploadCompleted != null && uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted(this, new FileRequestData(filename, destinationFileName, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (Kill && OnUploadCanceled != null)
			{
				OnUploadCanceled(this, new FileRequestData(filename, destinationFileName, uploadInfo.DeviceType), "File upload canceled by user", UploadStatus.Canceled);
			}
			else if (OnUploadFailed != null && uploadResult.Status != UploadStatus.Completed && !Kill)
			{
				OnUploadFailed(this, new FileRequestData(filename, destinationFileName, uploadInfo.DeviceType), errorMessage, uploadResult.Status);
			}
			return uploadResult;
		}

		/// <summary>
		/// Built-in conflict resolution: gives the document a conflict name carrying the user's
		/// escaped address, makes the name unique against local files and names already tried, and
		/// renames the local file when no lock file covers it. It always returns true, so the
		/// caller's loop keeps going until the server accepts a name.
		/// </summary>
		private bool SyncConflictOccured(SubmitVersionVdrJson uploadInfo, string emailAddress, 
			ref string localPath, ref int attempt, IIgnoreOnceQueue ignoreOnceFiles, List<string> oldNames)
		{
			FileInfo fi = new FileInfo(localPath);

			string escapedEmailAddress = EscAddress(emailAddress);
			// remove duplicate conflicts in a name if was a conflict
			int conflictIndex = uploadInfo.DocumentName.LastIndexOf(" - Conflicted (");
			// Strips an earlier conflict suffix but keeps the extension, so repeated conflicts do
			// not stack suffixes; a match at index 0 is left alone.
			if (conflictIndex > 0)
			{
				uploadInfo.DocumentName = uploadInfo.DocumentName.Remove(conflictIndex) + Path.GetExtension(uploadInfo.DocumentName);
			}
			
			string newDocumentName = Path.GetFileNameWithoutExtension(uploadInfo.DocumentName)
				+ string.Format(Resources.ConflictText, escapedEmailAddress)
				+ Path.GetExtension(uploadInfo.DocumentName);

			string newFilePath = localPath.Replace(Path.GetFileName(localPath), newDocumentName);
			// Numbering continues from the caller's attempt counter. If attempt is 0 and the name
			// is taken, "(1)" is appended before the extension; if that is also taken, "(1)" is
			// removed and "(2)" is tried, and so on. Names are compared without regard to case.
			while (File.Exists(newFilePath) || oldNames.Contains(newDocumentName, StringComparer.InvariantCultureIgnoreCase))
			{
				newDocumentName = Path.GetFileNameWithoutExtension(newDocumentName);
				string s = "(" + attempt + ")";
				if (newDocumentName.EndsWith(s))
				{
					newDocumentName = newDocumentName.Remove(newDocumentName.Length - s.Length);
				}
				attempt++;
				newDocumentName += "(" + (attempt) + ")" + Path.GetExtension(localPath);
				newFilePath = localPath.Replace(Path.GetFileName(localPath), newDocumentName);
			}
			WorkspacesLogger.Log.Debug("About to move {0} to {1}", localPath, newFilePath);
			// The new path is registered with the ignore queue before the move, so the rename is
			// already listed when it happens.
			if (ignoreOnceFiles != null)
				ignoreOnceFiles.AddRenameIgnore(newFilePath);
			try
			{
				// When the rename is refused or fails, localPath keeps the old path, but the
				// server-side name below still changes.
				if (IsFileRenameAllowed(fi))
				{
					fi.MoveTo(newFilePath);
					localPath = newFilePath;
				}
			}
			catch (Exception ex)
			{
				WorkspacesLogger.Log.Warn("Failed to rename the conflicted file " + localPath + ",  file might be locked by Officec", ex);
			}

			uploadInfo.DocumentName = newDocumentName;
			return true;
		}

		/// <summary>
		/// Refuses the rename when the file is listed by GetOpenOfficeFilesInDir, or when listing
		/// the folder throws an IOException.
		/// </summary>
		private static bool IsFileRenameAllowed(FileInfo fi)
		{
			try
			{
				return !GetOpenOfficeFilesInDir(fi.DirectoryName).Contains(fi.FullName, StringComparer.InvariantCultureIgnoreCase);
			}
			catch (IOException)
			{
				return false;
			}
		}

		/// <summary>
		/// For each lock file with the ~$ prefix, searches the folder for files whose names end
		/// with the rest of the lock file name. For example, "~$port.docx" gives the pattern
		/// "*port.docx", which matches "Report.docx". Paths found through several lock files are
		/// kept once, ignoring case.
		/// </summary>
		private static List<string> GetOpenOfficeFilesInDir(string folder)
		{
			var aux = new List<string>();
			var officeTmpFiles = Directory.GetFiles(folder, OFFICE_LOCK_FILE_PREFIX + "*");
			foreach (var officeTmpFile in officeTmpFiles)
			{
				string[] officeFiles = Directory.GetFiles(folder, "*" + Path.GetFileName(officeTmpFile).Substring(OFFICE_LOCK_FILE_PREFIX.Length));
				aux.AddRange(officeFiles.Where(x => !x.StartsWith(OFFICE_LOCK_FILE_PREFIX)));
			}

			return aux.Distinct(StringComparer.InvariantCultureIgnoreCase).ToList();
		}

		/// <summary>
		/// Uploads a local file to a room as a new version, or as a new document when the version
		/// or document is gone, and then loops through conflict handling until the server accepts a
		/// name or a handler stops the loop. localPath is passed by reference because the built-in
		/// rename can move the local file. Every exception is caught and turned into a status.
		/// </summary>
		public UploadResult UploadToRoomWithConflictHandling(
			SubmitVersionVdrJson uploadInfo, int? folderId, ref string localPath, string tempPath, bool calcHash=false, 
			IIgnoreOnceQueue ignoreOnceFiles = null)
		{
			string errorMessage = null;
			UploadResult uploadResult = new UploadResult();
			string orginalLoclaPath = string.Copy(localPath);

			Exception ex = null;
			try
			{
				m_Session.IsUploading = true;
				WorkspacesLogger.Log.Info("Attempting to upload the file {0}", localPath);

				// The content GUID is preferred and the document GUID is the fallback; in update
				// mode the upload then replaces it with the GUID returned by the blob endpoint.
				uploadResult.GUID = uploadInfo.ContentGuid;
				if (uploadResult.GUID == null)
				{
					uploadResult.GUID = uploadInfo.DocGuid;
				}

				// tryUpdate is true, so a non-chunked upload goes through the blob endpoint; a
				// non-empty tempPath switches to chunks read from that file instead.
				UploadAndProcessDocument(localPath, tempPath, uploadInfo.DocumentName, uploadInfo.RoomId, uploadResult, uploadInfo.DeviceType, true, string.Empty, calcHash);

				uploadInfo.ContentGuid = string.Copy(uploadResult.GUID);
				if (uploadResult.Status != UploadStatus.ConversionFailed && 
					uploadResult.Status != UploadStatus.NetworkError &&
					uploadResult.Status != UploadStatus.Canceled)
				{
					// A known version means a version submit. If the server says the document no
					// longer exists or was permanently deleted, the content is submitted as a new
					// document instead.
					if (!string.IsNullOrEmpty(uploadInfo.VersionGuid))
					{
						try
						{
							SubmitVersion(uploadInfo, uploadResult);
						}
						catch (ServerException e)
						{
							// doc guid or version not found 
							if (e.ServerCode == ServerCodes.DOCUMENT_DOESNT_EXIST || e.ServerCode == ServerCodes.DOCUMENT_HAS_BEEN_PERMANENTLY_DELETED)
							{
								SubmitIfNew(uploadInfo, folderId, uploadResult);
							}
							else
							{
								throw;
							}
						}
					}
					else
					{
						SubmitIfNew(uploadInfo, folderId, uploadResult);
					}
				}

				//at conflict
				var retry = 0;
				var renameRetries = 0;
				var shouldContinue = true;
				var oldNames = new List<string>();
				// The loop runs while the status is one of the three conflict statuses. Each pass
				// records the tried name, lets a handler or the built-in rename choose a new name,
				// and resubmits: as a conflicted copy for a name clash or lock, or as a new
				// document for missing permissions.
				while ((uploadResult.Status == UploadStatus.AlreadyExists || uploadResult.Status == UploadStatus.FileLocked || uploadResult.Status == UploadStatus.NoPermissions) && shouldContinue)
				{
					try
					{
						oldNames.Add(uploadInfo.DocumentName);
						if (OnConflictOccured != null)
						{
							shouldContinue = OnConflictOccured(this, uploadInfo, uploadResult.Status, localPath, m_Session.ActiveEmail, ref retry);
						}
						else
						{
							if (OnSyncConflictOccured != null)
								OnSyncConflictOccured(this, uploadInfo, uploadResult.Status, localPath, m_Session.ActiveEmail, ref retry);
							shouldContinue = SyncConflictOccured(uploadInfo, m_Session.ActiveEmail, ref localPath,
								ref retry, ignoreOnceFiles, oldNames);
						}
					
						if (uploadResult.Status == UploadStatus.AlreadyExists || 
							uploadResult.Status == UploadStatus.FileLocked)
						{
							var conflictInfo = new SubmitConflictedVdrJson
							{
								ContentGuid = uploadInfo.ContentGuid,
								DeviceType = uploadInfo.DeviceType,
								DocGuid = uploadInfo.DocGuid,
								DocumentName = uploadInfo.DocumentName,
								RoomId = uploadInfo.RoomId,
								ModifiedDate = uploadInfo.ModifiedDate,
							};

							SubmitConflicted(conflictInfo, uploadResult);
						}
						else
						{
							// permissions
							SubmitIfNew(uploadInfo, folderId, uploadResult);
						}
					}
					catch (IOException e)
					{
						// IOExceptions, such as a file still held open, are retried after a 500 ms
						// pause. With the default limit of 5, the sixth consecutive IOException is
						// wrapped in a BaseException and ends the upload.
						if (renameRetries == Settings.Portable.GetIntSafe("MaxRenameAttempts", 5))
						{ 
							throw new BaseException(e);
						}
						renameRetries++;
						//give system some more time to unlock the file
						Thread.Sleep(500);
					}
				}
				//end of conflict
			}
			catch (Exception e)
			{
				ex = e;
				HandleUploadException(e, uploadResult, out errorMessage, localPath);
			}

			m_Session.IsUploading = false;
			// The events report the path as it was before any conflict rename. Kill turns a
			// failure into Canceled only for the failure event, not for a completed upload.
			if (OnUploadCompleted != null && uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted(this, new FileRequestData(orginalLoclaPath, uploadInfo.DocumentName, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (OnConflictedUploadFailed != null && uploadResult.Status != UploadStatus.Completed)
			{
				if (Kill)
				{
					uploadResult.Status = UploadStatus.Canceled;
				}
				OnConflictedUploadFailed(this, new FileRequestData(orginalLoclaPath, uploadInfo.DocumentName, uploadInfo.DeviceType), ex, uploadResult.Status);
			}
			return uploadResult;
		}

		/// <summary>
		/// Update a document but not submiting it 
		/// </summary>
		/// <returns>the new guid</returns>
		public UploadResult UpdateWSDocumentBuffer(SubmitVersionVdrJson uploadInfo, byte[] buffer)
		{
			// Uploads a byte buffer to a room under a fresh content GUID, waits for conversion,
			// and submits it as a version of an existing document, or as a conflicted copy when no
			// version GUID is given. It does not wait on or touch any local file.
			string errorMessage = null;
			UploadResult uploadResult = new UploadResult();
			BaseException exp = null;
			try
			{
				m_Session.IsUploading = true;
				WorkspacesLogger.Log.Info("attempting to upload the file {0}", uploadInfo.DocGuid);
				uploadResult.GUID = GetNewGuidForDocument();
				// Upload the file
				MemoryStream stream = new MemoryStream();
				stream.Write(buffer, 0, buffer.Length);
				stream.Seek(0, SeekOrigin.Begin);
				if (m_Session.GetWorkspacesResource().UploadDocumentByPostV30(uploadResult.GUID, uploadInfo.RoomId.ToString(), stream, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadInfo.DocumentName, 0, this) == "success")
				{
					m_Session.GetWorkspacesResource().DocumentUploadCompleteV30(uploadResult.GUID, uploadInfo.RoomId.ToString());
				}
				uploadInfo.ContentGuid = string.Copy(uploadResult.GUID);
				uploadResult.Status = UploadStatus.Converting;

				// Only BaseException failures are caught in this method, so the conversion wait
				// and the submits below must report problems through the status or through such
				// exceptions.
				WaitForConversion(uploadInfo.DocGuid, uploadInfo.ContentGuid, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadResult);

				if (uploadResult.Status != UploadStatus.ConversionFailed
					&& uploadResult.Status != UploadStatus.NetworkError)
				{
					if (!string.IsNullOrEmpty(uploadInfo.VersionGuid))
					{
						SubmitVersion(uploadInfo, uploadResult);
					}
					else
					{
						// submit conflicted. because the user version guid given overwrites
						var conflictInfo = new SubmitConflictedVdrJson
						{
							ContentGuid = uploadInfo.ContentGuid,
							DeviceType = uploadInfo.DeviceType,
							DocGuid = uploadInfo.DocGuid,
							DocumentName = uploadInfo.DocumentName,
							RoomId = uploadInfo.RoomId,
							ModifiedDate = uploadInfo.ModifiedDate,
						};
						SubmitConflicted(conflictInfo, uploadResult);
					}
				}

				//at conflict
				if (uploadResult.Status == UploadStatus.AlreadyExists || 
					uploadResult.Status == UploadStatus.FileLocked)
				{
					// A clash or lock gets one conflict name with the user's escaped address, then
					// numbered names: the first retry appends "(2)" and each later retry replaces
					// that number with the next one. There is no retry limit; the loop ends only
					// on another status or an exception.
					try
					{
						string escapedEmailAddress = EscAddress(m_Session.ActiveEmail);
						// remove duplicate conflicts in a name if was a conflict
						int conflictIndex = uploadInfo.DocumentName.LastIndexOf(" - Conflicted (");
						if (conflictIndex > 0)
						{
							uploadInfo.DocumentName = uploadInfo.DocumentName.Remove(conflictIndex) + Path.GetExtension(uploadInfo.DocumentName);
						}

						string newDocumentName = Path.GetFileNameWithoutExtension(uploadInfo.DocumentName)
							+ string.Format(Resources.ConflictText, escapedEmailAddress)
							+ Path.GetExtension(uploadInfo.DocumentName);

						uploadInfo.DocumentName = newDocumentName;

						var conflictInfo = new SubmitConflictedVdrJson
						{
							ContentGuid = uploadInfo.ContentGuid,
							DeviceType = uploadInfo.DeviceType,
							DocGuid = uploadInfo.DocGuid,
							DocumentName = uploadInfo.DocumentName,
							RoomId = uploadInfo.RoomId,
							ModifiedDate = uploadInfo.ModifiedDate,
						};

						SubmitConflicted(conflictInfo, uploadResult);
						// The counter starts at 1 so that the first numbered name is "(2)", and a
						// "(1)" suffix left on the name is stripped before the new number is
						// added.
						var rename_count = 1;
						while (uploadResult.Status == UploadStatus.AlreadyExists || 
								uploadResult.Status == UploadStatus.FileLocked)
						{
							newDocumentName = Path.GetFileNameWithoutExtension(newDocumentName);
							string s = "(" + (rename_count) + ")";
							if (newDocumentName.EndsWith(s))
							{
								newDocumentName = newDocumentName.Remove(newDocumentName.Length - s.Length);
							}
							rename_count++;
							newDocumentName += "(" + rename_count + ")" + Path.GetExtension(uploadInfo.DocumentName);
							uploadInfo.DocumentName = newDocumentName;
							conflictInfo = new SubmitConflictedVdrJson
							{
								ContentGuid = uploadInfo.ContentGuid,
								DeviceType = uploadInfo.DeviceType,
								DocGuid = uploadInfo.DocGuid,
								DocumentName = uploadInfo.DocumentName,
								RoomId = uploadInfo.RoomId,
								ModifiedDate = uploadInfo.ModifiedDate,
							};

							SubmitConflicted(conflictInfo, uploadResult);
						}

					}
					catch (IOException e)
					{
						throw new BaseException(e);
					}
				}
				//end of conflict
			}
			catch (BaseException e)
			{
				exp = e;
				HandleUploadException(e, uploadResult, out errorMessage, uploadInfo.DocGuid);
			}

			m_Session.IsUploading = false;
			if (OnUploadCompleted != null && uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (OnConflictedUploadFailed != null && uploadResult.Status != UploadStatus.Completed)
			{
				if (Kill)
				{
					uploadResult.Status = UploadStatus.Canceled;
				}
				OnConflictedUploadFailed(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), exp, uploadResult.Status);
			}
			return uploadResult;
		}

		/// <summary>
		///  uploads the file and creates a new document with it 
		/// </summary>
		public UploadResult UploadWSDocumentBuffer(SubmitVersionVdrJson uploadInfo, int folderId, byte[] buffer)
		{
			// Uploads a byte buffer as a new document in a room folder. It follows the same steps
			// as UpdateWSDocumentBuffer but submits through SubmitIfNew.
			string errorMessage = null;
			UploadResult uploadResult = new UploadResult();
			BaseException exp = null;
			try
			{
				m_Session.IsUploading = true;
				WorkspacesLogger.Log.Info("attempting to upload the file {0}", uploadInfo.DocGuid);
				uploadResult.GUID = GetNewGuidForDocument();
				MemoryStream stream = new MemoryStream();
				stream.Write(buffer, 0, buffer.Length);
				stream.Seek(0, SeekOrigin.Begin);
				if (m_Session.GetWorkspacesResource().UploadDocumentByPostV30(uploadResult.GUID, uploadInfo.RoomId.ToString(), stream, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadInfo.DocumentName, 0, this) == "success")
				{
					m_Session.GetWorkspacesResource().DocumentUploadCompleteV30(uploadResult.GUID, uploadInfo.RoomId.ToString());

				}
				uploadInfo.ContentGuid = string.Copy(uploadResult.GUID);
				uploadResult.Status = UploadStatus.Converting;

				WaitForConversion(uploadInfo.DocGuid, uploadInfo.ContentGuid, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadResult);

				if (uploadResult.Status != UploadStatus.ConversionFailed && 
					uploadResult.Status != UploadStatus.NetworkError)
				{
					// SubmitIfNew can also leave NoPermissions; that status does not enter the
					// conflict branch below, so such an upload ends through the failure event.
					SubmitIfNew(uploadInfo, folderId, uploadResult);
				}

				//at conflict
				if (uploadResult.Status == UploadStatus.AlreadyExists)
				{
					try
					{
						string escapedEmailAddress = EscAddress(m_Session.ActiveEmail);
						// remove duplicate conflicts in a name if was a conflict
						int conflictIndex = uploadInfo.DocumentName.LastIndexOf(" - Conflicted (");
						if (conflictIndex > 0)
						{
							uploadInfo.DocumentName = uploadInfo.DocumentName.Remove(conflictIndex) + Path.GetExtension(uploadInfo.DocumentName);
						}

						string newDocumentName = Path.GetFileNameWithoutExtension(uploadInfo.DocumentName)
							+ string.Format(Resources.ConflictText, escapedEmailAddress)
							+ Path.GetExtension(uploadInfo.DocumentName);

						uploadInfo.DocumentName = newDocumentName;

						var conflictInfo = new SubmitConflictedVdrJson
						{
							ContentGuid = uploadInfo.ContentGuid,
							DeviceType = uploadInfo.DeviceType,
							DocGuid = uploadInfo.DocGuid,
							DocumentName = uploadInfo.DocumentName,
							RoomId = uploadInfo.RoomId,
							ModifiedDate = uploadInfo.ModifiedDate,
						};

						SubmitConflicted(conflictInfo, uploadResult);
						var rename_count = 1;
						// Only a name clash starts a retry here, with the same numbering as
						// UpdateWSDocumentBuffer: "(2)", then "(3)", and so on.
						while (uploadResult.Status == UploadStatus.AlreadyExists)
						{
							newDocumentName = Path.GetFileNameWithoutExtension(newDocumentName);
							string s = "(" + (rename_count) + ")";
							if (newDocumentName.EndsWith(s))
							{
								newDocumentName = newDocumentName.Remove(newDocumentName.Length - s.Length);
							}
							rename_count++;
							newDocumentName += "(" + rename_count + ")" + Path.GetExtension(uploadInfo.DocumentName);
							uploadInfo.DocumentName = newDocumentName;
							conflictInfo = new SubmitConflictedVdrJson
							{
								ContentGuid = uploadInfo.ContentGuid,
								DeviceType = uploadInfo.DeviceType,
								DocGuid = uploadInfo.DocGuid,
								DocumentName = uploadInfo.DocumentName,
								RoomId = uploadInfo.RoomId,
								ModifiedDate = uploadInfo.ModifiedDate,
							};

							SubmitConflicted(conflictInfo, uploadResult);
						}

					}
					catch (IOException e)
					{
						throw new BaseException(e);
					}
				}
				//end of conflict
			}
			catch (BaseException e)
			{
				exp = e;
				HandleUploadException(e, uploadResult, out errorMessage, uploadInfo.DocGuid);
			}

			m_Session.IsUploading = false;
			if (OnUploadCompleted != null && uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (OnConflictedUploadFailed != null && uploadResult.Status != UploadStatus.Completed)
			{
				if (Kill)
				{
					uploadResult.Status = UploadStatus.Canceled;
				}
				OnConflictedUploadFailed(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), exp, uploadResult.Status);
			}
			return uploadResult;
		}
		
		/// <summary>
		/// Update a document but not submiting it 
		/// </summary>
		/// <returns>the new guid</returns>
		public UploadResult UpdateIManageWSDocumentBuffer(SubmitIManageVersionVdrJson uploadInfo, byte[] buffer, bool submitNew)
		{
			// Uploads a buffer through the IManage workspaces resource under a GUID generated for
			// that workspace, then submits it as a new document or as a version. There is no
			// conversion wait; the status is set to AfterConversionBeforeSubmit directly, so the
			// submit always runs unless an exception was thrown.
			string errorMessage = null;
			UploadResult uploadResult = new UploadResult();
			BaseException exp = null;
			try
			{
				m_Session.IsUploading = true;
				WorkspacesLogger.Log.Info("attempting to upload the file {0}", uploadInfo.DocumentName);
				// Upload the file
				uploadResult.GUID = GetNewGuidForIManageDocument(uploadInfo.WorkspaceGuid);
				
				MemoryStream stream = new MemoryStream();
				stream.Write(buffer, 0, buffer.Length);
				stream.Seek(0, SeekOrigin.Begin);
				
				m_Session.GetIManageWorkspacesResource().UploadDocumentByPostV30(uploadResult.GUID, uploadInfo.WorkspaceGuid, stream, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadInfo.DocumentName, 0, this);
				// The new content GUID also becomes the document GUID before completion, so the
				// completion call, the submit and the events all refer to the uploaded content.
				uploadInfo.DocGuid = uploadResult.GUID;
				m_Session.GetIManageWorkspacesResource().DocumentUploadCompleteV30(uploadInfo.DocGuid, uploadInfo.WorkspaceGuid);
				uploadResult.Status = UploadStatus.AfterConversionBeforeSubmit;

				if (uploadResult.Status != UploadStatus.ConversionFailed && 
				    uploadResult.Status != UploadStatus.NetworkError)
				{
					if (submitNew)
					{
						var submitInfo = new SubmitIManageDocumentVdrJson()
						{
							DocumentGuid = uploadInfo.DocGuid,
							DeviceType = uploadInfo.DeviceType,
							DocumentName = uploadInfo.DocumentName,
							ParentItemId = uploadInfo.ParentItemId,
							ModifiedDate = uploadInfo.ModifiedDate,
						};
						
						SubmitIManageIfNew(uploadInfo.WorkspaceGuid, submitInfo, uploadResult);
					}
					else
					{
						SubmitIManageVersion(uploadInfo, uploadResult);
					}
				}
			}
			catch (BaseException e)
			{
				exp = e;
				HandleUploadException(e, uploadResult, out errorMessage, uploadInfo.DocGuid);
			}

			m_Session.IsUploading = false;
			// Any status other than Completed reports a failure; the else-if test is always true
			// once the first test fails.
			if (uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted?.Invoke(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (uploadResult.Status != UploadStatus.Completed)
			{
				if (Kill)
				{
					uploadResult.Status = UploadStatus.Canceled;
				}

				OnConflictedUploadFailed?.Invoke(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), exp, uploadResult.Status);
			}
			return uploadResult;
		}
		
		/// <summary>
		/// Asks the IManage workspaces resource for a new document GUID within the given workspace.
		/// </summary>
		public string GetNewGuidForIManageDocument(string workspaceUuid)
		{
			var response = m_Session.GetIManageWorkspacesResource().GenerateGuidV30(new GenerateTransientDocumentGuidJson()
			{
				WorkspaceGuid = workspaceUuid
			});
			return response.Guid;
		}

		
		/// <summary>
		/// Update a document but not submiting it 
		/// </summary>
		/// <returns>the new guid</returns>
		public UploadResult UpdateTransientWSDocumentBuffer(SubmitTransientVersionVdrJson uploadInfo, byte[] buffer, bool submitNew)
		{
			// Uploads a buffer through the transient workspaces resource under a GUID generated
			// for the room given by RoomGuid. It then submits the content as a new document or as
			// a version, with no conversion wait, in the same way as
			// UpdateIManageWSDocumentBuffer.
			string errorMessage = null;
			UploadResult uploadResult = new UploadResult();
			BaseException exp = null;
			try
			{
				m_Session.IsUploading = true;
				WorkspacesLogger.Log.Info("attempting to upload the file {0}", uploadInfo.DocumentName);
				// Upload the file
				uploadResult.GUID = GetNewGuidForTransientDocument(uploadInfo.RoomGuid);
				
				MemoryStream stream = new MemoryStream();
				stream.Write(buffer, 0, buffer.Length);
				stream.Seek(0, SeekOrigin.Begin);
				
				m_Session.GetTransientWorkspacesResource().UploadDocumentByPostV30(uploadResult.GUID, uploadInfo.RoomGuid, stream, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadInfo.DocumentName, 0, this);
				// The one new GUID is used as content, document and version GUID, so the version
				// submit below refers to the just-uploaded content.
				uploadInfo.ContentGuid = uploadResult.GUID;
				uploadInfo.DocGuid = uploadResult.GUID;
				uploadInfo.VersionGuid = uploadResult.GUID;

				m_Session.GetTransientWorkspacesResource().DocumentUploadCompleteV30(uploadInfo.DocGuid, uploadInfo.RoomGuid);
				uploadResult.Status = UploadStatus.AfterConversionBeforeSubmit;

				if (uploadResult.Status != UploadStatus.ConversionFailed && 
				    uploadResult.Status != UploadStatus.NetworkError)
				{
					if (submitNew)
					{
						var submitInfo = new SubmitTransientDocumentVdrJson()
						{
							DocumentGuid = uploadInfo.ContentGuid,
							DeviceType = uploadInfo.DeviceType,
							DocumentName = uploadInfo.DocumentName,
							Folder = uploadInfo.Folder,
							ModifiedDate = uploadInfo.ModifiedDate,
						};
						
						SubmitTransientIfNew(uploadInfo.RoomGuid, submitInfo, uploadResult);
					}
					else
					{
						SubmitTransientVersion(uploadInfo, uploadResult);
					}
				}
			}
			catch (BaseException e)
			{
				exp = e;
				HandleUploadException(e, uploadResult, out errorMessage, uploadInfo.DocGuid);
			}

			m_Session.IsUploading = false;
			if (uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted?.Invoke(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (uploadResult.Status != UploadStatus.Completed)
			{
				if (Kill)
				{
					uploadResult.Status = UploadStatus.Canceled;
				}

				OnConflictedUploadFailed?.Invoke(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), exp, uploadResult.Status);
			}
			return uploadResult;
		}

		#region Exchange

		/// <summary>
		/// Uploads a local file through the files resource with no room (roomId -1) and submits it,
		/// as a collaboration document when IsCollaboration is set. IsUploading is cleared in the
		/// finally block, so it is reset even when an exception other than BaseException escapes.
		/// </summary>
		public UploadResult UploadDocument(SubmitDocumentSdsJson uploadInfo, string localPath, 
			string tempPath, string filename, string targetID)
		{
			string errorMessage = null;
			UploadResult uploadResult = null;
			string docGuid = null;

			try
			{
				m_Session.IsUploading = true;
				uploadResult = new UploadResult();
				// A GUID is generated only when the caller gives none; otherwise the first given
				// GUID is the content GUID for the upload.
				if (uploadInfo.DocumentGuids.Count == 0)
				{
					docGuid = GetNewGuidForDocument();
					uploadInfo.DocumentGuids.Add(docGuid);
				}

				uploadResult.GUID = docGuid = uploadInfo.DocumentGuids.First();

				WorkspacesLogger.Log.Info("Attempting to upload the file {0}", localPath);

				// A non-empty tempPath switches to chunked upload read from that file, while
				// localPath stays the name used in progress reports.
				UploadAndProcessDocument(localPath, tempPath, filename, -1, uploadResult, uploadInfo.DeviceType, false, string.Empty);

				if ((uploadInfo.IsCollaboration ?? false) && uploadResult.Status != UploadStatus.Canceled)
				{
					SubmitCollaborationDocument(uploadInfo, uploadResult, targetID);
				}
				else if (uploadResult.Status != UploadStatus.Canceled)
				{
					SubmitDocument(uploadInfo, uploadResult);
				}
			}
			catch (BaseException e)
			{
				HandleUploadException(e, uploadResult, out errorMessage, filename);
			}
			finally
			{
				m_Session.IsUploading = false;
			}

			if (OnUploadCompleted != null && uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted(this, new FileRequestData(localPath, filename, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (OnUploadFailed != null && uploadResult.Status != UploadStatus.Completed)
			{
				OnUploadFailed(this, new FileRequestData(localPath, filename, uploadInfo.DeviceType), errorMessage, uploadResult.Status);
			}
			return uploadResult;
		}

		/// <summary>
		/// Uploads a buffer through the files resource, waits for conversion and submits it as a
		/// new version. When the version conflicts and overrideExistingVersion is set, it only
		/// refreshes uploadInfo.VersionGuid to the current version. It does not resubmit, so the
		/// result stays AlreadyExists and the caller has to submit again.
		/// </summary>
		public UploadResult UpdateExchangeDocumentBufferEx(SubmitVersionSdsJson uploadInfo, byte[] buffer, bool overrideExistingVersion = false)
		{
			string errorMessage = null;
			UploadResult uploadResult = new UploadResult();
			BaseException exp = null;
			try
			{
				m_Session.IsUploading = true;
				WorkspacesLogger.Log.Info("attempting to upload the file {0}", uploadInfo.DocGuid);
				uploadResult.GUID = GetNewGuidForDocument();
				// Upload the file
				MemoryStream stream = new MemoryStream();
				stream.Write(buffer, 0, buffer.Length);
				stream.Seek(0, SeekOrigin.Begin);
				if (m_Session.GetFilesResource().UploadDocumentByPostV30(uploadResult.GUID, stream, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadInfo.DocumentName, 0, this) == "success")
				{
					m_Session.GetFilesResource().DocumentUploadCompleteV30(uploadResult.GUID);
				}
				uploadInfo.ContentGuid = uploadResult.GUID;
				uploadResult.Status = UploadStatus.Converting;

				WaitForConversion(uploadInfo.DocGuid, uploadInfo.ContentGuid, uploadInfo.DeviceType, uploadInfo.DocumentName, uploadResult);

				if (uploadResult.Status != UploadStatus.ConversionFailed && 
					uploadResult.Status != UploadStatus.NetworkError &&
					uploadResult.Status != UploadStatus.Canceled)
				{
					SubmitExchangeVersion(uploadInfo, uploadResult);
				}

				//at conflict
				if (uploadResult.Status == UploadStatus.AlreadyExists)
				{
					// The refreshed version id is written into the caller's uploadInfo, so a
					// second call with the same object targets the newest version.
					if (overrideExistingVersion)
					{
						// when overriding the document, get the newest version guid in order to override it 
						var document = m_Session.GetFilesResource().GetInfoV30(uploadInfo.DocGuid);
						uploadInfo.VersionGuid = document.DocumentCurrentVersion.CurrentVersionUuid;
					}
				}
			}
			catch (BaseException e)
			{
				exp = e;
				HandleUploadException(e, uploadResult, out errorMessage, uploadInfo.DocGuid);
			}
			m_Session.IsUploading = false;
			if (OnUploadCompleted != null && uploadResult.Status == UploadStatus.Completed)
			{
				OnUploadCompleted(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
			}
			else if (OnConflictedUploadFailed != null && uploadResult.Status != UploadStatus.Completed)
			{
				if (Kill)
				{
					uploadResult.Status = UploadStatus.Canceled;
				}
				OnConflictedUploadFailed(this, new FileRequestData(uploadInfo.DocGuid, uploadInfo.DocumentName, uploadInfo.DeviceType), exp, uploadResult.Status);
			}
			return uploadResult;
		}

		#endregion
		#region API calls
		/// <summary>
		/// Looks up the GUID of the document with the given name in the given folder path of the
		/// room and stores it as the result's GUID.
		/// </summary>
		public void GetDocumentIDByName(int roomId, string destinationFileName, string folder, UploadResult uploadResult)
		{
			GetGuidByFolderAndNameJson parameters = new GetGuidByFolderAndNameJson();
			parameters.DocumentName = destinationFileName;
			parameters.FolderPath = folder;
			var response = m_Session.GetWorkspacesResource().GetDocumentGUIDV30(roomId.ToString(), parameters);
			uploadResult.GUID = response.Guid;
		}

		/// <summary>
		/// Updates a document's tags in two steps. Free-text entries whose value is REMOVE_ALL
		/// first clear every value of that tag, and the remaining values are then added. For
		/// example, [{A, REMOVE_ALL}, {B, "x"}] removes all values of tag A and then adds B = "x".
		/// The caller's uploadTags object is changed in the process.
		/// </summary>
		public void UpdateDocumentTags(int roomID, string docID, TagListJson uploadTags)
		{
			var originalFreeTextValues = uploadTags.FreeTextValues;
			HashSet<string> keysToRemove = new HashSet<string>();
			var filteredFreeTextTags = new List<TagStringValueAddJson>();
			if (uploadTags.FreeTextValues != null)
			{
				foreach (var v in uploadTags.FreeTextValues) 
				{
					if (v.TagValue == REMOVE_ALL)
					{
						keysToRemove.Add(v.TagName);
					}
					else
					{
						filteredFreeTextTags.Add(v);
					}
				}
				// When every free-text entry was a removal, the list becomes null, so the add call
				// below is skipped unless date or numeric values are present.
				uploadTags.FreeTextValues = filteredFreeTextTags.Count > 0 ? filteredFreeTextTags : null;
			}

			try
			{
				foreach (var tagName in keysToRemove)
				{
					WorkspacesLogger.Log.Info("Post: remove tag field: {0} for document: {1}", tagName, docID);
					var tagRemoveValues = new TagFieldJson
					{
						TagType = DocumentTagType.STRING,
						TagName = tagName,
					};
					var api = new GallaVia.Workspaces.Resource.Workspaces(m_Session.Connection, m_Session);
					api.RemoveAllTagsV30(docID, roomID.ToString(), tagRemoveValues);
				}
				
			}
			catch (Exception e)
			{
				// Restores the caller's original free-text list before rethrowing, so a failed
				// removal leaves uploadTags as it was passed in.
				uploadTags.FreeTextValues = originalFreeTextValues;
				WorkspacesLogger.Log.Error(e, "Exception was thrown");
				throw;
			}
			


			if (uploadTags.FreeTextValues != null ||
				uploadTags.DateValues != null ||
				uploadTags.NumericValues != null)
			{
				WorkspacesLogger.Log.Info("Post: Starting to update tags for document {0}", docID);

				var json = new AddDocumentsTagValuesJson();
				json.DocumentGuids = new HashSet<string> { docID };
				json.TagValueList = uploadTags;
				m_Session.GetWorkspacesResource().AddTagsV30(roomID.ToString(), json);
			}
		}
		
		public void UpdateDocumentClassification(int roomId, string guid, string classification)
		{
			HashSet<string> guids = new HashSet<string>() { guid };
			WorkspacesLogger.Log.Info("Post: change classification to: {0} for document: {1}", classification, guid);
			SetClassificationJson json = new SetClassificationJson();
			json.DocumentGuids = guids;
			json.Classification = classification;
			m_Session.GetWorkspacesResource().SetClassificationV30(roomId.ToString(), json);
		}
		/// <summary>
		/// Updates a document's group permissions. A REMOVE_ALL entry first revokes all permissions
		/// and closes the document to the room; the other entries are then added as group
		/// permissions, and openForAllRoom reopens the document last. For example, ["_REMOVE_ALL_",
		/// "g1"] revokes all, closes, then grants g1.
		/// </summary>
		public void UpdateDocumentGroups(int roomId, string guid, List<string> groups, bool openForAllRoom)
		{
			bool removeAll = false;
			List<string> filteredGroups = new List<string>();
			if (groups != null)
			{
				foreach (string g in groups)
				{
					if (g == REMOVE_ALL)
					{
						removeAll = true;
					}
					else
					{
						filteredGroups.Add(g);
					}
				}
			}

			// The revoke runs before the grants, so the groups added afterwards are not removed by
			// it.
			if (removeAll)
			{
				WorkspacesLogger.Log.Info("Post: revoke all permissions for document: {0}", guid);
				var revokeInfo = new VdrRevokePermissionJson();
				revokeInfo.RevokeAllEntities = true;
				revokeInfo.DocumentGuids.Add(guid);
				m_Session.GetWorkspacesResource().RevokePermissionsV30(roomId.ToString(), revokeInfo);
				var openForRoomInfo = new OpenForAllRoomEditJson();
				openForRoomInfo.DocumentGuids.Add(guid);
				openForRoomInfo.OpenForAllRoom = false;
				m_Session.GetWorkspacesResource().OpenForAllRoomV30(roomId.ToString(), openForRoomInfo);
			}

			if (filteredGroups.Count > 0)
			{
				WorkspacesLogger.Log.Info("Post: update permissions for document: {0}", guid);
				var permittedInfo = new VdrAddPermissionsJson();
				List<PermittedEntityFromUserJson> permittedEntities = new List<PermittedEntityFromUserJson>();
				foreach (string g in filteredGroups)
				{
					permittedEntities.Add(new PermittedEntityFromUserJson()
					{
						Address = g,
						EntityType = EntityType.GROUP,
					});
				}
				permittedInfo.PermittedEntities = permittedEntities;
				permittedInfo.DocumentGuids.Add(guid);
				m_Session.GetWorkspacesResource().AddPermissionsV30(roomId.ToString(), permittedInfo);
			}

			// Opening for the whole room comes last, so it overrides the close done by a
			// REMOVE_ALL in the same call.
			if (openForAllRoom)
			{
				var openForRoomInfo = new OpenForAllRoomEditJson();
				openForRoomInfo.DocumentGuids.Add(guid);
				openForRoomInfo.OpenForAllRoom = true;
				m_Session.GetWorkspacesResource().OpenForAllRoomV30(roomId.ToString(), openForRoomInfo);
			}
		} 
		#endregion
		#region Progress
		/// <summary>
		/// Raises a status change with an explicit progress value; the upload flows use it with 0
		/// to mark the Uploading and AfterConversionBeforeSubmit stages.
		/// </summary>
		public void ReportStatus(IFileRequestData fileRequestData, int progress, UploadStatus status)
		{
			if (OnUploadProgressChanged != null)
			{
				OnUploadProgressChanged(this, fileRequestData, progress, status);
			}
		}
		/// <summary>
		/// Callback used by resource uploads and by the chunk loop. It adds sentBytes to TotalSent,
		/// which also updates RemainingBytes, and raises a progress event carrying the increment,
		/// not the running total. A null fileRequestData is ignored, with no count added.
		/// </summary>
		public void OnProgressChanged(IFileRequestData fileRequestData, long totalBytes, int sentBytes)
		{
			if (fileRequestData == null) { return; }
			TotalSent += sentBytes;
			if (OnUploadProgressChanged != null && m_ReportProgress)
			{
				// While the running total is below totalBytes the event says Uploading; once it
				// reaches or passes it the event says Converting. For example, with totalBytes
				// 10,000,000, a post that brings TotalSent to 10,000,000 is reported as
				// Converting.
				if (m_TotalSent < totalBytes)
				{
					OnUploadProgressChanged(this, fileRequestData, sentBytes, UploadStatus.Uploading);
				}
				else
				{
					OnUploadProgressChanged(this, fileRequestData, sentBytes, UploadStatus.Converting);
				}
			}
		}
		#endregion

		/// <summary>
		/// Conflict callback for UploadToRoomWithConflictHandling. Returning false stops its
		/// conflict loop, and attempt is passed by reference so a handler can carry numbering
		/// across calls.
		/// </summary>
		public delegate bool ConflictOccuredHandler(object sender, SubmitVersionVdrJson uploadInfo, UploadStatus status, string localPath, 
			string emailAddress, ref int attempt);
	}
	
}
