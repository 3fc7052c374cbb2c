using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using WELSAVO.HTTP.JSON;
using WELSAVO.HTTP.Logic;
using WELSAVO.Interfaces;

namespace WELSAVO.SrvCalls.Logic
{
    /// <summary>
    /// Uploads documents for one session: new Exchange documents, new room documents (or their
    /// metadata only), new versions of room documents with conflict handling, and buffers.
    /// Content goes to documents/{guid}/upload (whole, or in chunks resumed from what the server
    /// already holds), the server converts it, then the document is submitted.
    /// </summary>
    public class FileUploader : IProgressChanged
    {
        /// <summary>
        /// HRESULT of a file held open by another process.
        /// </summary>
        private const int ERROR_SHARING_VIOLATION = unchecked((int)0x80070020);
        private const string OFFICE_LOCK_FILE_PREFIX = "~$";
        private const string CONFLICT_TEXT = " - Conflicted ({0})";

        public event DalmeDexUploadCompletedEventHandler OnUploadCompleted;
        public event DalmeDexUploadFailedEventHandler OnUploadFailed;
        public event DalmeDexUploadFailedEventHandlerEx OnConflictedUploadFailed;
        public event DalmeDexUploadProgressChangedEventHandler OnUploadProgressChanged;
        public event ConflictOccuredHandler OnConflictOccured;

        /// <summary>
        /// Returning false stops the conflict loop. attempt is passed by ref so the handler can
        /// continue the rename numbering.
        /// </summary>
        public delegate bool ConflictOccuredHandler(object sender, IUpdateToRoomInfo info, UploadStatus status, string localPath, string emailAddress, ref int attempt);

        private ApiSession m_Session;
        private int CHUNK_SIZE = Settings.Portable.GetIntSafe("UploadChunkSize", 5 * 1024 * 1024);
        private long m_TotalSent = 0;
        private long m_TotalSize = 0;

        public FileUploader(ApiSession session)
        {
            m_Session = session;
        }

        /// <summary>
        /// When true the uploader stops sending and the upload ends as Canceled.
        /// </summary>
        public bool Kill { get; set; }

        /// <summary>
        /// Hash of the uploaded content, set when the caller asked for it (CalcHash).
        /// </summary>
        public string Hash { get; set; }

        public string GetNewGuidForDocument()
        {
            string url = m_Session.Connection.ServerApiUrl + "/documents/create";
            DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, string.Empty, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            return UploadResponse.CreateFromJson(content).Guid;
        }

