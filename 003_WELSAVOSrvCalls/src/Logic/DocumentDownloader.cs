/*
 * Downloads documents from the server over HTTP, either into files on disk or into memory, and
 * reports each download through progress, completion and failure events. The file methods stream
 * the response into a hidden temporary file, in two of them throttled to a per-second byte limit
 * taken from the session, optionally hashing the bytes on the way. They then unhide the file and
 * move it onto the destination, deleting any existing file first and raising write events around
 * the move. The in-memory methods copy the body into a MemoryStream and return its bytes. All
 * methods share one interrupt flag that stops pending and running downloads, and every reported
 * chunk updates the RemainingBytes figure exposed through IProgressChanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using WELSAVO.HTTP.JSON;
using WELSAVO.HTTP.Logic;
using WELSAVO.Interfaces;
using System.Net.NetworkInformation;
using System.Net.Cache;
using System.Linq;

namespace WELSAVO.SrvCalls.Logic
{
    /// <summary>
    /// Class for downloading documents from the server.
    /// </summary>
    public class DocumentDownloader : IProgressChanged
    {
        #region members

        /// <summary>
        /// Session that supplies the connection, SID and server API URL used to build every request
        /// URL and request object here; it also provides the optional download limit read by
        /// GetDownloadLimit.
        /// </summary>
        private ApiSession m_Session;
        /// <summary>
        /// boolean indicating whether a download was interrupted
        /// </summary>
        private bool m_Interrupted;

        /// <summary>
        /// long tracking how much data is left to download until completion
        /// </summary>
        private long m_TotalRemaining;

        /// <summary>
        /// total size we need to receive
        /// </summary>
        private long m_TotalSize;

        /// <summary>
        /// Running count of bytes passed to ReportProgress by every download on this instance; the
        /// TotalReceived setter derives RemainingBytes from it and m_TotalSize.
        /// </summary>
        private long m_TotalReceived;
        /// <summary>
        /// temporary files extension - when download is complete, remove extension
        /// </summary>
        public const string TEMP_EXTENSION = ".partial";

        #endregion


        #region API implementation

        #region IDownloader

        /// <summary>
        /// event to fire thread safe messages about progress
        /// </summary>
        public event DownloadDocumentEventHandler DownloadProgressChanged;

        /// <summary>
        /// event to fire when a download fails
        /// </summary>
        public event DownloadDocumentEventHandler DownloadFailed;

        /// <summary>
        /// event to fire when a download completes
        /// </summary>
        public event DownloadDocumentEventHandler DownloadCompleted;

        /// <summary>
        /// event fired before a file is overwritten
        /// </summary>
        public event FileWriteEventHandler BeforeFileOverwrite;

        /// <summary>
        /// event fired after a file has been written
        /// </summary>
        public event FileWriteEventHandler AfterFileWrite;

        /// <summary>
        /// event fired before a file is written
        /// </summary>
        public event FileWriteEventHandlerEx BeforeFileWrite;

        #endregion

        #endregion

        /// <summary>
        /// Guards m_TotalRemaining so that reads and writes of the 64-bit value through
        /// RemainingBytes happen whole, under one lock.
        /// </summary>
        private object m_RemainingLock = new object();
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="session">the session object</param>
        public DocumentDownloader(ApiSession session)
        {
            // The session is stored as given; GetDownloadLimit tolerates a null session, but the
            // download methods dereference it to build their URLs.
            m_Session = session;
        }

        /// <summary>
        /// Downloads a full annotation PDF file from the server by doc id.
        /// </summary>
        /// <param name="docId">the document id</param>
        /// <param name="destinationPath">the full path to where the file should be saved</param>
        public void DownloadAnnotationsPDF(string docId, string destinationPath)
        {
            // Once Interrupt has run, the flag stays set for this instance, so this method returns
            // at once and, unlike DownloadFileById, raises no failure event.
            if (m_Interrupted) return;
            Logger.Log.Debug(string.Format("Starting download of annotations pdf for {0} from thread {1}", docId, Thread.CurrentThread.ManagedThreadId));
            // The temp file is either a new file from the system temp folder or the destination
            // plus .partial beside it, depending on the DownloadToTmp setting; it is chosen before
            // the try so the catch can delete it.
            string tempFilePath = Settings.Default.DownloadToTmp ? Path.GetTempFileName() : destinationPath + TEMP_EXTENSION;
            try
            {
                string url = m_Session.Connection.ServerApiUrl + "/documents/" + docId + "/download/PDF";
                var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                // The downloader passes itself as the progress listener, but its OnProgressChanged
                // is empty, so progress is reported from the read loop below instead.
                HttpWebResponse resp = session.HttpGetWebResponse(url, RequestMethod.Get, null, this);
                int totalRead = 0;
                // A null response is not an exception; the else branch reports failure with a
                // BaseException and leaves no temp file behind.
                if (resp != null)
                {
                    using (resp)
                    {
                        Logger.Log.Debug(string.Format("Got full response response on download request for {0} from thread {1}", docId, Thread.CurrentThread.ManagedThreadId));
                        string filename = (resp.Headers["Content-Disposition"]).Substring(21).Trim(new char[] { '"' });
                        int ind = filename.IndexOf('"');
                        if (ind > -1)
                        {
                            filename = filename.Substring(0, ind);
                        }
                        using (BinaryReader reader = new BinaryReader(resp.GetResponseStream()))
                        {
                            // Buffer size comes from the portable settings, with 4000 passed as
                            // the fallback; it is the upper bound of each Read call.
                            byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize",4000)];
                            // Seeding read with 1 lets the loop make its first Read; a Read that
                            // returns 0 marks the end of the response stream and ends the loop.
                            int read = 1;

                            using (BinaryWriter writer = new BinaryWriter(File.Create(tempFilePath)))
                            {
                                // The file stays hidden while it is being written; the attribute
                                // is cleared just before the file is moved onto the destination.
                                File.SetAttributes(tempFilePath, FileAttributes.Hidden);
                                // limit is the number of bytes allowed per one-second window and
                                // remaining is what is left of the current window; with no session
                                // limit both start at Int32.MaxValue and every read asks for a
                                // full buffer.
                                int limit = GetDownloadLimit();
                                int remaining = limit;

                                DateTime lastChangeAt = DateTime.Now;
                                DateTime lastLimitCheck = DateTime.Now;

                                while (read != 0 && !m_Interrupted)
                                {
                                    // Example with limit 10000 and a 4000-byte buffer: reads ask
                                    // for 4000, 4000, then 2000, which brings remaining to 0 and
                                    // triggers the one-second sleep. Read may return fewer bytes
                                    // than asked, so remaining drops only by what actually
                                    // arrived.
                                    int toRead = Math.Min(remaining, buffer.Length);

                                    read = reader.Read(buffer, 0, toRead);
                                    totalRead += read;
                                    writer.Write(buffer, 0, read);

                                    remaining -= read;

                                    ReportProgress(docId, string.Empty, 0, read);
                                    // When a second has passed since the window began, a new
                                    // window starts with the full allowance, even if the old one
                                    // was not used up.
                                    if ((DateTime.Now - lastChangeAt).TotalSeconds >= 1)
                                    {
                                        lastChangeAt = DateTime.Now;
                                        remaining = limit;
                                    }
                                    // The allowance is spent inside the window, so the thread
                                    // sleeps a full second and then starts a fresh window, which
                                    // holds the rate to about limit bytes per second.
                                    if (remaining <= 0)
                                    {
                                        Thread.Sleep(1000);
                                        lastChangeAt = DateTime.Now;
                                        remaining = limit;
                                    }
                                    // The limit is re-read from the session at most once every
                                    // five seconds, so a changed limit takes effect while the
                                    // download is still running.
                                    if ((DateTime.Now - lastLimitCheck).TotalSeconds >= 5)
                                    {
                                        lastLimitCheck = DateTime.Now;
                                        limit = GetDownloadLimit();
                                    }
                                }
                                writer.Close();
                            }
                            // On interrupt the request is aborted once the writer has closed the
                            // temp file and the loop has stopped early.
                            if (m_Interrupted)
                            {
                                session.Abort();
                            }
                        }
                    }
                    if (m_Interrupted)
                    {
                        // Thrown inside the try so that the catch below reports the failure and
                        // deletes the partial temp file.
                        throw new DownloadInterruptedException();
                    }
                    // BeforeFileWrite gets both the temp path and the destination path while the
                    // data is complete but not yet in place.
                    RaiseBeforeWriteEvent(tempFilePath, destinationPath);
                    // File.Move fails when the target already exists, so the else branch deletes
                    // an existing destination first, after BeforeFileOverwrite has been raised.
                    if (!File.Exists(destinationPath))
                    {
                        File.SetAttributes(tempFilePath, File.GetAttributes(tempFilePath) & ~FileAttributes.Hidden);

                        // AfterFileWrite receives the temp path rather than the destination,
                        // because it is raised before the move.
                        RaiseAfterFileWriteEvent(tempFilePath);
                        File.Move(tempFilePath, destinationPath);
                    }
                    else
                    {
                        RaiseBeforeFileOverwriteEvent(destinationPath);

                        FileInfo destinationFileInfo = new FileInfo(destinationPath);

                        File.SetAttributes(tempFilePath, File.GetAttributes(tempFilePath) & ~FileAttributes.Hidden);

                        Logger.Log.Debug(string.Format("About to delete {0}", destinationPath));
                        destinationFileInfo.Delete();

                        RaiseAfterFileWriteEvent(tempFilePath);
                        File.Move(tempFilePath, destinationPath);
                    }
                    // This PDF is reported with realFile false, a blank name and room id 0;
                    // totalRead is the byte count of the whole body.
                    ReportSucceeded(docId, string.Empty, 0, totalRead, false);
                }
                else
                {
                    Logger.Log.Debug(string.Format("Got null response on download request for {0} from thread {1}", destinationPath, Thread.CurrentThread.ManagedThreadId));
                    ReportFailed(docId, string.Empty, 0, destinationPath, new BaseException("Failed to get download response from the server"), false);
                }
            }
            catch (Exception e)
            {
                // Every exception, an interrupt included, ends here. The failure is reported
                // first, then the temp file is removed if it was created; a failed delete is only
                // logged, so it does not replace the reported error.
                ReportFailed(docId, string.Empty, 0, destinationPath, e, false);
                if (File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch (Exception exc)
                    {
                        Logger.Log.ErrorException("Failed to delete partial file", exc);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads a full file from the server by doc id.
        /// </summary>
        /// <param name="docId">the document id</param>
        /// <param name="destinationPath">the full path to where the file should be saved</param>
        /// <param name="name">the file name</param>
        /// <param name="roomId">the room id</param>
        /// <param name="lastUpdateTimeUTC">the last update time of the file in UTC</param>
        public void DownloadFileById(string docId, string name, int roomId, string destinationPath, DateTime lastUpdateTimeUTC, bool createFolderPath = true, bool calcHash = false, DownloadTypes dt = DownloadTypes.File)
        {
            // A progress of 0 is reported before the interrupt check, so listeners see the
            // document start even when it then fails as interrupted.
            ReportProgress(docId, name, roomId, 0);
            HashAlgorithm hashAlgo = null;
            // Unlike DownloadAnnotationsPDF, an earlier interrupt is reported here as a failure,
            // with realFile true.
            if (m_Interrupted)
            {
                ReportFailed(docId, name, roomId, destinationPath, new DownloadInterruptedException(), true);
                return;
            }
            Logger.Log.Debug(string.Format("Starting download of {0} from thread {1}", destinationPath,Thread.CurrentThread.ManagedThreadId));
            // The temp path is fixed from the destination as passed in; if the extension changes
            // below, the .partial file keeps the old name and is then moved to the new one.
            string tempFilePath = Settings.Default.DownloadToTmp ? Path.GetTempFileName() : destinationPath + TEMP_EXTENSION;
            try
            {
                string url = m_Session.Connection.ServerApiUrl + "/documents/download";
                // The document id and download type travel in a JSON body posted to one shared
                // endpoint, not in the URL.
                DownloadDocumentRequest json = new DownloadDocumentRequest(docId, dt);
                string data = json.ToString();
                var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                HttpWebResponse resp = session.HttpGetWebResponse(url, RequestMethod.Post, null, data, null, "application/json", true, 300);
                int totalRead = 0;
                if (resp != null)
                {
                    using (resp)
                    {
                        Logger.Log.Debug(string.Format("Got full response response on download request for {0} from thread {1}", destinationPath, Thread.CurrentThread.ManagedThreadId));
                        // The name is taken from Content-Disposition by skipping its first 21
                        // characters, trimming quotes, then cutting at any quote still inside. A
                        // missing or shorter header throws here, which ends in the catch as a
                        // reported failure.
                        string filename = (resp.Headers["Content-Disposition"]).Substring(21).Trim(new char[] { '"' });
                        int ind = filename.IndexOf('"');
                        if (ind > -1)
                        {
                            filename = filename.Substring(0, ind);
                        }
                        // Only the extension of the server's name is used: a destination of
                        // report.tmp with a server name of report.docx becomes report.docx, while
                        // a server name with no extension leaves the destination as given.
                        if (!string.IsNullOrEmpty(Path.GetExtension(filename)))
                        {
                            destinationPath = Path.ChangeExtension(destinationPath, Path.GetExtension(filename));
                        }
                        using (BinaryReader reader = new BinaryReader(resp.GetResponseStream()))
                        {
                            byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize",4000)];
                            int read = 1;
                            // The destination folder is created before the temp file, even when
                            // the temp file lives elsewhere; callers can turn this off with
                            // createFolderPath set to false.
                            if (createFolderPath && !Directory.Exists(Path.GetDirectoryName(destinationPath)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                            }
                            using (BinaryWriter writer = new BinaryWriter(File.Create(tempFilePath)))
                            {
                                File.SetAttributes(tempFilePath, FileAttributes.Hidden);
                                // The hash is built incrementally from the same chunks that are
                                // written to disk, so it covers exactly the downloaded bytes
                                // without reading the file back.
                                if (calcHash)
                                {
                                    hashAlgo = HashAlgorithmHelper.CreateHashAlgorithm();
                                    hashAlgo.Initialize();
                                }
                                // Same per-second throttle as in DownloadAnnotationsPDF: the
                                // allowance resets each second, a spent allowance costs a
                                // one-second sleep, and the limit is re-read every five seconds.
                                int limit = GetDownloadLimit();
                                int remaining = limit;

                                DateTime lastChangeAt = DateTime.Now;
                                DateTime lastLimitCheck = DateTime.Now;

                                while (read != 0 && !m_Interrupted)
                                {
                                    int toRead = Math.Min(remaining, buffer.Length);

                                    read = reader.Read(buffer, 0, toRead);
                                    totalRead += read;
                                    writer.Write(buffer, 0, read);

                                    remaining -= read;
                                    
                                    if (calcHash)
                                    {
                                        // TransformBlock copies the input into the given output,
                                        // here the same buffer, and the next Read overwrites that
                                        // buffer in any case.
                                        hashAlgo.TransformBlock(buffer, 0, read, buffer, 0);
                                    }
                                    ReportProgress(docId, name, roomId, read);
                                    if ((DateTime.Now - lastChangeAt).TotalSeconds >= 1)
                                    {
                                        lastChangeAt = DateTime.Now;
                                        remaining = limit;
                                    }
                                    if (remaining <= 0)
                                    {
                                        Thread.Sleep(1000);
                                        lastChangeAt = DateTime.Now;
                                        remaining = limit;
                                    }
                                    if ((DateTime.Now - lastLimitCheck).TotalSeconds >= 5)
                                    {
                                        lastLimitCheck = DateTime.Now;
                                        limit = GetDownloadLimit();
                                    }
                                }
                                writer.Close();
                            }
                            if (m_Interrupted)
                            {
                                session.Abort();
                            }
                        }
                    }
                    if (m_Interrupted)
                    {
                        throw new DownloadInterruptedException();
                    }
                    // Finishing with an empty final block completes the hash over all chunks. The
                    // Base64 result is stored in Hash, which keeps its earlier value whenever
                    // calcHash is false.
                    if (calcHash)
                    {
                        byte[] blank = new byte[0];
                        hashAlgo.TransformFinalBlock(blank, 0, 0);
                        byte[] hash = hashAlgo.Hash;
                        Hash = Convert.ToBase64String(hash);
                        hashAlgo.Dispose();
                    }
                    RaiseBeforeWriteEvent(tempFilePath, destinationPath);
                    if (!File.Exists(destinationPath))
                    {
                        // The server's last update time is stamped on the temp file before it is
                        // moved onto the destination.
                        FileInfo fi = new FileInfo(tempFilePath);
                        fi.LastWriteTimeUtc = lastUpdateTimeUTC;

                        File.SetAttributes(tempFilePath, File.GetAttributes(tempFilePath) & ~FileAttributes.Hidden);

                        RaiseAfterFileWriteEvent(tempFilePath);
                        File.Move(tempFilePath, destinationPath);
                    }
                    else
                    {
                        RaiseBeforeFileOverwriteEvent(destinationPath);

                        FileInfo fi = new FileInfo(tempFilePath);
                        FileInfo destinationFileInfo = new FileInfo(destinationPath);
                        fi.LastWriteTimeUtc = lastUpdateTimeUTC;

                        File.SetAttributes(tempFilePath, File.GetAttributes(tempFilePath) & ~FileAttributes.Hidden);

                        Logger.Log.Debug(string.Format("About to delete {0}", destinationPath));
                        // The old file is deleted only after the new data is complete on disk, so
                        // a download that fails earlier leaves the existing file untouched.
                        destinationFileInfo.Delete();

                        RaiseAfterFileWriteEvent(tempFilePath);
                        File.Move(tempFilePath, destinationPath);
                    }
                    // Completion carries the full byte count, with realFile true for a document
                    // download.
                    ReportSucceeded(docId, name, roomId, totalRead, true);
                }
                else
                {
                    Logger.Log.Debug(string.Format("Got null response on download request for {0} from thread {1}", destinationPath, Thread.CurrentThread.ManagedThreadId));
                    ReportFailed(docId, name, roomId, destinationPath, new BaseException("Failed to get download response from the server"), true);
                }
            }
            catch (Exception e)
            {
                ReportFailed(docId, name ,roomId , destinationPath, e, true);
                if (File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch (Exception exc)
                    {
                        Logger.Log.ErrorException("Failed to delete partial file", exc);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads a full file from the server by folder path and name
        /// </summary>
        /// <param name="roomId">the room id</param>
        /// <param name="folderPath">the folder path</param>
        /// <param name="docName">the doc name</param>
        /// <param name="destinationPath">the full path to where the file should be saved</param>
        /// <param name="lastUpdateTime">The last update of the file</param>
        public void DownloadFileByName(int roomId, string folderPath, string docName, string destinationPath, DateTime lastUpdateTime)
        {
            // The id is resolved through the session from the room, folder and name, then
            // downloaded with the default options: folder creation on, no hash and type File.
            string docId = m_Session.GetDocIdFromNameRoomPath(roomId, folderPath, docName);
            DownloadFileById(docId, docName, roomId, destinationPath, lastUpdateTime);
        }

        /// <summary>
        /// Downloads a protected file from the server by doc id.
        /// </summary>
        /// <param name="docId">the document id</param>
        /// <param name="destinationPath">the full path to where the file should be saved</param>
        public void DownloadProtectedFileById(string docId, string destinationPath)
        {
            string name = string.Empty;
            int roomId = 0;
            if (m_Interrupted)
            {
                ReportFailed(docId, name, roomId,destinationPath, new DownloadInterruptedException(), true);
                return;
            }
            Logger.Log.Debug(string.Format("Starting download of {0} from thread {1}", destinationPath, Thread.CurrentThread.ManagedThreadId));
            // Here the temp path always sits beside the destination; the DownloadToTmp setting is
            // not consulted.
            string tempFilePath = destinationPath + TEMP_EXTENSION;
            try
            {
                ReportProgress(docId, name, roomId, 0);
                // This variant sends a GET to a per-document URL and no request body.
                string url = m_Session.Connection.ServerApiUrl + "/documents/" + docId + "/download";
                DownloadDocumentRequest json = new DownloadDocumentRequest(docId);
                string data = json.ToString();
                var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                HttpWebResponse resp = session.HttpGetWebResponse(url, RequestMethod.Get, null, null);
                int totalRead = 0;
                if (resp != null)
                {
                    using (resp)
                    {
                        using (BinaryReader reader = new BinaryReader(resp.GetResponseStream()))
                        {
                            byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize",4000)];
                            int read = 1;
                            // The destination folder is always created when missing; there is no
                            // option to skip this.
                            if (!Directory.Exists(Path.GetDirectoryName(destinationPath)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(destinationPath));
                            }
                            using (BinaryWriter writer = new BinaryWriter(File.Create(tempFilePath)))
                            {
                                File.SetAttributes(tempFilePath, FileAttributes.Hidden);
                                // There is no throttle and no hashing here; every read asks for a
                                // full buffer.
                                while (read != 0 && !m_Interrupted)
                                {
                                    read = reader.Read(buffer, 0, buffer.Length);
                                    totalRead += read;
                                    writer.Write(buffer, 0, read);
                                    ReportProgress(docId, name, roomId, read);
                                }
                                writer.Close();
                            }
                        }
                    }
                    if (m_Interrupted)
                    {
                        throw new DownloadInterruptedException();
                    }
                    // This variant raises no BeforeFileWrite event and does not change the
                    // timestamp; only the overwrite and after-write events are raised around the
                    // move.
                    if (!File.Exists(destinationPath))
                    {
                        FileInfo fi = new FileInfo(tempFilePath);
                        File.SetAttributes(tempFilePath, File.GetAttributes(tempFilePath) & ~FileAttributes.Hidden);

                        RaiseAfterFileWriteEvent(tempFilePath);
                        File.Move(tempFilePath, destinationPath);
                    }
                    else
                    {
                        RaiseBeforeFileOverwriteEvent(destinationPath);

                        FileInfo fi = new FileInfo(tempFilePath);

                        File.SetAttributes(tempFilePath, File.GetAttributes(tempFilePath) & ~FileAttributes.Hidden);

                        File.Delete(destinationPath);

                        RaiseAfterFileWriteEvent(tempFilePath);
                        File.Move(tempFilePath, destinationPath);
                    }
                    ReportSucceeded(docId, name, roomId, totalRead, true);
                }
                else
                {
                    Logger.Log.Debug(string.Format("Got null response on download request for {0} from thread {1}", destinationPath, Thread.CurrentThread.ManagedThreadId));
                    ReportFailed(docId, name, roomId, destinationPath, new BaseException("Failed to get download response from the server"), true);
                }
            }
            catch (Exception e)
            {
                ReportFailed(docId, name, roomId, destinationPath, e, true);
                if (File.Exists(tempFilePath))
                {
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch (Exception exc)
                    {
                        Logger.Log.ErrorException("Failed to delete partial file", exc);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads a protected file from the server to a buffer.
        /// </summary>
        /// <param name="docId"></param>
        /// <returns></returns>
        public byte[] DownloadProtectedFileToBuffer(string docId)
        {
            // Shorthand for DownloadFileToBuffer with the ProtectedFile type.
            return DownloadFileToBuffer(docId, DownloadTypes.ProtectedFile);
        }

        /// <summary>
        /// Posts the same JSON request as DownloadFileById but collects the body in memory. The
        /// result depends on the outcome: null when the instance is already interrupted, an empty
        /// array on any exception including a mid-download interrupt, and also an empty array when
        /// the response is null, because nothing is written to mem.
        /// </summary>
        public byte[] DownloadFileToBuffer(string docId, DownloadTypes dt)
        {
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            string name = string.Empty;
            int roomId = 0;
            if (m_Interrupted)
            {
                ReportFailed(docId, name, roomId, string.Empty, new DownloadInterruptedException(), true);
                return null;
            }
            Logger.Log.Debug(string.Format("Starting download of {0} from thread {1}", docId, Thread.CurrentThread.ManagedThreadId));
            try
            {
                ReportProgress(docId, name,roomId, 0);
                string url = m_Session.Connection.ServerApiUrl + "/documents/download";
                DownloadDocumentRequest json = new DownloadDocumentRequest(docId, dt);
                string data = json.ToString();
                var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                HttpWebResponse resp = session.HttpGetWebResponse(url, RequestMethod.Post, null, data, null, "application/json", true, 300);
                int totalRead = 0;
                if (resp != null)
                {
                    using (resp)
                    {
                        using (BinaryReader reader = new BinaryReader(resp.GetResponseStream()))
                        {
                            byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize",4000)];
                            int read = 1;

                            // Closing the writer also closes mem; MemoryStream.ToArray still works
                            // on a closed stream, and the final return relies on that.
                            using (BinaryWriter writer = new BinaryWriter(mem))
                            {
                                while (read != 0 && !m_Interrupted)
                                {
                                    read = reader.Read(buffer, 0, buffer.Length);
                                    totalRead += read;
                                    writer.Write(buffer, 0, read);
                                    ReportProgress(docId, name,roomId, read);
                                }
                                writer.Close();
                            }
                        }
                    }
                    if (m_Interrupted)
                    {
                        throw new DownloadInterruptedException();
                    }
                    ReportSucceeded(docId, name, roomId, totalRead, true);
                }
                else
                {
                    ReportFailed(docId, name, roomId, string.Empty, new BaseException("Failed to get download response from the server"), true);
                }
            }
            catch (Exception e)
            {
                ReportFailed(docId, name, roomId, string.Empty, e, true);
                return new byte[0];
            }
            finally
            {
                // The finally closes mem on every path, including the early empty-array return in
                // the catch.
                mem.Close();
            }
            return (mem.ToArray());
        }

        /// <summary>
        /// Returns the annotations body as text, or an empty string when there are no annotation
        /// records or the instance is interrupted. Other failures are logged and rethrown, and no
        /// download events are raised.
        /// </summary>
        public string FetchAnnotations(IDocumentInfo docInfo)
        {
            try
            {
                if (docInfo.annotationsList == null || docInfo.annotationsList.annotationRecordJsons.Count == 0)
                {
                    Logger.Log.Warn("Attempted to fetch annotations with blank list");
                    return string.Empty;
                }
                if (m_Interrupted)
                {
                    return string.Empty;
                }
                Logger.Log.Debug(string.Format("Starting download of annotations for document {0} from thread {1}", docInfo.guid, Thread.CurrentThread.ManagedThreadId));
                string url = string.Format("{0}/documents/{1}/annotations/download", m_Session.Connection.ServerApiUrl, docInfo.guid);
                // There is one author entry per annotation record, taken from its
                // annotatingUserAddress in list order; repeated authors are kept.
                List<string> authors = new List<string>(docInfo.annotationsList.annotationRecordJsons.Select(author => author.annotatingUserAddress));
                var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                DownloadAnnotationsRequest json = new DownloadAnnotationsRequest(authors);
                string data = json.ToString();
                var response = session.HttpGetWebResponse(url, RequestMethod.Post, null, data, null, "application/json", true, 300);
                var result = string.Empty;
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    result = reader.ReadToEnd();
                }
                return result;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to fetch annotations", ex);
                throw;
            }
        }

        /// <summary>
        /// Posts a sealed buffer with its file name to the unseal endpoint and returns the response
        /// body, and passes the SP_Lib response header back through spLib. spLib is set to null
        /// first so that it has a value on every return path.
        /// </summary>
        public byte[] UnsealBuffer(byte[] sealedBuffer, string filename, out string spLib)
        {
            spLib = null;
            string url = m_Session.Connection.ServerApiUrl + "/sharepoint/unseal";
            var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            // An earlier interrupt returns null before any request is sent.
            if (m_Interrupted)
            {
                return null;
            }
            // Unlike the download methods, this one has no try and raises no progress or result
            // events, so request and read errors reach the caller directly.
            using (HttpWebResponse response = session.HttpGetWebResponse(url, RequestMethod.Post, filename, sealedBuffer, sealedBuffer.Length, -1L, -1L, DeviceType.MacFinder, 3600, this))
            {
                int totalRead = 0;
                MemoryStream mem = new MemoryStream();
                // With a null response nothing is read: the empty contents of mem are returned and
                // spLib stays null.
                if (response != null)
                {
                    spLib = response.Headers["SP_Lib"];
                    using (BinaryReader reader = new BinaryReader(response.GetResponseStream()))
                    {
                        byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize",4000)];
                        int read = 1;

                        using (BinaryWriter writer = new BinaryWriter(mem))
                        {
                            while (read != 0 && !m_Interrupted)
                            {
                                read = reader.Read(buffer, 0, buffer.Length);
                                totalRead += read;
                                writer.Write(buffer, 0, read);
                            }
                            writer.Close();
                        }
                        // An interrupt during the read throws to the caller after the writer is
                        // closed; the partial bytes in mem are not returned.
                        if (m_Interrupted)
                        {
                            throw new DownloadInterruptedException();
                        }
                    }
                }
                return mem.ToArray();
            }
        }

        /// <summary>
        /// sets the interrupt boolean
        /// </summary>
        public void Interrupt()
        {
            // This is the only place the flag is assigned, so once it is set it is never cleared.
            // The read loops check it between chunks, so an active download stops after its
            // current Read returns.
            m_Interrupted = true;
        }

        /// <summary>
        /// implemented for IProgressChange - no implementation since we calculate in another way
        /// </summary>
        /// <param name="fileRequestData"><see cref="IFileRequestData"/></param>
        /// <param name="totalBytes">total bytes for the request - unavailable</param>
        /// <param name="sentBytes">sent bytes</param>
        public void OnProgressChanged(IFileRequestData fileRequestData, long totalBytes, int sentBytes)
        {

        }

        /// <summary>
        /// <see cref="string"/>
        /// </summary>
        public string Hash
        {
            get; set;
        }

        /// <summary>
        /// <see cref="IProgressChanged"/>
        /// </summary>
        public bool Kill
        {
            // Kill reports the interrupt flag, and assigning it calls Interrupt.
            get { return m_Interrupted; }
            set { Interrupt(); }
        }

        /// <summary>
        /// <see cref="IProgressChanged"/>
        /// </summary>
        public long RemainingBytes
        {
            get 
            { 
                // Both accessors take the same lock, so a reader always sees a whole 64-bit value.
                lock(m_RemainingLock)
                    return m_TotalRemaining; 
            }
            set 
            { 
                lock(m_RemainingLock)
                    m_TotalRemaining = value; 
            }
        }

        public long TotalSize
        {
            set
            {
                // Setting the total resets RemainingBytes to the full size but leaves
                // TotalReceived as it is, so later progress subtracts the running count for the
                // whole instance from this size.
                m_TotalSize = value;
                RemainingBytes = value;
            }
        }

        private long TotalReceived {
            get { return m_TotalReceived; }
            set { 
                m_TotalReceived = value;
                // Example: with TotalSize 10000 and TotalReceived going 0, 4000, 8000,
                // RemainingBytes becomes 10000, 6000, 2000; before TotalSize is set m_TotalSize is
                // 0, so the result is negative.
                RemainingBytes = m_TotalSize - value;
            }
        }

        public void InitPdfConversion(string docId)
        {
            // Asks the server to start an on-demand PDF conversion for the document; the response
            // content is ignored and nothing here waits for the PDF.
            string url =m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}/onDemand/pdf", docId);
            var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            session.HttpWebRequestGetResponseContent(url, RequestMethod.Post);
        }

        public void InitCacheLoad(string docId, int roomId)
        {
            // Posts the room id and document id as JSON to the room cache load endpoint; the
            // response is ignored and no events are raised.
            string url = m_Session.Connection.ServerApiUrl + string.Format("/rooms/cache/load");
            CacheLoadRequest json = new CacheLoadRequest(roomId, docId);
            var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
            session.HttpWebRequestGetResponseContent(url, RequestMethod.Post, json.ToString());
        }

        /// <summary>
        /// Same in-memory flow and return values as DownloadFileToBuffer, but with a GET to the
        /// document's PDF URL and this instance passed as the progress listener.
        /// </summary>
        public byte[] DownloadPDF(string docId)
        {
            System.IO.MemoryStream mem = new System.IO.MemoryStream();
            string name = string.Empty;
            int roomId = 0;
            if (m_Interrupted)
            {
                ReportFailed(docId, name, roomId, string.Empty, new DownloadInterruptedException(), true);
                return null;
            }
            Logger.Log.Debug(string.Format("Starting download of {0} from thread {1}", docId, Thread.CurrentThread.ManagedThreadId));
            try
            {
                ReportProgress(docId, name, roomId, 0);
                string url = m_Session.Connection.ServerApiUrl + string.Format("/documents/{0}/download/PDF",docId);
                var session = new DalmeDexRequest(m_Session.Connection, m_Session.SID, m_Session);
                HttpWebResponse resp = session.HttpGetWebResponse(url, RequestMethod.Get, null, this);
                int totalRead = 0;
                if (resp != null)
                {
                    using (resp)
                    {
                        using (BinaryReader reader = new BinaryReader(resp.GetResponseStream()))
                        {
                            byte[] buffer = new byte[Settings.Portable.GetIntSafe("DownloadBufferSize",4000)];
                            int read = 1;

                            using (BinaryWriter writer = new BinaryWriter(mem))
                            {
                                while (read != 0 && !m_Interrupted)
                                {
                                    read = reader.Read(buffer, 0, buffer.Length);
                                    totalRead += read;
                                    writer.Write(buffer, 0, read);
                                    ReportProgress(docId, name, roomId, read);
                                }
                                writer.Close();
                            }
                        }
                    }
                    if (m_Interrupted)
                    {
                        throw new DownloadInterruptedException();
                    }
                    ReportSucceeded(docId, name, roomId, totalRead, true);
                }
                else
                {
                    ReportFailed(docId, name, roomId, string.Empty, new BaseException("Failed to get download response from the server"), true);
                }
            }
            catch (Exception e)
            {
                ReportFailed(docId, name, roomId, string.Empty, e, true);
                return new byte[0];
            }
            finally
            {
                mem.Close();
            }
            return (mem.ToArray());

        }

        /// <summary>
        /// returns the limit we should apply for download: the value received from the server, or no limit when none was received
        /// </summary>
        /// <returns></returns>
        private int GetDownloadLimit()
        {
            // Int32.MaxValue stands for no limit: Math.Min in the read loops then picks the buffer
            // length, so only an actual session value throttles the download.
            int limit = Int32.MaxValue;
            if (m_Session != null)
            {
                if (m_Session.SyncDownloadLimit.HasValue)
                {
                    limit = m_Session.SyncDownloadLimit.Value;
                }
            }
            return limit;
        }

        #region Event Invocation

        /// <summary>
        /// report about the progress
        /// </summary>
        /// <param name="id">document id</param>
        /// <param name="name">the document name</param>
        /// <param name="roomId">the room id</param>
        /// <param name="progress">current progress</param>
        protected void ReportProgress(string id, string name, int roomId, int progress, bool realFile = true)
        {
            // Every call, the progress-0 start call included, adds to TotalReceived before the
            // event is raised, so RemainingBytes is already updated when listeners run. progress
            // is the size of one chunk, not a running total.
            TotalReceived += progress;
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(this, new DownloadEventArgs(id, name, roomId, progress,realFile));
            }
        }

        /// <summary>
        /// report failed
        /// </summary>
        /// <param name="id">document id</param>
        /// <param name="name">the document name</param>
        /// <param name="roomId">the room id</param>
        /// <param name="path">path to the file</param>
        /// <param name="e">exception</param>
        protected void ReportFailed(string id, string name, int roomId, string path, Exception e, bool realFile = true)
        {
            // Failure events carry progress 0 together with the path and the exception; when no
            // handler is attached, the failure is not reported anywhere else.
            if (DownloadFailed != null)
            {
                DownloadFailed(this, new DownloadEventArgs(id, name, roomId, 0, path, e, realFile));
            }
        }

        /// <summary>
        /// report succeeded
        /// </summary>
        /// <param name="id">document id</param>
        /// <param name="name">the document name</param>
        /// <param name="roomId">the room id</param>
        /// <param name="progress">length saved</param>
        protected void ReportSucceeded(string id, string name, int roomId, int progress, bool realFile = true)
        {
            // progress here is the total number of bytes read for the download.
            if (DownloadCompleted != null)
            {
                DownloadCompleted(this, new DownloadEventArgs(id, name, roomId, progress,realFile));
            }
        }

        /// <summary>
        /// raise after file write event
        /// </summary>
        /// <param name="destinationPath">the destination path</param>
        protected void RaiseAfterFileWriteEvent(string destinationPath)
        {
            if (AfterFileWrite != null)
            {
                // In the file download methods this runs just before File.Move, when the temp file
                // is complete and already unhidden.
                AfterFileWrite(this, destinationPath);
            }
        }

        /// <summary>
        /// raise before file overwrite event
        /// </summary>
        /// <param name="destinationPath">the destination path</param>
        protected void RaiseBeforeFileOverwriteEvent(string destinationPath)
        {
            if (BeforeFileOverwrite != null)
            {
                // Raised before the existing destination is deleted, so handlers can still reach
                // the old file.
                BeforeFileOverwrite(this, destinationPath);
            }
        }

        /// <summary>
        /// Raise before file write event
        /// </summary>
        /// <param name="path">Path of temp file</param>
        /// <param name="destPath">Destination path</param>
        protected void RaiseBeforeWriteEvent(string path, string destPath)
        {
            if (BeforeFileWrite != null)
            {
                // Raised only by DownloadAnnotationsPDF and DownloadFileById, after the temp file
                // is complete and before the check for an existing destination.
                BeforeFileWrite(this, path, destPath);
            }
        }
        #endregion
    }
}
