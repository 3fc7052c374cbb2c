/*
 * Adds one cascading entry to the shell context menu for files, folders and internet shortcuts,
 * and runs the chosen command by calling a separate sync process over named pipes. OnInitializeEx
 * runs first: it asks the sync engine channel for the sync root, copies the selected paths into
 * m_Files, and sets per-instance flags that describe where the first path sits relative to that
 * root. OnGetMenuItems reads those flags, fetches the user's permissions from the
 * download-launcher channel, builds the submenu, and prunes the parent item when nothing was
 * added. OnExecuteMenuItem maps the chosen verb string to one launcher call on the first path or
 * on the whole selection. The channels, their factories and the root path are static, so every
 * instance shares them, and nearly every remote call is retried once on a fresh channel; Register
 * and UnRegister handle COM registration and a .url registry value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LogicNP.EZShellExtensions;
using Microsoft.Win32;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using GarriRex;
using LeanManagedUtils;
using LeanManagedUtils.Logging;
using SyncContextMenuExtension.Properties;


namespace SyncContextMenuExtension
{
	/// <summary>
	/// The class is exposed to COM under the fixed CLSID in the Guid attribute. The TargetExtension
	/// attributes attach it to every file type, to directories and to internet shortcuts, and the
	/// remaining attributes give the hive and key name for the library's registration. Each
	/// instance serves one selection: OnInitializeEx fills its instance fields and the later menu
	/// calls read them, while the pipe channels and sync-root values sit in static fields.
	/// </summary>
	[Guid("573848EC-0631-4E58-9A87-4AF24C2A8489"), ComVisible(true)]
    [RegistryHive(RegistryHive.CurrentUser)]
    [TargetExtension("*", DefaultContextMenu = false)]
    [TargetExtension("Directory", DefaultContextMenu = false)]
    [TargetExtension("InternetShortcut", DefaultContextMenu = false)]
    [RegistryKeyName("DalmeDexContextMenuExt")]
    public class DalmeDexContextMenuExt : ContextMenuExtension
    {
        /// <summary>
        /// The logger is created on first access and then shared by all instances and by the static
        /// Register and UnRegister methods, so loading the class alone builds no logger. A
        /// Lazy&lt;T&gt; built with only a factory is thread-safe by default, so concurrent first
        /// calls still yield a single Logger.
        /// </summary>
        protected static Lazy<Logger> LazyLogger = new Lazy<Logger>(() => { return new Logger(new ProxyLogger("SyncContextMenuExtensionn_OutProc", true, null)); });
        private Logger Logger { get { return LazyLogger.Value;} }

		/// <summary>
		/// Holds the paths of the selected items in the order the shell reports them. Almost every
		/// decision and command uses only element 0; only UPLOAD_WORKSPACE and SIGN_WITH_DOCUSIGN
		/// pass the whole list. In the desktop-shortcut case the list is replaced by the single
		/// sync root path.
		/// </summary>
		private List<string> m_Files = new List<string>();
		/// <summary>
		/// This is true when the first selection should get the inside-the-root menu: a .url file
		/// under the root, the root itself, anything in a synced room, or the desktop shortcut. A
		/// plain file directly in the root leaves it false.
		/// </summary>
		bool m_InDalmeDexDir = false;
        bool m_IsUrl = false;
        /// <summary>
        /// Records whether the first selected item's volume serial equals the sync root's. Outside
        /// the root, this chooses the sync and move verbs over the copy verbs.
        /// </summary>
        bool m_InDalmeDexVolume = false;
        /// <summary>
        /// Starts true and is set only by IsRoomSynced, which runs just for items below the root
        /// that are neither .url files nor files directly in it. Items outside the root therefore
        /// keep true and reach the outside-file and outside-folder menus rather than the unhide
        /// entry.
        /// </summary>
        bool m_IsRoomSynced = true;
        /// <summary>
        /// Set when the shell passed more than one item. OnInitializeEx rejects any multi-selection
        /// that contains a directory.
        /// </summary>
        bool m_MultipleFilesSelected = false;
		/// <summary>
		/// These static channels are shared by all instances: the launcher serves permissions and
		/// commands, and the engine server only supplies the sync root. Read them through the
		/// DownloadLauncher and SyncEngine properties, which replace an unusable channel. Handlers
		/// assign null to m_DownloadLauncher to force a new channel on the next read.
		/// </summary>
		static IDownloadLauncher m_DownloadLauncher;
		static ISyncEngineServer m_SyncEngine;
		/// <summary>
		/// Each factory is built on first use and then reused, so every later channel comes from
		/// the same factory and endpoint.
		/// </summary>
		static ChannelFactory<IDownloadLauncher> m_pipeFactory = null;
		static ChannelFactory<ISyncEngineServer> m_syncPipeFactory = null;

        /// <summary>
        /// The sync root and its volume serial are static, so each OnInitializeEx overwrites them
        /// for all instances. The first debug line of OnInitializeEx therefore shows the previous
        /// instance's root, or null on the first use.
        /// </summary>
        static string m_DalmeDexPath;
        static uint m_DalmeDexVolume;

        /// <summary>
        /// Builds the launcher factory lazily for a named-pipe endpoint on the local machine. The
        /// sync-server factory below uses the same pipe base address with a different final
        /// segment.
        /// </summary>
        private static ChannelFactory<IDownloadLauncher> PipeFactory
        {
            get
            {
                if (m_pipeFactory == null)
                {
                    m_pipeFactory =
                       new ChannelFactory<IDownloadLauncher>(
                           new NetNamedPipeBinding(),
                           new EndpointAddress("net.pipe://localhost/{C386F1CC-3CFA-4246-8689-78411F517E86}/DalmeDexDownload"));
                }
                return m_pipeFactory;
            }
        }

        /// <summary>
        /// Uses the same lazy pattern as PipeFactory, but targets the sync server endpoint instead
        /// of the download endpoint.
        /// </summary>
        private static ChannelFactory<ISyncEngineServer> SyncPipeFactory
        {
            get
            {
                if (m_syncPipeFactory == null)
                {
                    m_syncPipeFactory =
                       new ChannelFactory<ISyncEngineServer>(
                           new NetNamedPipeBinding(),
                           new EndpointAddress("net.pipe://localhost/{C386F1CC-3CFA-4246-8689-78411F517E86}/SyncServer"));
                }
                return m_syncPipeFactory;
            }
        }

		/// <summary>
		/// Returns the cached engine channel while it is Opened or Opening. In any other state,
		/// including Created (a channel that has never carried a call), Faulted or Closed, it
		/// creates a replacement from the factory. A null field also gets a new channel.
		/// </summary>
		private static ISyncEngineServer SyncEngine
		{
			get
			{
				if (m_SyncEngine == null)
				{
					m_SyncEngine = SyncPipeFactory.CreateChannel();
				}
				else
				{
					CommunicationState cs = ((ICommunicationObject)m_SyncEngine).State;
					if (cs == CommunicationState.Opened || cs == CommunicationState.Opening)
					{
						return m_SyncEngine;
					}
					m_SyncEngine = SyncPipeFactory.CreateChannel();
				}
				return m_SyncEngine;
			}
		}

		/// <summary>
		/// Follows the same reuse rule as SyncEngine: Opened or Opening keeps the cached proxy, and
		/// anything else, or null, builds a fresh one. Handlers null m_DownloadLauncher after a
		/// failure, so the next read yields a new channel whatever state the old one was in.
		/// </summary>
		private static IDownloadLauncher DownloadLauncher
		{
			get
			{
				if (m_DownloadLauncher == null)
				{
					m_DownloadLauncher = PipeFactory.CreateChannel();
				}
				else
				{
					CommunicationState cs = ((ICommunicationObject)m_DownloadLauncher).State;
					if (cs == CommunicationState.Opened || cs == CommunicationState.Opening)
					{
						return m_DownloadLauncher;
					}
					m_DownloadLauncher = PipeFactory.CreateChannel();
				}
				return m_DownloadLauncher;
			}
		}

		/// <summary>
		/// Runs for each selection before any menu is built and decides whether the extension takes
		/// part; returning false ends it for this selection. It refreshes the static sync root,
		/// copies the selection into m_Files, then classifies only the first path to set
		/// m_InDalmeDexDir, m_IsUrl, m_InDalmeDexVolume and m_IsRoomSynced. OnGetMenuItems and
		/// OnExecuteMenuItem read these flags later.
		/// </summary>
		protected override bool OnInitializeEx(LogicNP.EZShellExtensions.Interop.IOleDataObject dataObject)
		{
            Logger.LogDebug("Started... m_DalmeDexPath=[{0}]", m_DalmeDexPath);
			
            // Any failure of the first call is logged and the call is repeated once; by then the
            // SyncEngine getter hands back a new channel if the first one has left the Opened
            // state. If the repeat throws a CommunicationException, the method returns false and
            // no menu is shown. Other exception types from the repeat are not caught here.
            try
            {
                m_DalmeDexPath = SyncEngine.GetSyncRootFolder();
            }
            catch (Exception e)
            {
                Logger.LogWarn("Caught Exception from GetSyncRootFolder: " + e.Message);
                try
                {
                    m_DalmeDexPath = SyncEngine.GetSyncRootFolder();
                }
                catch (CommunicationException)
                {
                    return false;
                }
            }

            // The first three characters are taken as the drive root. For example, a root of
            // C:\Sync gives C:\, and that serial is compared with the selection's below.
            m_DalmeDexVolume = SysFolders.GetVolumeSerial(m_DalmeDexPath.Substring(0, 3));
            Logger.LogDebug("m_DalmeDexPath=[{0}] m_DalmeDexVolume=[{1}]", m_DalmeDexPath, m_DalmeDexVolume);

			// The shell data object is turned into item ID lists and then into file system paths.
			// More than one list marks a multi-selection before the loop starts, so the directory
			// check below applies to every element, including the first.
			IntPtr[] pidls = LogicNP.EZShellExtensions.Utils.GetPIDLListFromDataObject(dataObject);
			if (pidls.Length > 1)
			{
				Logger.LogDebug("multiple PIDL list.");
				m_MultipleFilesSelected = true;
			}
			
			foreach (var pidl in pidls)
			{
				string path = LogicNP.EZShellExtensions.Utils.PathFromPIDL(pidl);
                Logger.LogDebug("add file {0}", path);
				m_Files.Add(path);

				// The directory test applies only to multi-selections. The partly built list is
				// cleared before rejecting, so no paths remain in this instance.
				if (m_MultipleFilesSelected &&
				    Directory.Exists(path))
				{
					Logger.LogWarn("directory in selected files list");
					m_Files.Clear();
					//
					// No context menu items for multiple selected folders
					//
					return false;
				}
			}

            // Only the first selected path's volume is compared; the other selected paths are not
            // checked. If that path is shorter than three characters or the lookup throws, the
            // error is logged and targetVolume stays 0. The selection then counts as off the
            // root's volume unless the root's serial also came back 0.
            uint targetVolume = 0;

            try
            {
                targetVolume = SysFolders.GetVolumeSerial(m_Files[0].Substring(0, 3));
            }
            catch (Exception e)
            {
                Logger.LogError(String.Format("Exception occured when trying to retrieve volume for {0}: {1}", m_Files[0], e));
            }

            Logger.LogDebug("targetVolume={0}", targetVolume);

            m_InDalmeDexVolume = targetVolume == m_DalmeDexVolume;
            // This is an exact, case-insensitive match with the root string, so a trailing
            // separator on only one side makes the two differ.
            bool inDalmeDexRootDir = String.Equals(m_Files[0], m_DalmeDexPath, StringComparison.InvariantCultureIgnoreCase);
            
            
			// Containment is tested case-insensitively as the root itself or a path below it, and
			// this is only the first selected item.
			if (inDalmeDexRootDir || m_Files[0].StartsWith(m_DalmeDexPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.InvariantCultureIgnoreCase))
			{
				// For example, with root C:\Sync, both C:\Sync\Room\a.txt and C:\Sync itself pass
				// the test above. C:\SyncOld\a.txt fails it, because the root is compared with a
				// separator appended.
				Logger.LogDebug("We are in DalmeDex path");

				// The suffix test is case-sensitive, so a .URL file falls through to the later
				// branches. A .url file anywhere under the root gets the inside menu without any
				// room lookup.
				if (m_Files[0].EndsWith(".url"))
				{
					m_InDalmeDexDir = true;
					m_IsUrl = true;
				}
                else if (String.Equals((Path.GetDirectoryName(m_Files[0])), m_DalmeDexPath, StringComparison.InvariantCultureIgnoreCase) 
                    && File.Exists(m_Files[0]))
                {
                    // A plain file whose parent is the root gets the outside-file menu.
                    // m_InDalmeDexDir is false and m_IsRoomSynced keeps its default of true, so
                    // OnGetMenuItems offers send, move or copy, and upload items for it.
                    m_InDalmeDexDir = false;
                    Logger.LogDebug("We are on file in DalmeDex path and in ROOT");
                }
				else
				{
                    // Everything else below the root (top-level rooms, their contents, or the root
                    // itself) asks the launcher whether the room is synced. The root gets false
                    // from IsRoomSynced but still receives the inside menu through
                    // inDalmeDexRootDir. An unsynced room leaves both flags false, which leads to
                    // the unhide entry.
                    m_IsRoomSynced = IsRoomSynced(m_Files[0]);
                    
                    if (inDalmeDexRootDir || m_IsRoomSynced)
                    {
                        m_InDalmeDexDir = true;
                        Logger.LogInfo("Files={0}", string.Join(", ", m_Files.ToArray()));
                    }
				}
			}
			else
			{
				// Outside the root, only the desktop shortcut is special; any other path keeps all
				// flags at their defaults and gets the outside menus. If Path.GetFileName throws
				// on a malformed path, the name stays empty and matches no shortcut.
				string fileName = string.Empty;

				try
				{
					fileName = Path.GetFileName(m_Files[0]);			
				}
				catch (Exception)
				{
				}

				Logger.LogDebug("We are on file {0} not in DalmeDex path", fileName);
				//
				// File was dropped on desktop
				// If shortcut for DalmeDex management, change path to DalmeDex directory
				//
				if (String.Equals(fileName, Resources.DesktopShortcutName, StringComparison.InvariantCultureIgnoreCase))
				{
					// The shortcut is replaced by the root path itself, so the menu and every
					// command treat the selection as the root. For example, it shows the website
					// and synced-workspaces items.
					m_InDalmeDexDir = true;
					m_Files.Clear();
					m_Files.Add(m_DalmeDexPath);
				}
			}

			// Returning true keeps the extension active for this selection even when no flag was
			// set.
			return true;
		}

        /// <summary>
        /// Takes the first path segment below the root as the room name and asks the launcher
        /// whether that room is synced. With root C:\Sync, the path C:\Sync\Room\Docs\a.txt gives
        /// relative \Room\Docs\a.txt; the next separator after index 0 is at 5, so idxSlash is 4
        /// and Substring(1, 4) is Room. For C:\Sync\Room, IndexOf returns -1, idxSlash is -2, and
        /// the name is everything after the leading separator. The root itself gives an empty
        /// relative path and returns false with no remote call.
        /// </summary>
        private bool IsRoomSynced(string fileName)
        {
            string roomName = null;
            // Assumes fileName starts with m_DalmeDexPath; the caller only reaches here after a
            // prefix check against the root.
            string relativePath = fileName.Substring(m_DalmeDexPath.Length);
            if (relativePath.Length == 0)
            {
                return false;
            }
            int idxSlash = relativePath.IndexOf(Path.DirectorySeparatorChar, 1) - 1;

            if (idxSlash > 0)
            {
                roomName = relativePath.Substring(1, idxSlash);
            }
            else
            {
                roomName = relativePath.Substring(1);
            }
            // Makes at most two attempts. After a failure, m_DownloadLauncher is nulled so the
            // second attempt runs on a new channel. If both fail, the room is reported as not
            // synced, which withholds the inside menu.
            for (int retryCnt = 0; retryCnt < 2; retryCnt++)
            {
                try
                {
                    
                    return DownloadLauncher.IsRoomSynced(roomName);
                }
                catch (Exception e)
                {
                    m_DownloadLauncher = null;
                    Logger.LogWarn("Caught Exception in IsRoomSynced: " + e.Message + " Stack: " + e.StackTrace);
                }
            }


            return false;
        }

		/// <summary>
		/// Always succeeds and records nothing; all selection handling is in OnInitializeEx.
		/// </summary>
		protected override bool OnInitialize()
		{
			return true;
		}

        /// <summary>
        /// These are the verb strings for the submenu items. Each is passed as the second argument
        /// of AddItem in OnGetMenuItems, which becomes the item's Verb, and is matched exactly in
        /// OnExecuteMenuItem, so every value must stay distinct. SYNC_OUTSIDE_FILE and UNHIDE_WS
        /// share the SyncFile_ prefix and differ only in their suffixes, which keeps them apart.
        /// </summary>
        const string VIEW_IN_WEB_TOKEN_FOLDER = "ViewInWebFolder_{43297051-6251-4BE9-A371-47E15982A7F8}";
        const string VIEW_IN_WEB_TOKEN_ROOM = "ViewInWebRoom_{1503D972-1536-45D0-9B52-079FB2518085}";
        const string SHARE_TOKEN = "Share_{656507CD-8DC6-4916-93EC-E3FBF55CA765}";
        const string VERSIONS_ANNOTATIONS_TOKEN = "VersionsAndAnnotations_{BC96D7BD-EFB6-44FA-80AD-76D984AA2933}";
        const string GET_LINK_TOKEN = "GetLink_{17A9D82E-C09E-4E5C-8617-EA9F7027F09D}";
        const string FILE_TRACK_ACTIVITY_TOKEN = "FileTrackActivity_{F97617A7-C9DF-49EF-9624-1B7E3C64E11C}";
        const string REMOVE_WORKSPACE_TOKEN = "RemoveWS_{D1AEDF7F-B02C-450F-8787-B0EF14651794}";
        const string DETAILS_TOKEN = "ShowDetails_{856D0177-7505-4D2F-8FEF-EDB5E47CB674}";
        const string RESYNC_TOKEN = "ReSync_{7C534A8E-DDC7-41FB-B47F-9237DE0500D9}";
        const string SYNCED_WS_TOKEN = "SyncedWSs_{FEB8922B-B688-4A94-A887-2CB107A18C6C}";
        const string LAUNCH_WEBSITE_TOKEN = "LaunchWebsite_{10D37B5A-6FA9-4F13-A839-F820AE958C06}";
        const string SYNC_OUTSIDE_FOLDER = "SyncFolder_{BA953C54-535E-40DA-B240-0264625E9038}";
        const string SHARE_OUTSIDE_FOLDER = "ShareFolder_{B7040723-324A-420D-9465-8E7C14CE67F1}";
        const string SEND_OUTSIDE_FILE = "SendFile_{4FEDF923-2952-4C32-AA04-62528B2CB189}";
        const string SEND_WS_FILE = "SendFromWS_{F724C06F-A945-4CA9-BA85-40F5ABA05A37}";
        const string SYNC_OUTSIDE_FILE = "SyncFile_{32DA5D60-CBFA-4628-8D65-DF83282A9E71}";
        const string UNHIDE_WS = "SyncFile_{A16D8AEE-47D7-419E-9E8A-52FBF135F0C4}";
        const string COPY_LINK = "CopyLinkWs_{1BC4A74B-0B95-491B-BF60-01EC5418CA8A}";
        const string COPY_OUTSIDE_FOLDER = "CopyFolder_{CDEC48C4-E6B1-48CB-8E8C-3DBDD5FCDB28}";
        const string COPY_SHARE_OUTSIDE_FOLDER = "ShareCopyFolder_{136F95AE-C07C-4220-B846-BFD95B4A9412}";
        const string COPY_OUTSIDE_FILE = "CopyFile_{04303C2D-6110-4AC0-A5B5-F87441939F0F}";
        const string SHOW_ANNOTATIONS = "ShowAnnotations_{5B0CEDCE-937D-41B8-AA6C-49A7F7F7ABE4}";
        const string CREATE_ANNOTATIONS = "CreateAnnotations_{1B3CB37A-C99D-4224-8B5A-E996B6ED731A}";
        const string UPLOAD_WORKSPACE = "UploadWorkspace_{BD4C0F6D-4418-4091-B3C9-040F2FDA3CA2}";
        const string LOCK_FILE = "LockFile_{57C48748-4493-48EB-ADE9-7199F1FFFC6F}";
        const string UNLOCK_FILE = "UnlockFile_{4D9173F9-8A0D-4E94-82D2-2B223D25F482}";
        const string SIGN_WITH_DOCUSIGN = "SignWithDocuSign_{3A397EB8-ACE4-4952-A525-9582C826877A}";

        /// <summary>
        /// Builds the submenu under one parent item from the flags set by OnInitializeEx and from
        /// permissions fetched from the launcher. The permission flags start false, except
        /// hasRights and roomHasRights; each remote call overwrites the ones it returns. The parent
        /// is added before anything else so the finally block can prune it: every early return
        /// after that point, and every exception caught below, still ends in RemoveItemIfEmpty.
        /// </summary>
        protected override void OnGetMenuItems(GetMenuitemsEventArgs e)
        {
            // Menus raised by drag-and-drop get no items at all, not even the parent entry.
            if ((e.Flags & ShellExecuteFlags.DRAG) == ShellExecuteFlags.DRAG) 
            {
                Logger.LogDebug("do nothing...");
                return;
            }

            Logger.LogDebug("started...");

			bool hasRights = true;
            bool roomHasRights = true;
            bool ownerPermissions = false;
            bool ownerIsSentItems = false;
            bool consumerPermissions = false;
            bool roomDownloadPermissions = false;
            bool roomConsumerPermissions = false;
            bool roomComposerPermissions = false;
            bool fileTrackActivity = false;
            bool editPermissions = false;
            bool lockPermissions = false;
            bool unlockPermissions = false;
            bool sharePermissions = false;
            bool roomSharePermissions = false;
            bool downloadPermissions = false;
            bool sendPermissions = false;
            bool composerPermissions = false;
            bool inboxPermissions = false;
            bool generalEditPermissions = false;
            bool docuSignPermissions = false;
			//
			// Check source directory type: root, workspace, inbox/sentItems or first level folder
			//
			bool sourceIsWorkspace = Directory.Exists(m_Files[0]);
			// Any existing directory counts as a workspace here. With root C:\Sync, C:\Sync\Room
			// is a workspace but not a subfolder; C:\Sync\Room\Docs is both; C:\Sync\Room\a.txt is
			// a subfolder item that is not a workspace. Any path outside the root also counts as a
			// subfolder item, because its parent differs from the root.
			string parentDirectory = Path.GetDirectoryName(m_Files[0]);
			bool sourceIsSubFolder = !String.Equals(parentDirectory, m_DalmeDexPath, StringComparison.InvariantCultureIgnoreCase);
			bool sourceIsDalmeDexRoot = String.Equals(m_Files[0], m_DalmeDexPath, StringComparison.InvariantCultureIgnoreCase);

			// The parent is added unconditionally; RemoveItemIfEmpty in the finally block decides
			// whether it stays.
			ShellMenuItem dalmeDexMI = e.Menu.AddItem(Resources.DalmeDexMenuItemText, "DalmeDexMI", Resources.DalmeDexMenuItemText);
			// Queried once, before the permissions. It only gates the Share item for folders
			// inside a workspace and for files.
			bool serverHasNewShare = DownloadLauncher.ServerHasNewShare();
			dalmeDexMI.HasSubMenu = true;
            try
            {
                // Fetches the general permissions for the first path, repeating once after any
                // failure. A CommunicationException on the repeat ends the method with only the
                // empty parent, which the finally block then removes.
                try
                {
                    DownloadLauncher.GetGeneralUserPermissions(m_Files[0],
                        out sendPermissions,
                        out composerPermissions,
                        out hasRights,
                        out inboxPermissions,
                        out generalEditPermissions,
                        out sharePermissions,
                        out docuSignPermissions,
                        out downloadPermissions);
                }
                catch (Exception e2)
                {
                    Logger.LogWarn("Caught Exception from GetGeneralUserPermissions: " + e2.Message);
                    try
                    {
                        DownloadLauncher.GetGeneralUserPermissions(m_Files[0],
                            out sendPermissions,
                            out composerPermissions,
                            out hasRights,
                            out inboxPermissions,
                            out generalEditPermissions,
                            out sharePermissions,
                            out docuSignPermissions,
                            out downloadPermissions);
                    }
                    catch (CommunicationException)
                    {
                        return;
                    }
                }

                
                // This outside-menu branch is reached for paths outside the root, for files
                // directly in it, and for unsynced rooms. An unsynced item offers only unhide, and
                // only for a top-level folder. A directory offers the sync-folder or copy-folder
                // verbs, and anything else is treated as a file.
                if (!m_InDalmeDexDir) 
                {
                    if (!m_IsRoomSynced)
                    {
                        if (sourceIsWorkspace && !sourceIsSubFolder)
                        {
                            dalmeDexMI.SubMenu.AddItem(Resources.UnHideWSText, UNHIDE_WS, Resources.UnHideWSText);
                        }
                    }
                    else if (Directory.Exists(m_Files[0]))
                    {
                        // Folder verbs need hasRights. The same volume gets the sync verbs and
                        // another volume gets the copy verbs, and each adds a share variant when
                        // sharePermissions is set.
                        if (hasRights)
                        {
                            // In Sync Folder Context Menus
                            if (m_InDalmeDexVolume)
                            {
                                dalmeDexMI.SubMenu.AddItem(Resources.SyncOutFolderText, SYNC_OUTSIDE_FOLDER, Resources.SyncOutFolderText);
                                if (sharePermissions)
                                {
                                    dalmeDexMI.SubMenu.AddItem(Resources.ShareOutsideFolderText, SHARE_OUTSIDE_FOLDER, Resources.ShareOutsideFolderText);
                                }
                            }
                            else
                            {
                                dalmeDexMI.SubMenu.AddItem(Resources.CopyOutFolderText, COPY_OUTSIDE_FOLDER, Resources.CopyOutFolderText);
                                if (sharePermissions)
                                {
                                    dalmeDexMI.SubMenu.AddItem(Resources.CopyShareOutsideFolderText, COPY_SHARE_OUTSIDE_FOLDER, Resources.CopyShareOutsideFolderText);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The send and move or copy items are shown only for a single file, and
                        // they appear disabled rather than hidden when composerPermissions is
                        // false. The upload item is added for single and multiple files alike, and
                        // its command receives the whole selection.
                        if (!m_MultipleFilesSelected)
                        {
                            // In Sync File Context Menus
                            if (sendPermissions)
                            {
                                ShellMenuItem sendToWSItem = dalmeDexMI.SubMenu.AddItem(Resources.SendOutsideFileText, SEND_OUTSIDE_FILE, Resources.SendOutsideFileText);
                                if (!composerPermissions)
                                {
                                    sendToWSItem.Enabled = false;
                                }
                            }

                            if (inboxPermissions)
                            {
                                ShellMenuItem sendToInboxItem = null;

                                if (m_InDalmeDexVolume)
                                {
                                    sendToInboxItem = dalmeDexMI.SubMenu.AddItem(Resources.MoveFileToSync, SYNC_OUTSIDE_FILE, Resources.MoveFileToSync);
                                }
                                else
                                {
                                    sendToInboxItem = dalmeDexMI.SubMenu.AddItem(Resources.CopyFileToSync, COPY_OUTSIDE_FILE, Resources.CopyFileToSync);
                                }

                                if (!composerPermissions)
                                {
                                    sendToInboxItem.Enabled = false;
                                }
                            }
                        }

                        ShellMenuItem uploadWorkspace = dalmeDexMI.SubMenu.AddItem(Resources.UploadToWorkspaceMenuItemText, UPLOAD_WORKSPACE, Resources.UploadToWorkspaceMenuItemText);
                        if (!composerPermissions)
                        {
                            uploadWorkspace.Enabled = false;
                        }
                    }
                }
				else if (!m_MultipleFilesSelected)
				{
					//
					// Show DalmeDex context menu for single selected file
					//
                    if (!downloadPermissions)
                    {
                        // A multi-selection inside the root never reaches this point and gets no
                        // items. A single item without download permission returns here. In both
                        // cases the finally block removes the empty parent.
                        return;
                    }
                    
                    if (!sourceIsDalmeDexRoot)
                    {
                        // Room permissions are fetched for everything except the root itself,
                        // repeating once after a failure. A false result logs an error and returns
                        // before any item is added.
                        bool getUserPermissionsResult = false;

                        try
                        {
                            getUserPermissionsResult = DownloadLauncher.GetUserPermissionsForRoom(m_Files[0],
                                out ownerPermissions,
                                out ownerIsSentItems,
                                out roomHasRights,
                                out consumerPermissions,
                                out roomDownloadPermissions,
                                out roomConsumerPermissions,
                                out roomComposerPermissions,
                                out fileTrackActivity,
                                out editPermissions,
                                out lockPermissions,
                                out unlockPermissions,
                                out roomSharePermissions);
                        }
                        catch (Exception e2)
                        {
                            Logger.LogWarn("Caught Exception from GetUserPermissionsForRoom: " + e2.Message);
                            // An exception from this repeat is handled by the outer catch, which
                            // logs it; the finally block still runs.
                            getUserPermissionsResult = DownloadLauncher.GetUserPermissionsForRoom(m_Files[0],
                                out ownerPermissions,
                                out ownerIsSentItems,
                                out roomHasRights,
                                out consumerPermissions,
                                out roomDownloadPermissions,
                                out roomConsumerPermissions,
                                out roomComposerPermissions,
                                out fileTrackActivity,
                                out editPermissions,
                                out lockPermissions,
                                out unlockPermissions,
                                out roomSharePermissions);
                        }

                        if(!getUserPermissionsResult)
                        {
                            Logger.LogError("Failed to get user permissions from engine");
                            dalmeDexMI.HasSubMenu = false;
                            return;
                        }
                    }

					//
					// If selected space is DalmeDex root, show general DalmeDex menu
					//
					if (sourceIsDalmeDexRoot && !m_IsUrl)
					{
						// The root, including the desktop shortcut that was swapped for the root,
						// gets only these two general entries and no details item.
						dalmeDexMI.SubMenu.AddItem(Resources.LaunchWebsiteText, LAUNCH_WEBSITE_TOKEN, Resources.LaunchWebsiteText);
						dalmeDexMI.SubMenu.AddItem(Resources.SyncedWorkspacesText, SYNCED_WS_TOKEN, Resources.SyncedWorkspacesText);
                        
					}
					else
					{			
						// For directories, top-level rooms get the full workspace set and deeper
						// folders get a smaller one.
						if (sourceIsWorkspace)
						{
							if (!sourceIsSubFolder)
							{
                                // Inbox and sent-items folders at the top level, matched by name
                                // case-insensitively, get only View in web. Other top-level
                                // workspaces can also get Share (owner with share rights), copy
                                // link, resync and, under the condition below, remove.
                                string workspaceName = Path.GetFileName(m_Files[0]);
								bool notInboxOrSentItemsFolder = !String.Equals(workspaceName, Resources.InboxFolderName, StringComparison.InvariantCultureIgnoreCase) &&
                                    !String.Equals(workspaceName, Resources.SentItemsFolderName, StringComparison.InvariantCultureIgnoreCase);

                                if (notInboxOrSentItemsFolder)
                                {
                                    if (ownerPermissions && sharePermissions)
                                    {
                                        dalmeDexMI.SubMenu.AddItem(Resources.ShareText, SHARE_TOKEN, Resources.ShareText);
                                        
                                    }
                                    if (!sourceIsDalmeDexRoot)
                                    {
                                        dalmeDexMI.SubMenu.AddItem(Resources.FieldCopyLinkText, COPY_LINK, Resources.FieldCopyLinkText);
                                    }
                                    dalmeDexMI.SubMenu.AddItem(Resources.ResyncText, RESYNC_TOKEN, Resources.ResyncText);
                                }
                                
								dalmeDexMI.SubMenu.AddItem(Resources.ViewInWebText, VIEW_IN_WEB_TOKEN_ROOM, Resources.ViewInWebText);
                                if (notInboxOrSentItemsFolder)
                                {
                                    // Remove is offered only when the user has neither consumer
                                    // nor composer rights on the room and the engine reports
                                    // ownerIsSentItems.
                                    if (!roomConsumerPermissions && !roomComposerPermissions && ownerIsSentItems)
                                    {
                                        dalmeDexMI.SubMenu.AddItem(Resources.RemoveWorkspaceText, REMOVE_WORKSPACE_TOKEN, Resources.RemoveWorkspaceText);
                                    }

                                }
							}
							else
							{
								//
								// We are in a folder within workspace
								//
                                if (ownerPermissions && sharePermissions && serverHasNewShare)
								{
									// Inside a workspace, Share additionally needs
									// serverHasNewShare.
									dalmeDexMI.SubMenu.AddItem(Resources.ShareText, SHARE_TOKEN, Resources.ShareText);
                                   
								}
                                if (!sourceIsDalmeDexRoot)
                                {
                                    dalmeDexMI.SubMenu.AddItem(Resources.FieldCopyLinkText, COPY_LINK, Resources.FieldCopyLinkText);
                                }
                                // Folders below a workspace use the folder view-in-web verb, while
                                // top-level rooms use the room verb.
                                dalmeDexMI.SubMenu.AddItem(Resources.ViewInWebText, VIEW_IN_WEB_TOKEN_FOLDER, Resources.ViewInWebText);
							}
						}
						else if (sourceIsSubFolder && !m_IsUrl)
						{														
							// filesInInbox is true only for a file directly inside the inbox
							// folder under the root; files deeper in the inbox do not count. It
							// only hides the track-activity item.
							string inboxPath = Path.Combine(m_DalmeDexPath, Resources.InboxFolderName);
								bool filesInInbox = String.Equals(Path.GetDirectoryName(m_Files[0]), inboxPath, StringComparison.InvariantCultureIgnoreCase);

                            // Share on a file needs owner, share, server new-share support and
                            // composer rights, all together.
                            if (ownerPermissions && sharePermissions && serverHasNewShare && composerPermissions)
                            {
                                dalmeDexMI.SubMenu.AddItem(Resources.ShareText, SHARE_TOKEN, Resources.ShareText);
                            }
                            // Send and sign both require consumer and edit rights on the room.
                            // Signing also needs the general edit and signing permissions.
                            if (consumerPermissions && editPermissions)
                            {
                                if (sendPermissions)
                                {
                                    dalmeDexMI.SubMenu.AddItem(Resources.SendWSCopyText, SEND_WS_FILE, Resources.SendWSCopyText);
                                }
                                if (docuSignPermissions && generalEditPermissions)
                                {
                                    dalmeDexMI.SubMenu.AddItem(Resources.CMSignWithDocuSign, SIGN_WITH_DOCUSIGN, Resources.CMSignWithDocuSign);
                                }
                            }
                            // The copy link, lock or unlock, and annotation items all require
                            // roomSharePermissions.
                            if (!sourceIsDalmeDexRoot && roomSharePermissions)
                            {
                                dalmeDexMI.SubMenu.AddItem(Resources.FieldCopyLinkText, COPY_LINK, Resources.FieldCopyLinkText);

                                // The lock state is read live from the launcher. An unlocked file
                                // offers Lock. A locked file offers Unlock, with the lock holder's
                                // name formatted into the text, but only with unlockPermissions;
                                // otherwise neither item appears.
                                if (lockPermissions)
                                {
                                    bool isLocked;
                                    string lockUser;
                                    isLocked = DownloadLauncher.IsLocked(m_Files[0], out lockUser);
                                    if(!isLocked)
                                    {
                                        dalmeDexMI.SubMenu.AddItem(Resources.LockFileText, LOCK_FILE, Resources.LockFileText);
                                    }
                                    else if (unlockPermissions)
                                    {
                                        string unlockFileString = string.Format(Resources.UnlockFileText, lockUser);
                                        dalmeDexMI.SubMenu.AddItem(unlockFileString, UNLOCK_FILE, unlockFileString);
                                    }
                                }

                                bool hasAnnotations, hasAnnotationsItemsEnabled, hasAnnotationsPermissions;

                                // When annotations exist, the Show item is added enabled or
                                // disabled as reported, and its label becomes the error text when
                                // disabled; the verb stays SHOW_ANNOTATIONS. Otherwise a create
                                // item needs share or annotation rights, general edit rights and a
                                // launcher that is not paused. The single | on two bools gives the
                                // same result as || here, only without short-circuiting.
                                if (DownloadLauncher.HasAnnotations(m_Files[0], out hasAnnotations, out hasAnnotationsItemsEnabled, out hasAnnotationsPermissions))
                                {
                                    dalmeDexMI.SubMenu.AddItem(hasAnnotationsItemsEnabled ? Resources.FieldShowAnnotationsText : Resources.FieldAnnotationsErrorText,
                                        SHOW_ANNOTATIONS, Resources.FieldShowAnnotationsText).Enabled = hasAnnotationsItemsEnabled;
                                }
                                else if ((sharePermissions | hasAnnotationsPermissions) && generalEditPermissions && !DownloadLauncher.IsInstancePaused())
                                {
                                    // While annotations are downloading, the create item is shown
                                    // disabled and carries the downloading text instead.
                                    bool busy = DownloadLauncher.AnnotationsAreDownloading(m_Files[0]);
                                    dalmeDexMI.SubMenu.AddItem(busy ? Resources.FieldAnnotationsBeingDownloaded : Resources.FieldCreateAnnotationsText,
                                        CREATE_ANNOTATIONS, Resources.FieldCreateAnnotationsText).Enabled = !busy;
                                }
                            }

                            // Track activity is hidden for files sitting directly in the inbox.
                            if (!filesInInbox)
							{
								if (fileTrackActivity)
								{
                                    dalmeDexMI.SubMenu.AddItem(Resources.TrackActivityText, FILE_TRACK_ACTIVITY_TOKEN, Resources.TrackActivityText);	
								}
							}
                            // Get link depends only on roomSharePermissions, so it can appear even
                            // when nothing else in this branch was added.
                            if (roomSharePermissions)
                            {
                                dalmeDexMI.SubMenu.AddItem(Resources.GetLinkText, GET_LINK_TOKEN, Resources.GetLinkText);
                            }
						}
					}

					// A details item is inserted for everything except the root and .url files,
					// but only when some other item was already added. Its label follows the same
					// classification as above: nested folder, top-level workspace, or file.
					if (!sourceIsDalmeDexRoot && !m_IsUrl)
					{
						if (dalmeDexMI.SubMenu.ItemCount > 0)
						{
							string item = Resources.FileInfoText;
							if (sourceIsWorkspace && sourceIsSubFolder)
							{
								item = Resources.FieldFolderInfoText;
							}
							else if (sourceIsWorkspace)
							{
								item = Resources.FieldWorkspaceInfoText;
							}

							// The insert position counts back from the end: 2 for a top-level
							// workspace, otherwise 1. For example, a file whose submenu holds only
							// Copy link and Get link has two items, so details goes in at index 1.
							// A workspace with Share, Copy link, Resync and View in web has four,
							// so details goes in at index 2.
							dalmeDexMI.SubMenu.InsertItem(item, DETAILS_TOKEN, item, dalmeDexMI.SubMenu.ItemCount - ((sourceIsWorkspace && !sourceIsSubFolder) ? 2 : 1));
						}
						else
						{
							Logger.LogWarn("Not on root, not a url, and no context menu items");
						}
					}
				}
            }
            catch (Exception exception)
            {
                // Exceptions from the permission or lock queries land here and are only logged;
                // items added before the failure are kept.
                Logger.LogExError(exception); 
            }
            finally
            {
                // This finally block runs on every path after the parent was added, including
                // early returns and caught exceptions, so an empty parent is pruned each time.
                Logger.LogDebug("DalmedexMI.SubMenu.ItemCount={0}", dalmeDexMI.SubMenu.ItemCount);
                RemoveItemIfEmpty(e.Menu, dalmeDexMI);
            }
        }

        /// <summary>
        /// Deletes the parent when its submenu is empty. It looks the item up by ID and skips
        /// removal when the menu reports -1. The icon is then set on the item object either way,
        /// and any exception is logged and swallowed so menu building is not interrupted.
        /// </summary>
        private void RemoveItemIfEmpty(ShellMenu menu, ShellMenuItem item)
		{
			//
			// Remove the sub menu if empty
			// Set icon transparent
			//
            try
            {
                if (item.SubMenu.ItemCount == 0)
                {
                    int idx = menu.GetIndexFromID(item.ID);
                    if (idx != -1)
                    {
                        menu.RemoveItem(idx);
                    }
                }
                Bitmap icon = Resources.sync_account_tp;
                icon.MakeTransparent();
                item.SetBitmap(icon);
            }
            catch (Exception exception)
            {
                Logger.LogExError(exception);
            }
		}

		/// <summary>
		/// Handles a click on a submenu item. It returns true for every verb in the list below,
		/// whether or not the remote call worked, and false for any other verb.
		/// </summary>
		protected override bool OnExecuteMenuItem(ExecuteItemEventArgs e)
		{

			if (e.MenuItem.Verb == GET_LINK_TOKEN || 
			    e.MenuItem.Verb == FILE_TRACK_ACTIVITY_TOKEN ||
				e.MenuItem.Verb == SHARE_TOKEN || 
				e.MenuItem.Verb == VERSIONS_ANNOTATIONS_TOKEN ||
				e.MenuItem.Verb == VIEW_IN_WEB_TOKEN_FOLDER ||
				e.MenuItem.Verb == VIEW_IN_WEB_TOKEN_ROOM ||
				e.MenuItem.Verb == REMOVE_WORKSPACE_TOKEN ||
				e.MenuItem.Verb == DETAILS_TOKEN ||
				e.MenuItem.Verb == RESYNC_TOKEN ||
				e.MenuItem.Verb == LAUNCH_WEBSITE_TOKEN ||
                e.MenuItem.Verb == SYNCED_WS_TOKEN ||
				e.MenuItem.Verb == SYNC_OUTSIDE_FOLDER ||
				e.MenuItem.Verb == SHARE_OUTSIDE_FOLDER ||
				e.MenuItem.Verb == SEND_OUTSIDE_FILE ||
				e.MenuItem.Verb == SYNC_OUTSIDE_FILE ||
				e.MenuItem.Verb == SEND_WS_FILE ||
				e.MenuItem.Verb == UNHIDE_WS ||
                e.MenuItem.Verb == COPY_LINK ||
				e.MenuItem.Verb == COPY_OUTSIDE_FILE ||
				e.MenuItem.Verb == COPY_SHARE_OUTSIDE_FOLDER ||
				e.MenuItem.Verb == COPY_OUTSIDE_FOLDER ||
                e.MenuItem.Verb == SHOW_ANNOTATIONS ||
                e.MenuItem.Verb == CREATE_ANNOTATIONS ||
                e.MenuItem.Verb == UPLOAD_WORKSPACE ||
                e.MenuItem.Verb == LOCK_FILE ||
                e.MenuItem.Verb == UNLOCK_FILE ||
                e.MenuItem.Verb == SIGN_WITH_DOCUSIGN
				)
			{
                try
                {
                    // Every case follows one pattern: call the launcher on the first path; on any
                    // exception, null the shared channel, log, and call once more through the
                    // getter, which then builds a new channel. A failure of that second call falls
                    // to the catches at the end of this block.
                    switch (e.MenuItem.Verb)
                    {
                        case (GET_LINK_TOKEN):
                        {
                            try
                            {
                                DownloadLauncher.OpenDocLink(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in GET_LINK_TOKEN: " + exception.Message);
                                DownloadLauncher.OpenDocLink(m_Files[0]);
                            }
                            break;
                        }
                        case (FILE_TRACK_ACTIVITY_TOKEN):
                        {
                            try
                            {
                                DownloadLauncher.OpenFileActivity(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in FILE_TRACK_ACTIVITY_TOKEN: " + exception.Message);
                                DownloadLauncher.OpenFileActivity(m_Files[0]);
                            }
                            break;
                        }
                        case (SHARE_TOKEN):
                        {
                            try
                            {
                                DownloadLauncher.OpenQuickShare(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SHARE_TOKEN: " + exception.Message);
                                DownloadLauncher.OpenQuickShare(m_Files[0]);
                            }
                            break;
                        }
                        case (VERSIONS_ANNOTATIONS_TOKEN):
                        {
                            try
                            { 
                                DownloadLauncher.OpenVersionsAndAnnotations(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in VERSIONS_ANNOTATIONS_TOKEN: " + exception.Message);
                                DownloadLauncher.OpenVersionsAndAnnotations(m_Files[0]);
                            }
                            break;
                        }
                        case (VIEW_IN_WEB_TOKEN_FOLDER):
                        {
                            try
                            {
                                DownloadLauncher.OpenViewInWebFolder(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in VIEW_IN_WEB_TOKEN_FOLDER: " + exception.Message);
                                DownloadLauncher.OpenViewInWebFolder(m_Files[0]);
                            }
                            break;
                        }
                        case VIEW_IN_WEB_TOKEN_ROOM:
                        {
                            try
                            {
                                DownloadLauncher.OpenViewInWebRoom(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in VIEW_IN_WEB_TOKEN_ROOM: " + exception.Message);
                                DownloadLauncher.OpenViewInWebRoom(m_Files[0]);
                            }
                            break;
                        }
                        case (REMOVE_WORKSPACE_TOKEN):
                        {
                            try
                            {
                                DownloadLauncher.RemoveWorkspace(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in REMOVE_WORKSPACE_TOKEN: " + exception.Message);
                                DownloadLauncher.RemoveWorkspace(m_Files[0]);
                            }
                            break;
                        }
                        case (DETAILS_TOKEN):
                        {
                            try
                            {
                                DownloadLauncher.ShowDetails(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in DETAILS_TOKEN: " + exception.Message);
                                DownloadLauncher.ShowDetails(m_Files[0]);
                            }
                            break;
                        }
                        case RESYNC_TOKEN:
                        {
                            try
                            {
                                DownloadLauncher.ReSync(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in RESYNC_TOKEN: " + exception.Message);
                                DownloadLauncher.ReSync(m_Files[0]);
                            }
                            break;
                        }
                        case (SYNCED_WS_TOKEN):
                        {
                            try
                            {
                                // The synced-workspaces and website commands take nothing from the
                                // selection; this one passes false as its only argument.
                                DownloadLauncher.FirstTimeDownload(false);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SYNCED_WS_TOKEN: " + exception.Message);
                                DownloadLauncher.FirstTimeDownload(false);
                            }
                            break;
                        }
                        case (LAUNCH_WEBSITE_TOKEN):
                        {
                            try
                            {
                                DownloadLauncher.OpenMyDocuments();
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in LAUNCH_WEBSITE_TOKEN: " + exception.Message);
                                DownloadLauncher.OpenMyDocuments();
                            }
                            break;
                        }
                        case (SYNC_OUTSIDE_FOLDER):
                        {
                            try
                            {
                                DownloadLauncher.SyncOutsideFolder(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SYNC_OUTSIDE_FOLDER: " + exception.Message);
                                DownloadLauncher.SyncOutsideFolder(m_Files[0]);
                            }
                            break;
                        }
                        case (SHARE_OUTSIDE_FOLDER):
                        {
                            try
                            {
                                DownloadLauncher.ShareOutsideFolder(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SHARE_OUTSIDE_FOLDER: " + exception.Message);
                                DownloadLauncher.ShareOutsideFolder(m_Files[0]);
                            }
                            break;
                        }
                        case (SEND_OUTSIDE_FILE):
                        {
                            try
                            {
                                DownloadLauncher.SendOutsideFile(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SEND_OUTSIDE_FILE: " + exception.Message);
                                DownloadLauncher.SendOutsideFile(m_Files[0]);
                            }
                            break;
                        }
                        case (SYNC_OUTSIDE_FILE):
                        {
                            try
                            {
                                DownloadLauncher.SyncOutsideFile(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SYNC_OUTSIDE_FILE: " + exception.Message);
                                DownloadLauncher.SyncOutsideFile(m_Files[0]);
                            }
                            break;
                        }
                        case (SEND_WS_FILE):
                        {
                            try
                            {
                                DownloadLauncher.SendWSFile(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SEND_WS_FILE: " + exception.Message);
                                DownloadLauncher.SendWSFile(m_Files[0]);
                            }
                            break;
                        }
                        case (UNHIDE_WS):
                        {
                            try
                            {
                                DownloadLauncher.UnHideWS(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in UNHIDE_WS: " + exception.Message);
                                DownloadLauncher.UnHideWS(m_Files[0]);
                            }
                            break;
                        }
                        case (COPY_LINK):
                        {
                            try
                            {
                                DownloadLauncher.GetLink(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in COPY_LINK_WS: " + exception.Message);
                                DownloadLauncher.GetLink(m_Files[0]);
                            }
                            break;
                        }
                        case (COPY_OUTSIDE_FILE):
                        {
                            try
                            {
                                DownloadLauncher.CopyOutsideFile(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in COPY_OUTSIDE_FILE: " + exception.Message);
                                DownloadLauncher.CopyOutsideFile(m_Files[0]);
                            }
                            break;
                        }
                        case (COPY_OUTSIDE_FOLDER):
                        {
                            try
                            {
                                DownloadLauncher.CopyOutsideFolder(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in COPY_OUTSIDE_FOLDER: " + exception.Message);
                                DownloadLauncher.CopyOutsideFolder(m_Files[0]);
                            }
                            break;
                        }
                        case (COPY_SHARE_OUTSIDE_FOLDER):
                        {
                            try
                            {
                                DownloadLauncher.CopyShareOutsideFolder(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in COPY_SHARE_OUTSIDE_FOLDER: " + exception.Message);
                                DownloadLauncher.CopyShareOutsideFolder(m_Files[0]);
                            }
                            break;
                        }
                        case SHOW_ANNOTATIONS:
                        {
                            try
                            {
                                 DownloadLauncher.ShowAnnotations(m_Files[0]);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in SHOW_ANNOTATIONS: {0}", exception.Message);
                                DownloadLauncher.ShowAnnotations(m_Files[0]);
                            }
                            break;
                        }
                        case CREATE_ANNOTATIONS:
                        {
                            try
                            {
                                DownloadLauncher.Annotate(m_Files[0]);
                            }
                            catch(Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in CREATE_ANNOTATIONS: {0}", exception.Message);
                                DownloadLauncher.Annotate(m_Files[0]);
                            }
                            break;
                        }
                        case UPLOAD_WORKSPACE:
                        {
                            try
                            {
                                // Upload passes every selected path as an array, unlike the
                                // single-path commands.
                                DownloadLauncher.UploadToWorkspace(m_Files.ToArray());
                            }
                            catch(Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught Exception in UPLOAD_WORKSPACE: {0}", exception.Message);
                                DownloadLauncher.UploadToWorkspace(m_Files.ToArray());
                            }
                            break;
                        }
                        case UNLOCK_FILE:
                        {
                            try
                            {
                                DownloadLauncher.UnlockFile(m_Files[0]);
                            }
                            catch(Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught exception in UNLOCK_FILE: {0}", exception.Message);
                                DownloadLauncher.UnlockFile(m_Files[0]);
                            }
                            break;
                        }
                        case LOCK_FILE:
                        {
                            try
                            {
                                DownloadLauncher.LockFile(m_Files[0]);
                            }
                            catch(Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught exception in LOCK_FILE: {0}", exception.Message);
                                DownloadLauncher.LockFile(m_Files[0]);
                            }
                            break;
                        }
                        case SIGN_WITH_DOCUSIGN:
                        {
                            try
                            {
                                // Signing passes the selection list itself, so every selected path
                                // reaches the launcher.
                                DownloadLauncher.SignWithDocuSign(m_Files);
                            }
                            catch (Exception exception)
                            {
                                m_DownloadLauncher = null;
                                Logger.LogWarn("Caught exception in SIGN_WITH_DOCUSIGN: {0}", exception.Message);
                                DownloadLauncher.SignWithDocuSign(m_Files);
                            }
                            break;
                        }
                    }
				}
				catch (EndpointNotFoundException)
				{
					// Shown when the repeated call throws EndpointNotFoundException, meaning no
					// launcher endpoint answered on the pipe. That type derives from
					// CommunicationException and is caught before the general catch. Any other
					// failure is dropped silently, and the verb still counts as handled.
					MessageBox.Show(Resources.NoSyncUserText, Resources.SyncProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception)
				{
				}
				return true;
			}
			
			return false;
		}

        /// <summary>
        /// Copies the list into a set that uses the default case-sensitive string comparer, so
        /// duplicates collapse: a, A, a yields the two entries a and A. Order is not kept.
        /// </summary>
        private static HashSet<string> ListToHash(List<string> strings)
        {
            HashSet<string> hash = new HashSet<string>();

            foreach (string str in strings)
            {
                hash.Add(str);
            }

            return hash;
        }

        /// <summary>
        /// Called during COM registration. An all-users install registers the
        /// DalmeDexContextMenuExtAllUsers type under HKLM, creating an instance only to obtain its
        /// Type; otherwise the passed type is registered for the current user. The Explorer CLSID
        /// entry for t is then written in the same hive, and the .url UserChoice Progid is moved to
        /// Progid_.
        /// </summary>
        [ComRegisterFunction]
        public static void Register(Type t)
        {
            RegistryHive reghive = RegistryHive.CurrentUser;
            if (InstallInfo.IsAllUsers())
            {
                reghive = RegistryHive.LocalMachine;
                DalmeDexContextMenuExtAllUsers syncMenu = new DalmeDexContextMenuExtAllUsers();
                RegisterExtension(syncMenu.GetType());     
            }
            else
            {
                RegisterExtension(t);
            }

            LeanManagedUtils.RegUtils.RegisterExplorerExtensionClsId(t, reghive);

            //
            // The url file type is not managed by LogicNP lib
            // We need to handle its registration
            //
            RegistryKey currentUser = reghive == RegistryHive.LocalMachine ? Registry.LocalMachine : Registry.CurrentUser;
            // The variable named currentUser holds HKLM or HKCU to match the chosen hive. If the
            // rename fails, the whole UserChoice subkey is deleted instead. DeleteSubKey throws
            // for a missing key or one with child subkeys, and that is only logged.
            const string subKeyName = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.url\UserChoice";
            if (!RenameValue(currentUser, subKeyName, "Progid", "Progid_"))
            {
                try
                {
                    currentUser.DeleteSubKey(subKeyName);
                }
                catch (Exception e)
                {
                    LazyLogger.Value.LogError("Exception thrown while deleting {0}. msg={1}; trace={2}", subKeyName, e.Message, e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Moves a string value from valFrom to valTo under subKeyName; for example, Progid holding
        /// some id becomes Progid_ holding the same id, and Progid disappears. A missing key, or a
        /// missing or non-string value, changes nothing and counts as success. A failed write of
        /// valTo is logged and valFrom is still deleted. Only exceptions from opening the key,
        /// reading, or deleting make it return false.
        /// </summary>
        static bool RenameValue(RegistryKey regKey, string subKeyName, string valFrom, string valTo)
        {
            try
            {
                using (RegistryKey key = regKey.OpenSubKey(subKeyName, true))
                {
                    if (key != null)
                    {
                        string target = key.GetValue(valFrom) as string;
                        if (target != null)
                        {
                            try
                            {
                                key.SetValue(valTo, target, RegistryValueKind.String);
                            }
                            catch (Exception e)
                            {
                                LazyLogger.Value.LogError("Exception thrown while setting value in {0}. msg={1}; trace={2}", valTo, e.Message, e.StackTrace);
                            }
                            key.DeleteValue(valFrom);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LazyLogger.Value.LogError("Exception thrown while renaming Progid to Progid_. msg={0}; trace={1}", exception.Message, exception.StackTrace);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirrors Register: the same hive choice and type selection, then Progid_ is moved back to
        /// Progid, and the Explorer CLSID entry is removed last. The rename result is ignored here,
        /// so this path never deletes a subkey.
        /// </summary>
        [ComUnregisterFunction]
        public static void UnRegister(Type t)
        {
            RegistryHive reghive = RegistryHive.CurrentUser;
            if (InstallInfo.IsAllUsers())
            {
                reghive = RegistryHive.LocalMachine;
                DalmeDexContextMenuExtAllUsers syncMenu = new DalmeDexContextMenuExtAllUsers();
                UnRegisterExtension(syncMenu.GetType());
            }
            else
            {
                UnRegisterExtension(t);
            }

            RegistryKey currentUser = reghive == RegistryHive.LocalMachine ? Registry.LocalMachine : Registry.CurrentUser;

            const string subKeyName = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.url\UserChoice";
            // Restores the value that Register stashed; if Progid_ is absent, UserChoice is left
            // as it is.
            RenameValue(currentUser, subKeyName, "Progid_", "Progid");

            LeanManagedUtils.RegUtils.UnregisterExplorerExtensionClsId(t, reghive);
        }
    }
}