        #region Exchange
        /// <summary>
        /// Uploads a local file as a new Exchange document and submits it to its recipients. The
        /// content GUID is info.DocId, or a new one when it is empty. A temp copy (TmpFilePath) is
        /// sent in chunks, so an interrupted upload resumes.
        /// </summary>
        public UploadResult UploadDocument(IUploadDocumentInfo info)
        {
            string errorMessage = null;
            UploadResult uploadResult = new UploadResult();
            try
            {
                m_Session.SafeIsUploading = true;
                if (string.IsNullOrEmpty(info.DocId))
                {
                    info.DocId = GetNewGuidForDocument();
                }
                uploadResult.GUID = info.DocId;
                Logger.Log.Info("Attempting to upload the file {0}", info.FullLocalPath);

                UploadAndProcessDocument(info.FullLocalPath, info.TmpFilePath, info.Name, info.Key, string.Empty, info.DeviceType, false, uploadResult);

                if (IsUploaded(uploadResult))
                {
                    string url = m_Session.Connection.ServerApiUrl + "/documents/submit";
                    DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                    string json = new SubmitRequest(info).ToString();
                    try
                    {
                        string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
                        ParseSubmitResponse(new SubmitDocumentResponse(content), uploadResult);
                        uploadResult.DownloadEnabled = info.Permissions != null && (info.Permissions.DownloadOriginal || info.Permissions.DownloadProtected);
                    }
                    catch (ServerException e)
                    {
                        Logger.Log.ErrorException("Response: Failed to submit document " + info.DocId, e);
                        uploadResult.Status = UploadStatus.SubmitFailed;
                        // A 400 turns the global download permission off for the next submits
                        // in this session.
                        if (e.WebExInfo.StatusCode == HttpStatusCode.BadRequest && m_Session.GlobalDownloadPermission)
                        {
                            m_Session.GlobalDownloadPermission = false;
                            Logger.Log.Error("Canceling the \"download\" permission for the next submits in this session");
                        }
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                HandleUploadException(e, uploadResult, out errorMessage, info.Name);
            }
            finally
            {
                m_Session.SafeIsUploading = false;
            }

            var fileRequestData = new FileRequestData(info.FullLocalPath, info.Key, info.Name, info.DeviceType);
            RaiseResult(fileRequestData, uploadResult, errorMessage);
            return uploadResult;
        }

        /// <summary>
        /// Sends new content for an existing Exchange document (an Outlook attachment), with the
        /// mail fields, and waits until the server has converted it.
        /// </summary>
        public UploadResult UpdateExchangeDocumentBuffer(IUpdateExchangeInfo info)
        {
            string errorMessage = null;
            UploadResult uploadResult = new UploadResult();
            Exception exp = null;
            try
            {
                m_Session.SafeIsUploading = true;
                uploadResult.GUID = info.DocumentGuid;
                var mailInfo = new MailInfo { SendMail = info.SendMail, MailSubject = info.MailSubject ?? string.Empty, MailBody = info.MailBody ?? string.Empty };
                UploadBuffer(info.DocumentGuid, info.DocumentName, info.Buffer, info.DeviceType, mailInfo);
                uploadResult.Status = UploadStatus.Converting;
                WaitForConversion(new FileRequestData(info.DocumentGuid, null, info.DocumentName, info.DeviceType), uploadResult);
                if (uploadResult.Status == UploadStatus.Ready)
                {
                    uploadResult.Status = UploadStatus.Completed;
                }
            }
            catch (Exception e)
            {
                exp = e;
                HandleUploadException(e, uploadResult, out errorMessage, info.DocumentName);
            }
            finally
            {
                m_Session.SafeIsUploading = false;
            }
            RaiseConflictedResult(new FileRequestData(info.DocumentGuid, null, info.DocumentName, info.DeviceType), uploadResult, exp);
            return uploadResult;
        }
        #endregion

        #region Rooms
        /// <summary>
        /// Uploads a local file (FileName) as a new document of a room and submits it with its
        /// recipients, tags and classification. With UpdateMetaDataOnly nothing is uploaded: the
        /// document is looked up by name and folder and its tags and classification are set.
        /// </summary>
        public UploadResult UploadDocumentToRoom(IUploadToRoomInfo info)
        {
            string errorMessage = null;
            UploadResult uploadResult = new UploadResult();
            try
            {
                m_Session.SafeIsUploading = true;
                Logger.Log.Info("Attempting to upload the file {0}", info.FileName);

                if (info.UpdateMetaDataOnly)
                {
                    uploadResult.GUID = m_Session.GetDocIdFromNameRoomPath(info.DataRoomID, info.FullPath, info.DestinationFileName);
                    UpdateDocumentClassification(info.DataRoomID, uploadResult.GUID, info.DocumentType);
                    if (info.UploadTags != null)
                    {
                        UpdateDocumentTags(info.DataRoomID, uploadResult.GUID, info.UploadTags);
                    }
                    uploadResult.Status = UploadStatus.Completed;
                }
                else
                {
                    // A new GUID only for new content.
                    info.GUID = GetNewGuidForDocument();
                    uploadResult.GUID = info.GUID;
                    UploadAndProcessDocument(info.FileName, null, info.DestinationFileName, info.Key, info.FullPath, info.DeviceType, false, uploadResult);

                    if (IsUploaded(uploadResult))
                    {
                        string url = m_Session.Connection.ServerApiUrl + string.Format("/rooms/{0}/documents/submit", info.DataRoomID);
                        DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                        string json = new SubmitDocumentToRoomRequest(info).ToString();
                        try
                        {
                            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
                            ParseSubmitResponse(new SubmitDocumentResponse(content), uploadResult);
                        }
                        catch (ServerException e)
                        {
                            Logger.Log.ErrorException("Response: Failed to submit document " + info.GUID, e);
                            uploadResult.Status = UploadStatus.ConversionFailed;
                            throw;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                HandleUploadException(e, uploadResult, out errorMessage, info.FileName);
            }
            finally
            {
                m_Session.SafeIsUploading = false;
            }

            var fileRequestData = new FileRequestData(info.FileName, info.Key, info.DestinationFileName, info.DeviceType);
            RaiseResult(fileRequestData, uploadResult, errorMessage);
            return uploadResult;
        }

        /// <summary>
        /// Uploads a local file as a new version of a room document (VersionGuid set) or as a new
        /// document (none, or the document is gone), then handles a name clash, a lock or missing
        /// rights by a conflicted copy under a new name. The local file may be renamed on the
        /// way; the events report the path the caller gave.
        /// </summary>
        public UploadResult UploadToRoomWithConflictHandling(IUpdateToRoomInfo info)
        {
            string errorMessage = null;
            UploadResult uploadResult = new UploadResult();
            string originalLocalPath = info.LocalPath;
            string localPath = info.LocalPath;
            Exception ex = null;
            try
            {
                m_Session.SafeIsUploading = true;
                Logger.Log.Info("Attempting to upload the file {0}", localPath);

                if (string.IsNullOrEmpty(info.ContentGuid))
                {
                    info.ContentGuid = GetNewGuidForDocument();
                }
                uploadResult.GUID = info.ContentGuid;

                UploadAndProcessDocument(localPath, info.TmpFilePath, info.DocumentName, info.Key, info.Folder, info.DeviceType, info.CalcHash, uploadResult);

                if (IsUploaded(uploadResult))
                {
                    if (!string.IsNullOrEmpty(info.VersionGuid))
                    {
                        try
                        {
                            SubmitVersion(info, uploadResult);
                        }
                        catch (ServerException e)
                        {
                            // doc guid or version not found
                            if (e.ServerCode == ServerCodes.DOCUMENT_DOESNT_EXIST || e.ServerCode == 319)
                            {
                                SubmitIfNew(info, uploadResult);
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                    else
                    {
                        SubmitIfNew(info, uploadResult);
                    }
                }

                //at conflict
                int retry = 0;
                int renameRetries = 0;
                bool shouldContinue = true;
                var oldNames = new List<string>();
                while ((uploadResult.Status == UploadStatus.AlreadyExists || uploadResult.Status == UploadStatus.FileLocked || uploadResult.Status == UploadStatus.NoPermissions) && shouldContinue)
                {
                    try
                    {
                        oldNames.Add(info.DocumentName);
                        if (OnConflictOccured != null)
                        {
                            shouldContinue = OnConflictOccured(this, info, uploadResult.Status, localPath, m_Session.ActiveEmail, ref retry);
                        }
                        else
                        {
                            shouldContinue = SyncConflictOccured(info, m_Session.ActiveEmail, ref localPath, ref retry, oldNames);
                        }

                        if (!shouldContinue)
                        {
                            break;
                        }

                        if (uploadResult.Status == UploadStatus.AlreadyExists || uploadResult.Status == UploadStatus.FileLocked)
                        {
                            SubmitConflicted(info, uploadResult);
                        }
                        else
                        {
                            // permissions
                            SubmitIfNew(info, uploadResult);
                        }
                    }
                    catch (IOException e)
                    {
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
                info.LocalPath = localPath;
            }
            catch (Exception e)
            {
                ex = e;
                HandleUploadException(e, uploadResult, out errorMessage, localPath);
            }
            finally
            {
                m_Session.SafeIsUploading = false;
            }

            RaiseConflictedResult(new FileRequestData(originalLocalPath, info.Key, info.DocumentName, info.DeviceType), uploadResult, ex);
            return uploadResult;
        }

        /// <summary>
        /// Uploads a buffer as a new version of a room document (VersionGuid set) or as a
        /// conflicted copy of it; a clash renames the copy " - Conflicted (email)(n)" until the
        /// server takes it.
        /// </summary>
        public UploadResult UpdateWSDocumentBuffer(IUpdateToRoomBufferInfo info)
        {
            string errorMessage = null;
            UploadResult uploadResult = new UploadResult();
            Exception exp = null;
            try
            {
                m_Session.SafeIsUploading = true;
                Logger.Log.Info("attempting to upload the file {0}", info.DocumentGuid);
                info.ContentGuid = GetNewGuidForDocument();
                uploadResult.GUID = info.ContentGuid;
                UploadBuffer(info.ContentGuid, info.DocumentName, info.Buffer, info.DeviceType, null);
                uploadResult.Status = UploadStatus.Converting;

                WaitForConversion(new FileRequestData(info.ContentGuid, null, info.DocumentName, info.DeviceType), uploadResult);

                if (IsUploaded(uploadResult))
                {
                    if (!string.IsNullOrEmpty(info.VersionGuid))
                    {
                        SubmitVersion(info, uploadResult);
                    }
                    else
                    {
                        SubmitConflicted(info, uploadResult);
                    }
                }

                //at conflict
                if (uploadResult.Status == UploadStatus.AlreadyExists || uploadResult.Status == UploadStatus.FileLocked)
                {
                    info.DocumentName = ConflictedName(info.DocumentName, m_Session.ActiveEmail);
                    string newDocumentName = info.DocumentName;
                    SubmitConflicted(info, uploadResult);

                    var renameCount = 1;
                    while (uploadResult.Status == UploadStatus.AlreadyExists || uploadResult.Status == UploadStatus.FileLocked)
                    {
                        newDocumentName = Path.GetFileNameWithoutExtension(newDocumentName);
                        string s = "(" + renameCount + ")";
                        if (newDocumentName.EndsWith(s))
                        {
                            newDocumentName = newDocumentName.Remove(newDocumentName.Length - s.Length);
                        }
                        renameCount++;
                        newDocumentName += "(" + renameCount + ")" + Path.GetExtension(info.DocumentName);
                        info.DocumentName = newDocumentName;
                        SubmitConflicted(info, uploadResult);
                    }
                }
                //end of conflict
            }
            catch (Exception e)
            {
                exp = e;
                HandleUploadException(e, uploadResult, out errorMessage, info.DocumentGuid);
            }
            finally
            {
                m_Session.SafeIsUploading = false;
            }

            RaiseConflictedResult(new FileRequestData(info.DocumentGuid, null, info.DocumentName, info.DeviceType), uploadResult, exp);
            return uploadResult;
        }

        public void UpdateDocumentTags(int roomId, string docId, ITags uploadTags)
        {
            Logger.Log.Info("Post: Starting to update tags for document {0}", docId);
            string url = m_Session.Connection.ServerApiUrl + string.Format("/rooms/{0}/documents/tag", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            string json = new UpdateDocumentTagsRequest(docId, uploadTags).ToString();
            wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }

        public void UpdateDocumentClassification(int roomId, string guid, string classification)
        {
            Logger.Log.Info("Post: change classification to: {0} for document: {1}", classification, guid);
            string url = m_Session.Connection.ServerApiUrl + string.Format("/rooms/{0}/documents/classification/set", roomId);
            DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            string json = new SetClassificationRequest(new List<string> { guid }, classification).ToString();
            wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
        }
        #endregion

        #region Private
        private static bool IsUploaded(UploadResult uploadResult)
        {
            return uploadResult.Status != UploadStatus.ConversionFailed
                && uploadResult.Status != UploadStatus.NetworkError
                && uploadResult.Status != UploadStatus.Canceled;
        }

        /// <summary>
        /// Sends the content under uploadResult.GUID (whole from localPath, or in chunks from
        /// chunkedPath), then waits while the server converts it.
        /// </summary>
        private void UploadAndProcessDocument(string localPath, string chunkedPath, string destinationName, IUploadKey key, string targetPath, DeviceType deviceType, bool calcHash, UploadResult uploadResult)
        {
            var fileRequestData = new FileRequestData(localPath, key, destinationName, deviceType, targetPath ?? string.Empty, calcHash);
            if (Kill)
            {
                uploadResult.Status = UploadStatus.Canceled;
                return;
            }

            m_TotalSent = 0;
            Logger.Log.Trace("Post: Starting to upload document {0}", localPath);
            uploadResult.Status = UploadStatus.Uploading;
            ReportStatus(fileRequestData, 0, uploadResult.Status);

            string contentGuid = uploadResult.GUID;
            if (!string.IsNullOrEmpty(chunkedPath))
            {
                UploadDocumentInChunks(fileRequestData, chunkedPath, contentGuid);
            }
            else
            {
                if (!File.Exists(localPath))
                {
                    throw new CannotFindFileException();
                }
                m_TotalSize = new FileInfo(localPath).Length;
                string url = m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}/upload", contentGuid);
                DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                using (HttpWebResponse resp = wreq.HttpGetWebResponse(url, RequestMethod.Post, fileRequestData, this, APIVersion.APIV2))
                {
                }
                if (!Kill)
                {
                    UploadCompleted(contentGuid);
                }
            }

            if (Kill)
            {
                uploadResult.Status = UploadStatus.Canceled;
                return;
            }

            Logger.Log.Trace("Post: Upload completed, Waiting while server converting document {0}", localPath);
            uploadResult.Status = UploadStatus.Converting;
            WaitForConversion(fileRequestData, uploadResult);
        }

        /// <summary>
        /// Sends the parts of the file that the server does not hold yet, each at its offset.
        /// </summary>
        private void UploadDocumentInChunks(FileRequestData fileRequestData, string uploadFileName, string contentGuid)
        {
            FileInfo fileInfo = new FileInfo(uploadFileName);
            if (!fileInfo.Exists)
            {
                throw new CannotFindFileException();
            }
            m_TotalSize = fileInfo.Length;

            string url = m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}/chunks", contentGuid);
            DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            var uploaded = ChunksResponseJson.CreateFromJson(wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, string.Empty, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache));
            var remainingChunks = FindRemainingChunks(uploaded == null ? null : uploaded.Chunks, fileInfo.Length);

            byte[] chunkBuffer = new byte[CHUNK_SIZE];
            using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                foreach (var chunk in remainingChunks)
                {
                    long start = chunk.Start;
                    long remaining = chunk.Size;
                    stream.Position = start;
                    int amountRead = stream.Read(chunkBuffer, 0, (int)Math.Min(remaining, chunkBuffer.Length));
                    while (amountRead != 0 && !Kill)
                    {
                        string uploadUrl = m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}/upload", contentGuid);
                        var request = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                        using (request.HttpGetWebResponse(uploadUrl, RequestMethod.Post, fileRequestData.FileTargetName, chunkBuffer, amountRead, -1, start, fileRequestData.DeviceType, 300, null, APIVersion.APIV2))
                        {
                        }
                        OnProgressChanged(fileRequestData, m_TotalSize, amountRead);

                        start += amountRead;
                        remaining -= amountRead;
                        amountRead = stream.Read(chunkBuffer, 0, (int)Math.Min(remaining, chunkBuffer.Length));
                    }
                }
            }

            // On cancel the server is not told the content is whole.
            if (Kill)
            {
                return;
            }

            if (fileRequestData.CalcHash)
            {
                using (var algo = HashAlgorithmHelper.CreateHashAlgorithm())
                using (FileStream stream = fileInfo.OpenRead())
                {
                    Hash = Convert.ToBase64String(algo.ComputeHash(stream));
                }
            }

            UploadCompleted(contentGuid);
        }

        /// <summary>
        /// The byte ranges of a file of fileSize that are not among the stored chunks.
        /// </summary>
        private List<Chunk> FindRemainingChunks(List<Chunk> uploadedChunks, long fileSize)
        {
            var remainingChunks = new List<Chunk>();
            if (uploadedChunks == null || uploadedChunks.Count == 0)
            {
                remainingChunks.Add(new Chunk(0, fileSize));
                return remainingChunks;
            }

            // Bytes already on the server count as sent.
            m_TotalSent += uploadedChunks.Sum(x => x.Size);
            long end = 0;
            foreach (var chunk in uploadedChunks.OrderBy(x => x.Start))
            {
                if (chunk.Start > end)
                {
                    remainingChunks.Add(new Chunk(end, chunk.Start - end));
                }
                end = Math.Max(end, chunk.Start + chunk.Size);
            }
            if (end < fileSize)
            {
                remainingChunks.Add(new Chunk(end, fileSize - end));
            }
            return remainingChunks;
        }

        private void UploadBuffer(string contentGuid, string documentName, byte[] buffer, DeviceType deviceType, MailInfo mailInfo)
        {
            m_TotalSent = 0;
            m_TotalSize = buffer.Length;
            string url = m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}/upload", contentGuid);
            DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            using (wreq.HttpGetWebResponse(url, RequestMethod.Post, documentName, buffer, buffer.Length, -1, 0, deviceType, 300, this, APIVersion.APIV2, mailInfo))
            {
            }
            UploadCompleted(contentGuid);
        }

        private void UploadCompleted(string contentGuid)
        {
            try
            {
                string url = m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}/upload/completed", contentGuid);
                DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, string.Empty, "application/json", 60, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            }
            catch (ServerException e)
            {
                // already uploaded: the content is whole
                if (e.ServerCode != ServerCodes.ALREADY_UPLOADED)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Polls the content every 2 seconds until the server leaves IN_PROGRESS, Kill is set or
        /// MaximumTimeoutForUpload (seconds) passes.
        /// </summary>
        private void WaitForConversion(IFileRequestData fileRequestData, UploadResult uploadResult)
        {
            DateTime codeStartTime = DateTime.Now;
            bool firstIteration = true;
            string contentGuid = uploadResult.GUID;
            while (uploadResult.Status == UploadStatus.Converting && !Kill)
            {
                if (!firstIteration)
                {
                    Thread.Sleep(2000);
                }
                string url = m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}", contentGuid);
                DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Get, APIVersion.APIV2, RequestCacheLevel.BypassCache);
                ParseDocStatus(new ServerDocStatus(content), uploadResult);
                uploadResult.fullDocInfo = DocumentInfo.CreateFromJson(content);

                if ((DateTime.Now - codeStartTime).TotalSeconds > Settings.Portable.GetIntSafe("MaximumTimeoutForUpload", 6000))
                {
                    uploadResult.Status = UploadStatus.ConversionFailed;
                    Logger.Log.Info("Conversion failed because of a timeout for document {0}", contentGuid);
                }
                firstIteration = false;
            }

            if (Kill)
            {
                uploadResult.Status = UploadStatus.Canceled;
            }
            else if (uploadResult.Status != UploadStatus.ConversionFailed)
            {
                ReportStatus(fileRequestData, 0, UploadStatus.AfterConversionBeforeSubmit);
            }
        }

        private void SubmitVersion(ISubmitVersionInfo info, UploadResult uploadResult)
        {
            try
            {
                string url = m_Session.Connection.ServerApiUrl + "/rooms/documents/submitVersion";
                string json = new SubmitVersionRequest(info, true).ToString();
                SubmitRoomDocument(url, json, uploadResult);
            }
            catch (ServerException e)
            {
                // 308 and 13350 go back to the conflict loop of the caller.
                if (e.ServerCode == ServerCodes.DOCUMENT_NAME_ALREADY_EXISTS)
                {
                    uploadResult.Status = UploadStatus.AlreadyExists;
                }
                else if (e.ServerCode == 13350)
                {
                    uploadResult.Status = UploadStatus.FileLocked;
                }
                else
                {
                    throw;
                }
            }
        }

        private void SubmitIfNew(IUpdateToRoomInfo info, UploadResult uploadResult)
        {
            try
            {
                string url = m_Session.Connection.ServerApiUrl + string.Format("/rooms/{0}/documents/submitIfNew", info.DataRoomID);
                string json = new SubmitIfNewRequest(info, true).ToString();
                SubmitRoomDocument(url, json, uploadResult);
            }
            catch (ServerException e)
            {
                if (e.ServerCode == ServerCodes.DOCUMENT_NAME_ALREADY_EXISTS)
                {
                    uploadResult.Status = UploadStatus.AlreadyExists;
                }
                else if (e.ServerCode == 104)
                {
                    uploadResult.Status = UploadStatus.NoPermissions;
                }
                else
                {
                    throw;
                }
            }
        }

        private void SubmitConflicted(ISubmitConflictedInfo info, UploadResult uploadResult)
        {
            try
            {
                string url = m_Session.Connection.ServerApiUrl + "/rooms/documents/submitConflicted";
                string json = new SubmitConflictedRequest(info, true).ToString();
                SubmitRoomDocument(url, json, uploadResult);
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

        /// <summary>
        /// Posts a submit whose answer is the submitted document.
        /// </summary>
        private void SubmitRoomDocument(string url, string json, UploadResult uploadResult)
        {
            DalmeDexRequest wreq = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            string content = wreq.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json, "application/json", 300, APIVersion.APIV2, RequestCacheLevel.BypassCache);
            ParseDocStatus(new ServerDocStatus(content), uploadResult);
            uploadResult.fullDocInfo = DocumentInfo.CreateFromJson(content);
            uploadResult.Status = UploadStatus.Completed;
        }

        private void ParseSubmitResponse(SubmitDocumentResponse response, UploadResult uploadResult)
        {
            ParseDocStatus(response, uploadResult);
            uploadResult.fullDocInfo = m_Session.GetDocumentInfo(uploadResult.GUID);
            uploadResult.Status = UploadStatus.Completed;
        }

        /// <summary>
        /// Maps the server document state onto UploadStatus and copies the document's identity
        /// and URLs into the result.
        /// </summary>
        private static void ParseDocStatus(ServerDocStatus status, UploadResult result)
        {
            switch (status.DocumentState)
            {
                case "READY":
                    result.Status = UploadStatus.Ready;
                    break;
                case "COMPLETED":
                    result.Status = UploadStatus.Completed;
                    break;
                case "ERROR":
                    result.Status = UploadStatus.ConversionFailed;
                    break;
                case "IN_PROGRESS":
                    result.Status = UploadStatus.Converting;
                    break;
                default:
                    result.Status = UploadStatus.Unknown;
                    break;
            }
            int statusCode;
            if (int.TryParse(status.StatusCode, out statusCode))
            {
                result.StatusCode = statusCode;
            }
            if (!string.IsNullOrEmpty(status.UID))
            {
                result.GUID = status.UID;
            }
            result.Filename = status.Filename ?? string.Empty;
            result.PreviewUri = status.PreviewUrl ?? string.Empty;
            result.Uri = status.Uri ?? string.Empty;
            result.ViewerUri = status.ViewerUri ?? string.Empty;
            result.Type = status.Type ?? string.Empty;
            result.ErrorMessage = status.ErrorText ?? string.Empty;
            result.OpenToAnyone = status.OpenToAnyone;
            result.SupportedFileType = status.SupportedFileType;
        }

        /// <summary>
        /// Turns an upload exception into an UploadStatus and a message. Server errors are first
        /// classed by HTTP status; a JSON body's server code then overrides that.
        /// </summary>
        private void HandleUploadException(Exception e, UploadResult uploadResult, out string errorMessage, string fileName)
        {
            if (e is ServerException)
            {
                ServerException serverException = e as ServerException;
                Logger.Log.ErrorException("ServerException while uploading document " + fileName, serverException);
                errorMessage = serverException.Message;
                HttpStatusCode statusCode = serverException.WebExInfo.StatusCode;
                if (statusCode == HttpStatusCode.Unauthorized || statusCode == HttpStatusCode.InternalServerError || statusCode == HttpStatusCode.BadRequest || statusCode == HttpStatusCode.Forbidden)
                {
                    uploadResult.Status = UploadStatus.ConversionFailed;
                }
                else
                {
                    uploadResult.Status = UploadStatus.NetworkError;
                }
                uploadResult.ErrorMessage = serverException.ToString();

                if (serverException.WebExInfo.ContentType == "application/json")
                {
                    errorMessage = serverException.ServerMessage;
                    uploadResult.StatusCode = serverException.ServerCode;
                    switch (serverException.ServerCode)
                    {
                        case 104: // user has no permissions to edit this document
                            uploadResult.Status = UploadStatus.NoPermissions;
                            break;
                        case ServerCodes.DOCUMENT_NAME_ALREADY_EXISTS:
                            uploadResult.Status = UploadStatus.AlreadyExists;
                            break;
                        case ServerCodes.DOCUMENT_NOT_IN_A_CORRECT_ROOM:
                            uploadResult.Status = UploadStatus.DocumentNotInCorrectRoom;
                            break;
                        case ServerCodes.SEALED_WITH_NOT_EXISTING_KEY:
                            uploadResult.Status = UploadStatus.SealedWithWrongKey;
                            break;
                        case ServerCodes.CONTENT_IS_EMPTY:
                            uploadResult.Status = UploadStatus.ContentEmpty;
                            break;
                        case ServerCodes.NO_SECURE_TRANSFER_ALLOWED:
                            uploadResult.Status = UploadStatus.NoSecureTransfer;
                            break;
                        case ServerCodes.ALREADY_EXISTS_UNSEALED:
                            uploadResult.Status = UploadStatus.AlreadyExistsUnsealed;
                            break;
                        case ServerCodes.ROOM_DOESNT_EXIST:
                            uploadResult.Status = UploadStatus.WSDoesntExist;
                            break;
                        case ServerCodes.REJECTED_BY_DLP:
                            uploadResult.Status = UploadStatus.RejectedByDLP;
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
                    }
                }
            }
            else if (e is CannotFindFileException)
            {
                errorMessage = "Uploader can't upload the file because it can't be found: " + fileName;
                Logger.Log.ErrorException(errorMessage, e);
                uploadResult.Status = UploadStatus.ConversionFailed;
            }
            else
            {
                // BaseException wraps the real cause.
                var internalEx = e;
                if (e is BaseException && (e as BaseException).InternalException != null)
                {
                    internalEx = (e as BaseException).InternalException;
                }
                errorMessage = internalEx.Message;
                Logger.Log.ErrorException("Exception while uploading document " + fileName, internalEx);
                if (Marshal.GetHRForException(internalEx) == ERROR_SHARING_VIOLATION)
                {
                    uploadResult.Status = UploadStatus.FileLocked;
                }
                else if (internalEx is ThreadAbortException)
                {
                    uploadResult.Status = UploadStatus.Canceled;
                }
                else if (internalEx is SocketException || internalEx is WebException ||
                         (internalEx is IOException && internalEx.InnerException is SocketException))
                {
                    uploadResult.Status = UploadStatus.NetworkError;
                }
                else
                {
                    uploadResult.Status = UploadStatus.ConversionFailed;
                }
            }
            uploadResult.ErrorMessage = errorMessage ?? string.Empty;
        }

        private void RaiseResult(IFileRequestData fileRequestData, UploadResult uploadResult, string errorMessage)
        {
            if (uploadResult.Status == UploadStatus.Completed)
            {
                OnUploadCompleted?.Invoke(this, fileRequestData, uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
            }
            else
            {
                OnUploadFailed?.Invoke(this, fileRequestData, errorMessage, uploadResult.Status);
            }
        }

        private void RaiseConflictedResult(IFileRequestData fileRequestData, UploadResult uploadResult, Exception ex)
        {
            if (uploadResult.Status == UploadStatus.Completed)
            {
                OnUploadCompleted?.Invoke(this, fileRequestData, uploadResult.GUID, uploadResult.Uri, uploadResult.PreviewUri, uploadResult);
            }
            else if (OnConflictedUploadFailed != null)
            {
                if (Kill)
                {
                    uploadResult.Status = UploadStatus.Canceled;
                }
                OnConflictedUploadFailed(this, fileRequestData, ex, uploadResult.Status);
            }
        }

        /// <summary>
        /// Replaces characters that are illegal in file names with '_', so an email address can go
        /// into a conflict file name.
        /// </summary>
        private static string EscAddress(string p)
        {
            return (p ?? string.Empty).Replace('*', '_')
                    .Replace('/', '_')
                    .Replace('?', '_')
                    .Replace('|', '_')
                    .Replace('\\', '_');
        }

        /// <summary>
        /// "Plan.docx" becomes "Plan - Conflicted (a@b.com).docx"; an earlier conflict suffix is
        /// dropped first.
        /// </summary>
        private static string ConflictedName(string documentName, string emailAddress)
        {
            int conflictIndex = documentName.LastIndexOf(" - Conflicted (");
            if (conflictIndex > 0)
            {
                documentName = documentName.Remove(conflictIndex) + Path.GetExtension(documentName);
            }
            return Path.GetFileNameWithoutExtension(documentName)
                + string.Format(CONFLICT_TEXT, EscAddress(emailAddress))
                + Path.GetExtension(documentName);
        }

        /// <summary>
        /// The built-in conflict handling: renames the local file (unless Office holds it open)
        /// and the document to a conflicted name no file or earlier try has, adding "(n)".
        /// </summary>
        private bool SyncConflictOccured(IUpdateToRoomInfo info, string emailAddress, ref string localPath, ref int attempt, List<string> oldNames)
        {
            FileInfo fi = new FileInfo(localPath);
            string newDocumentName = ConflictedName(info.DocumentName, emailAddress);
            string newFilePath = Path.Combine(Path.GetDirectoryName(localPath), newDocumentName);
            while (File.Exists(newFilePath) || oldNames.Contains(newDocumentName, StringComparer.InvariantCultureIgnoreCase))
            {
                newDocumentName = Path.GetFileNameWithoutExtension(newDocumentName);
                string s = "(" + attempt + ")";
                if (newDocumentName.EndsWith(s))
                {
                    newDocumentName = newDocumentName.Remove(newDocumentName.Length - s.Length);
                }
                attempt++;
                newDocumentName += "(" + attempt + ")" + Path.GetExtension(localPath);
                newFilePath = Path.Combine(Path.GetDirectoryName(localPath), newDocumentName);
            }
            Logger.Log.Debug("About to move {0} to {1}", localPath, newFilePath);
            if (info.IgnoreOnceFiles != null)
            {
                info.IgnoreOnceFiles.AddRenameIgnore(newFilePath);
            }
            try
            {
                if (IsFileRenameAllowed(fi))
                {
                    fi.MoveTo(newFilePath);
                    localPath = newFilePath;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.WarnException("Failed to rename the conflicted file " + localPath + ", file might be locked by Office", ex);
            }

            info.DocumentName = newDocumentName;
            return true;
        }

        /// <summary>
        /// Office keeps a "~$" lock file next to an open document; such a document is not renamed.
        /// </summary>
        private static bool IsFileRenameAllowed(FileInfo fi)
        {
            try
            {
                foreach (var lockFile in Directory.GetFiles(fi.DirectoryName, OFFICE_LOCK_FILE_PREFIX + "*"))
                {
                    if (fi.Name.EndsWith(Path.GetFileName(lockFile).Substring(OFFICE_LOCK_FILE_PREFIX.Length), StringComparison.InvariantCultureIgnoreCase)
                        && !fi.Name.StartsWith(OFFICE_LOCK_FILE_PREFIX))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
        #endregion

        #region Progress
        public void ReportStatus(IFileRequestData fileRequestData, int progress, UploadStatus status)
        {
            OnUploadProgressChanged?.Invoke(this, fileRequestData, progress, status);
        }

        /// <summary>
        /// Adds this piece to the bytes sent and reports it; once all bytes are sent the state is
        /// Converting. Calls without request data are not counted.
        /// </summary>
        public void OnProgressChanged(IFileRequestData fileRequestData, long totalBytes, int sentBytes)
        {
            if (fileRequestData == null) { return; }
            m_TotalSent += sentBytes;
            if (OnUploadProgressChanged != null)
            {
                OnUploadProgressChanged(this, fileRequestData, sentBytes, m_TotalSent < totalBytes ? UploadStatus.Uploading : UploadStatus.Converting);
            }
        }
        #endregion
    }
}
