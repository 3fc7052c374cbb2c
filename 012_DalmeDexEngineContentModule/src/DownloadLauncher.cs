/*
 * Receives requests from the shell and UI for a sync engine and passes each one on to the download
 * manager, upload manager, sessions, sync monitor or mail-upload singletons. Most request methods
 * wrap a single singleton call in a new thread and return at once, so the caller never waits on
 * network or dialog work. A few, such as ShowDetails, ReSync, ResumeSync and OpenSyncFolder, run
 * on the caller's thread instead. Most permission and state queries catch exceptions, log them and
 * return fixed defaults. Apart from the pause-state event, the only state is a pause flag:
 * PauseSync sets it, ResumeSync and Reset clear it, and IsPaused reports it.
 */
using DalmeDex.Engine.ManagedInterfaces;
using System.Windows.Forms;
using Logger = DalmeDex.Engine.ServerInterop.Logger;
using System;
using Utils = GarriRex.Utils;
using System.Diagnostics;
using System.Threading;
using DalmeDex.UI.Dialogs;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls;
using LeanManagedUtils;

using ZetaLongPaths;
using DalmeDex.UI.Sync;
using GarriRex.Exchange;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.Engine.ContentModule.Properties;
using ChangeCallback = System.Action<bool, object>;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// Holds no state of its own beyond the pause flag and event. Every action is passed to
    /// process-wide singletons, so all instances act on the same managers.
    /// </summary>
    public class DownloadLauncher : IDownloadLauncherEx
    {
        /// <summary>
        /// Passes isSwitch as false, so a call with only the first-time flag behaves like the
        /// two-argument form with isSwitch false.
        /// </summary>
        public void FirstTimeDownload(bool isFirstTime)
        {
            FirstTimeDownload(isFirstTime, false);
        }

        public void FirstTimeDownload(bool isFirstTime, bool isSwitch)
        {
            // Threads created with new Thread are foreground threads by default, so a download
            // that is still running keeps the process alive until it finishes.
            Thread thread = new Thread(() => DownloadManager.Instance.FirstTimeDownload(isFirstTime, isSwitch));
            Logger.Log.Debug("Calling FirstTimeDownload in new thread: " + thread.ManagedThreadId);
            thread.Start();
        }

        public void StartSyncStateWindow()
        {
            StatusForm.ShowForm();
        }

        #region IDownloadLauncherEx Members

        /// <summary>
        /// Raised with true once pausing has finished and with false when sync resumes. It can be
        /// raised from PauseSync's worker thread, so handlers that touch UI controls must marshal
        /// to their own thread.
        /// </summary>
        public event HandleSyncPauseStateChanged SyncPauseStateChanged;

        /// <summary>
        /// Set as soon as a pause is requested, before any stopping work runs, and cleared by
        /// ResumeSync and Reset. It is the only value IsPaused and IsInstancePaused read.
        /// </summary>
        private bool m_Paused = false;

        public void PauseSync()
        {
            // The flag is set on the caller's thread, so IsPaused reports true at once, even while
            // the worker below is still stopping transfers.
            m_Paused = true;
            Thread t = new Thread(() =>
                                      {
                                          try
                                          {
                                              Logger.Log.Info("Pausing Sync");

                                              // Automatic sync is stopped before uploads and
                                              // downloads so that it cannot queue new transfers
                                              // while the running ones are being stopped.
                                              WCFServer.Instance.StopAutoSync();
                                              UploadManager.Instance.StopAllUploads();
                                              DownloadManager.Instance.StopDownloading();
                                              // Asks the file system layer to send a change
                                              // notification so that anything showing sync state
                                              // can refresh.
                                              Utils.FileSysUtils.ChangeNotify();
                                              // The event fires only if every stop call succeeds.
                                              // If one throws, the catch below logs it, m_Paused
                                              // stays true and no handler is told.
                                              if (SyncPauseStateChanged != null)
                                                  SyncPauseStateChanged(true);
                                          }
                                          catch (Exception ex)
                                          {
                                              Logger.Log.ErrorException("Failed to pause sync", ex);
                                          }
                                      });

            t.Start();
        }

        /// <summary>
        /// Runs on the caller's thread with no catch, so any exception from restarting automatic
        /// sync reaches the caller before the flag is cleared or the event is raised.
        /// </summary>
        public void ResumeSync()
        {
            Logger.Log.Info("Resuming Sync");

            // Restarts only automatic sync. Uploads and downloads stopped by PauseSync are not
            // restarted directly here.
            WCFServer.Instance.StartAutoSync();
            m_Paused = false;
            Utils.FileSysUtils.ChangeNotify();
            if (SyncPauseStateChanged != null)
                SyncPauseStateChanged(false);
        }

        #endregion

        #region UI Callbacks

        /// <summary>
        /// Clears the flag only. Automatic sync is not restarted and SyncPauseStateChanged is not
        /// raised, so listeners keep the last state they were told.
        /// </summary>
        public void Reset()
        {
            m_Paused = false;
        }
        public void OpenDirActivity(string p)
        {
            Thread t = new Thread(() =>
            {
                UploadManager.Instance.OpenFolderLink(p, LinkType.Activity);
            });
            t.Start();
        }

        public void OpenDocLink(string p)
        {
            Thread t = new Thread(() => { UploadManager.Instance.OpenFileLink(p, LinkType.View); });
            t.Start();
        }
        public void OpenFileActivity(string p)
        {
            Thread t = new Thread(() => { UploadManager.Instance.OpenFileLink(p, LinkType.Activity); });
            t.Start();
        }
        public void OpenQuickShare(string path)
        {
            Thread t = new Thread(() => { UploadManager.Instance.QuickShareWS(path); });
            t.Start();
        }
        public void OpenVersionsAndAnnotations(string p)
        {
            Thread t = new Thread(() => { UploadManager.Instance.OpenFileLink(p, LinkType.VersionsAndAnnotations); });
            t.Start();
        }
        public void OpenViewInWebFolder(string p)
        {
            Thread t = new Thread(() => { UploadManager.Instance.OpenFolderLink(p, LinkType.View); });
            t.Start();

        }
        public void OpenViewInWebRoom(string p)
        {
            Thread t = new Thread(() => { UploadManager.Instance.OpenRoomLink(p, LinkType.View); });
            t.Start();
        }
        /// <summary>
        /// Copies the link for the given path to the clipboard on a worker thread.
        /// </summary>
        public void GetLink(string p)
        {
            Thread t = new Thread(() => { UploadManager.Instance.CopyLinkToClipboard(p); });
            // Windows clipboard access needs a single-threaded apartment thread, and new threads
            // default to MTA, so the apartment state must be set before Start.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }
        public void RemoveWorkspace(string p)
        {
            Thread t = new Thread(() => { UploadManager.Instance.RoomDeleted(p); });
            t.Start();
        }
        /// <summary>
        /// Runs on the caller's thread, unlike the link actions above, so any blocking in the
        /// details form call blocks the caller.
        /// </summary>
        public void ShowDetails(string p)
        {
            DownloadManager.Instance.ShowSyncItemDetailsForm(p);
        }

        /// <summary>
        /// Reduces the path to its last component and uses that as the workspace name. For example,
        /// a path ending in "\Team A" re-syncs the workspace "Team A". It runs on the caller's
        /// thread.
        /// </summary>
        public void ReSync(string p)
        {
            string fullWSName = ZlpPathHelper.GetFileName(p);
            DownloadManager.Instance.ReSyncWS(fullWSName);
        }

        /// <summary>
        /// Process.Start with a folder path opens the folder with the shell's default handler for
        /// folders.
        /// </summary>
        public void OpenSyncFolder()
        {
            Process.Start(WCFServer.Instance.SyncRootPath);
        }

        public bool IsPaused()
        {
            return m_Paused;
        }

        public void OpenMyDocuments()
        {
            Thread t = new Thread(() =>
            {
                try
                {
                    // An exception that escapes a thread's delegate would end the process, so the
                    // failure is logged here instead.
                    Sessions.Instance.OpenMyDocuments();
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to open my documents in browser", ex);
                }
            });
            t.Start();
        }

        /// <summary>
        /// Reports false both when the monitor says the room is not synced and when the check
        /// throws, so callers cannot tell the two cases apart.
        /// </summary>
        public bool IsRoomSynced(string room)
        {
            try
            {
                return SyncMonitor.Instance.IsRoomSynced(room);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to detect if room is synced for " + room, ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true when the upload manager answered and false when it threw.
        /// </summary>
        public bool GetUserPermissionsForRoom(string path, out bool isAdmin, out bool canDeleteWS, out bool isViewer, out bool isDocOriginal, out bool canCopyToExchange, out bool isWSPersonal, out bool isExternalWS, out bool canTrackActivity, out bool canSendFile, out bool canLockFiles, out bool canUnlockFiles, out bool isFileSynced)
        {
            // This engine keeps no document locks.
            canLockFiles = false;
            // The lock flags and isFileSynced are not passed to the upload manager, so they always
            // keep the values assigned here.
            canUnlockFiles = false;
            isFileSynced = HasValidSyncId(path);
            // Out parameters must be assigned before the method can return, including on the early
            // return in the catch. These defaults also stand for anything the callee does not
            // assign.
            isAdmin = false;
            canDeleteWS = false;
            isViewer = true;
            isDocOriginal = false;
            canCopyToExchange = false;
            isWSPersonal = false;
            isExternalWS = false;
            canSendFile = false;
            canTrackActivity = false;

            try
            {
                // The out arguments are passed by reference. If the callee throws after assigning
                // some of them, those new values stay in place even though false is returned.
                UploadManager.Instance.GetUserPermissionsForRoom(path, out isAdmin, out canDeleteWS, out isViewer, out isDocOriginal, out canCopyToExchange, out isWSPersonal, out isExternalWS, out canTrackActivity, out canSendFile);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Got exception getting user permissions", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each out value has a fallback, so a caller always gets a full set. The two try blocks
        /// are independent, so a failure in the connection check does not block the permission
        /// checks.
        /// </summary>
        public void GetGeneralUserPermissions(string path, out bool canSendViaExchange, out bool fileSupported, out bool canCreateWS, out bool hasPersonalWS, out bool fileConvertible, out bool isConnectedToServer, out bool canSignWithDocuSign, out bool itemInSyncedFolder)
        {
            // No conversion or e-signing is offered by this engine.
            fileConvertible = false;
            // Stays false even when the connection check below fails, because it is assigned
            // before the try.
            canSignWithDocuSign = false;
            isConnectedToServer = false;
            itemInSyncedFolder = false;
            try
            {
                isConnectedToServer = Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer);
                string root = WCFServer.Instance.SyncRootPath;
                // The separator is appended so that a sibling folder sharing the prefix does not
                // match. With root "C:\Sync", "C:\SyncOld\a.txt" gives false and "c:\sync\a.txt"
                // gives true (case is ignored). The root itself gives false. A null path throws
                // here, the catch below handles it, and itemInSyncedFolder stays false.
                itemInSyncedFolder = !string.IsNullOrEmpty(root) && path.StartsWith(root + System.IO.Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to get the connection state", ex);
            }
            canSendViaExchange = false;
            canCreateWS = false;
            hasPersonalWS = false;
            // The defaults are set after the first try so that they are in place before any of the
            // calls below can throw. A failure there reports the file as supported.
            fileSupported = true;
            
            try
            {
                canSendViaExchange = UploadManager.Instance.IsOutlookSendEnabledForSyncUser();
                canCreateWS = UploadManager.Instance.CanUserCreateWS();
                hasPersonalWS = UploadManager.Instance.SyncUserHasPersonalWS();

                var apiSession = Sessions.Instance.GetSyncUserSession();
                BaseException m;
                // The reason returned in m is discarded, so only the yes/no result reaches the
                // caller.
                fileSupported = SyncUtils.Instance.IsFileSupported(apiSession.UserPlan.OrgSyncPolicy, path, out m);
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to get sync users' general permissions", ex);
            }
        }

        public bool CanUserCreateWS()
        {
            try
            {
                return UploadManager.Instance.CanUserCreateWS();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Got exception getting user permissions", ex);
                return false;
            }
        }

        public bool SendViaExchangeEnabled()
        {
            try
            {
                return UploadManager.Instance.IsOutlookSendEnabledForSyncUser();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Got exception getting user permissions", ex);
                return false;
            }
        }

        public void SyncOutsideFolder(string path)
        {
            Thread t = new Thread(() => UploadManager.Instance.AddFolderToSyncWithErrorHandling(path, true));
            t.Start();
        }

        public void ShareOutsideFolder(string path)
        {
            Thread t = new Thread(() => UploadManager.Instance.QuickShareWS(path, true));
            t.Start();
        }

        public void SendOutsideFile(string path)
        {
            Thread t = new Thread(() =>
                {
                    // Files judged unsupported get a message and stop here. Any other level opens
                    // the send dialog, with the second argument true only for the Admin level.
                    FileSupportLevel fileSupport = ExchangeUploadManager.Instance.IsFileSupported(path);
                    if (fileSupport == FileSupportLevel.Unsupported)
                    {
                        Sessions.Instance.SystemTrayIconForm.ShowUnsupportedTypeMessage();
                        return;
                    }

                    Sessions.Instance.SystemTrayIconForm.ShowSendFileDialog(path, fileSupport == FileSupportLevel.Admin);
                });
            t.Start();
        }

        public void SyncOutsideFile(string path)
        {
            Thread t = new Thread(() => UploadManager.Instance.AddFileToPersonalWS(path));
            t.Start();
        }

        public void SendWSFile(string path)
        {
            Thread t = new Thread(() =>
                                      {
                                          // Unlike SendOutsideFile, there is no Unsupported check
                                          // here: the dialog opens whatever level is returned.
                                          FileSupportLevel fileSupport = ExchangeUploadManager.Instance.IsFileSupported(path);
                                          Sessions.Instance.SystemTrayIconForm.ShowSendFileDialog(path, fileSupport == FileSupportLevel.Admin);
                                      });
            t.Start();
        }

        public void UnHideWS(string path)
        {
            Thread t = new Thread(() => DownloadManager.Instance.UnHideWS(path));
            t.Start();
        }

        public void CopyOutsideFile(string path)
        {
            // Same as SyncOutsideFile except for the explicit false argument.
            Thread t = new Thread(() => UploadManager.Instance.AddFileToPersonalWS(path, false));
            t.Start();
        }

        public void CopyOutsideFolder(string path)
        {
            Thread t = new Thread(() => UploadManager.Instance.AddFolderToSyncWithErrorHandling(path, false));
            t.Start();
        }

        public void CopyShareOutsideFolder(string path)
        {
            // Same call as ShareOutsideFolder plus a trailing false.
            Thread t = new Thread(() => UploadManager.Instance.QuickShareWS(path, true, false));
            t.Start();
        }

        public bool HasAnnotations(string localPath, out bool syncIDexists, out bool annotationsAvailable)
        {
            // The PDF result is computed by the fuller overload and then discarded here.
            bool localPDFExists;
            return HasAnnotations(localPath, out syncIDexists, out annotationsAvailable, out localPDFExists);
        }

        /// <summary>
        /// As above; localPDFExists tells whether the file itself is a PDF on disk.
        /// </summary>
        public bool HasAnnotations(string localPath, out bool syncIDexists, out bool annotationsAvailable, out bool localPDFExists)
        {
            // Out values are reset first so that the early returns and the catch leave them false,
            // except localPDFExists, which is fixed before the try.
            annotationsAvailable = false;
            syncIDexists = false;
            // True only when the file exists and its extension is .pdf in any letter case.
            localPDFExists = ZlpIOHelper.FileExists(localPath) && string.Equals(ZlpPathHelper.GetExtension(localPath), ".pdf", StringComparison.InvariantCultureIgnoreCase);

            try
            {
                SyncId id = SyncId.CreateFromFile(localPath);
                // A file with no sync id reports false with syncIDexists left false, so callers
                // can tell it apart from a synced file without annotations.
                if (id == null)
                {
                    Logger.Log.Warn("Received null id for file {0}", localPath);
                    return false;
                }
                syncIDexists = true;
                string originalAnnotationsFileName;
                string watermarkedAnnotationsFileName;
                SyncUtils.Instance.AnnotationsFileNames(id.ServerId, out originalAnnotationsFileName, out watermarkedAnnotationsFileName);
                // Annotation files are looked up under the current user's annotations folder, in a
                // subfolder named after the room id, using the names derived from the server id.
                annotationsAvailable = ZlpIOHelper.FileExists(ZlpPathHelper.Combine(SyncUtils.Instance.CurrentUserAnnotationsFolder, id.RoomId.ToString(), originalAnnotationsFileName));

                //For protected files we don't care about the other annotations file, since it is never opened.
                if (!id.Protected)
                    annotationsAvailable = annotationsAvailable && ZlpIOHelper.FileExists(ZlpPathHelper.Combine(SyncUtils.Instance.CurrentUserAnnotationsFolder, id.RoomId.ToString(), watermarkedAnnotationsFileName));

                if (!annotationsAvailable)
                {
                    Logger.Log.Warn("Annotations file unavailable for file {0}", localPath);
                }
                // The return value comes from the sync id, not from the file checks. A file can
                // return true while annotationsAvailable is false, so callers need both values.
                return id.HasAnnotations;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failure fetching annotation information for file " + localPath, ex);
            }

            return false;
        }

        public void ShowAnnotations(string path)
        {
            // The work runs on a new thread, so the caller returns before any error dialog or
            // viewer appears.
            Thread t = new Thread(() =>
                                      {
                                          try
                                          {
                                              SyncId id = SyncId.CreateFromFile(path);

                                              if (id == null)
                                              {
                                                  // The same error message is shown for all three
                                                  // failure paths: no sync id, no annotations
                                                  // recorded, or missing annotation files.
                                                  SystemTrayIconForm.Instance.WDShowError(Resources.AnnotationsErrorMessage, null);
                                                  return;
                                              }

                                              bool syncIDexists;
                                              bool annotationsAvailable;

                                              // HasAnnotations reads the sync id from the file a
                                              // second time, and it also catches its own
                                              // exceptions, returning false.
                                              if (!HasAnnotations(path, out syncIDexists, out annotationsAvailable))
                                              {
                                                  SystemTrayIconForm.Instance.WDShowError(Resources.AnnotationsErrorMessage, null);
                                              }
                                              else
                                              {
                                                  if (!syncIDexists || !annotationsAvailable)
                                                  {
                                                      SystemTrayIconForm.Instance.WDShowError(Resources.AnnotationsErrorMessage, null);
                                                      return;
                                                  }

                                                  var pathToAnnotations = ZlpPathHelper.Combine(InstallInfo.InstallLocation(), "Wisp.exe");
                                                  string fileName;
                                                  // Protected files open the synced file itself. Other
                                                  // files open the watermarked annotations copy, the
                                                  // second name from AnnotationsFileNames, in the
                                                  // room's subfolder of the user's annotations folder.
                                                  if (id.Protected)
                                                      fileName = path;
                                                  else
                                                  {
                                                      string originalAnnotationsFileName;
                                                      string watermarkedAnnotationsFileName;
                                                      SyncUtils.Instance.AnnotationsFileNames(id.ServerId,
                                                                                              out originalAnnotationsFileName, out watermarkedAnnotationsFileName);
                                                      fileName = ZlpPathHelper.Combine(SyncUtils.Instance.CurrentUserAnnotationsFolder, id.RoomId.ToString(), watermarkedAnnotationsFileName);
                                                  }
                                                  // The file name is wrapped in quotes so that paths
                                                  // with spaces reach the viewer as one argument,
                                                  // followed by the "/annot" switch, for example
                                                  // "C:\x\a b.pdf" /annot.
                                                  Process.Start(pathToAnnotations, string.Format("\"{0}\" {1}", fileName, "/annot"));
                                              }
                                          }
                                          catch (Exception e)
                                          {
                                              Logger.Log.ErrorException(string.Format("Failed to open the annotations file for {0}", path), e);
                                          }
                                      });
            t.Start();
        }

        /// <summary>
        /// Downloads the named workspaces (all of them with force and no names).
        /// </summary>
        public void Download(System.Collections.Generic.HashSet<string> roomNames, bool force)
        {
            // The delegate is copied to a local before the null check, so the thread runs the same
            // handler that was checked even if the manager's property changes later.
            var download = DownloadManager.Instance.DownloadDelegate;
            if (download == null)
            {
                Logger.Log.Warn("No download handler is registered");
                return;
            }
            Thread t = new Thread(() => download(roomNames, force));
            t.Start();
        }

        /// <summary>
        /// Any exception while reading the id counts as "no valid id" and is logged, so callers
        /// only ever see true or false.
        /// </summary>
        public bool HasValidSyncId(string localPath)
        {
            try
            {
                return SyncId.CreateFromFile(localPath) != null;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to read the sync id of " + localPath, ex);
                return false;
            }
        }

        /// <summary>
        /// This engine keeps no document locks: nothing is ever locked.
        /// </summary>
        public bool IsLocked(string path, out string lockingUser)
        {
            // The out value must be assigned. Null means no user holds a lock.
            lockingUser = null;
            return false;
        }

        /// <summary>
        /// Only logs a warning and does nothing else, matching IsLocked, which always reports
        /// unlocked.
        /// </summary>
        public void LockFile(string path)
        {
            Logger.Log.Warn("Locking documents is not offered by this engine: " + path);
        }

        public void UnlockFile(string path)
        {
            Logger.Log.Warn("Unlocking documents is not offered by this engine: " + path);
        }

        /// <summary>
        /// Creating annotations opens the annotations viewer the same way as showing them.
        /// </summary>
        public void Annotate(string path)
        {
            ShowAnnotations(path);
        }

        /// <summary>
        /// True whenever the document path is in any of the download manager's queues, not only
        /// when annotations are being fetched.
        /// </summary>
        public bool AnnotationsAreDownloading(string docPath)
        {
            return DownloadManager.Instance.IsFileInAnyQueue(docPath);
        }

        /// <summary>
        /// Delegates to IsPaused, so both read the same flag.
        /// </summary>
        public bool IsInstancePaused()
        {
            return IsPaused();
        }

        /// <summary>
        /// Only logs a warning. The file list is ignored.
        /// </summary>
        public void SignWithDocuSign(System.Collections.Generic.List<string> m_Files)
        {
            Logger.Log.Warn("E-signing is not offered by this engine");
        }

        public bool ServerHasNewShare()
        {
            try
            {
                var session = Sessions.Instance.GetSyncUserSession();
                return session != null && session.SignInManager.ServerVersion >= new Version("4.0.0.0");
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to read the server version", ex);
                return false;
            }
        }

        //Used only for online upload workspaces in the drop screen
        public void UploadToWorkspace(string[] files)
        {
            // The dialog runs on its own new thread, so UploadToWorkspace returns before the user
            // responds.
            Thread t = new Thread(() => UploadManager.Instance.ShowUploadWorkspaceDialog(files));
            t.Start();
        }

        #endregion
    }
}
