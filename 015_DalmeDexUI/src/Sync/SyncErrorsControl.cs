/*
 * Shows the permanent sync errors under one root folder in a read-only grid, one row per error,
 * and lets the user act on each row. The info icon opens an HTML popup, the name opens the item in
 * the file explorer, and the suggested solution either starts a workspace resync or opens contact
 * support. InitializeGrid must be called after construction: it subscribes to download-manager and
 * launcher events and fills the grid from the sync error manager. Resync start and finish events
 * mark matching rows as syncing, rebuild the grid, and start or stop a background thread that
 * animates their icons. The Tag of the suggested-solution cell holds the row's
 * SuggestedSolutionType, which drives clicks, cursor, styling, animation and pause handling.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Dialogs;
using DalmeDex.UI.Properties;
using GarriRex;
using GarriRex.Utils;
using WELSAVO.Interfaces;
using ZetaLongPaths;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DalmeDex.UI.Sync
{
    public class SyncErrorsControl : UserControl
    {
        /// <summary>
        /// Per-row data kept in the row Tag, read by the cell click handler to show the HTML
        /// details or locate the item on disk.
        /// </summary>
        private class SyncErrorTag
        {
            public string HtmlInfo { get; set; }
            public string FullPath { get; set; }
            public SyncErrorTag(string htmlInfo, string fullPath)
            {
                HtmlInfo = htmlInfo;
                FullPath = fullPath;
            }
        }

        /// <summary>
        /// The underlined font marks a suggested solution as clickable; the normal font and gray
        /// color are used while it cannot be clicked.
        /// </summary>
        readonly Font NORMAL_TEXT = new Font("Arial", 12, FontStyle.Regular, GraphicsUnit.Pixel);
        readonly Font UNDERLINED_TEXT = new Font("Arial", 12, FontStyle.Underline, GraphicsUnit.Pixel);
        readonly Color NORMAL_COLOR = Color.FromArgb(10, 37, 48);
        readonly Color DISABLED_COLOR = Color.Gray;

        /// <summary>
        /// Column indexes; they must match the order in which InitializeComponent adds the seven
        /// columns (Image, Filename, Workspace, ErrorType, Syncing, SuggestedSolution, Info).
        /// </summary>
        private const int COL_IMAGE = 0;
        private const int COL_NAME = 1;
        private const int COL_WORKSPACE = 2;
        private const int COL_ERROR_TYPE = 3;
        private const int COL_SYNCING = 4;
        private const int COL_SUGGESTED_SOLUTION = 5;
        private const int COL_INFO = 6;

        /// <summary>
        /// Compared case-insensitively with an error's Item to pick its icon; WS_TOKEN is also the
        /// name of the Workspace column.
        /// </summary>
        internal const string FILE_TOKEN = "File";
        internal const string FOLDER_TOKEN = "Folder";
        internal const string WS_TOKEN = "Workspace";

        /// <summary>
        /// Holds the most recently opened info popup; each info click creates a new one.
        /// </summary>
        BrowserDialog m_InfoBrowser;

        string m_RootPath;
        /// <summary>
        /// Room ids whose resync has started but not finished; the animation keeps running while it
        /// is non-empty.
        /// </summary>
        HashSet<int> m_ResyncingWorkspaces = new HashSet<int>();
        // animation settings
        Thread m_IconAnimationThread;
        /// <summary>
        /// Loop condition read by the animation thread; cleared when the last resyncing room
        /// finishes.
        /// </summary>
        bool m_AnimateIcons;
        Bitmap[] m_SyncingIcons = new Bitmap[4];

        /// <summary>
        /// Mirrors the launcher's pause state; read when styling cells, handling clicks, setting
        /// the cursor and choosing animation frames.
        /// </summary>
        bool m_IsPaused;

        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;
        private BindingSource bindingSource1;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewImageColumn dataGridViewImageColumn2;
        private FolderBrowserDialog folderBrowserDialog1;
        private DataGridViewTextBoxButtonColumn dataGridViewTextBoxButtonColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewImageButtonColumn dataGridViewImageButtonColumn1;
        private Label labelNoErrors;
        private Panel panel1;
        private DataGridViewTextBoxButtonColumn dataGridViewTextBoxButtonColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewImageButtonColumn dataGridViewImageButtonColumn2;
        private DataGridViewImageColumn Image;
        private DataGridViewTextBoxButtonColumn Filename;
        private DataGridViewTextBoxColumn Workspace;
        private DataGridViewTextBoxColumn ErrorType;
        private DataGridViewImageColumn Syncing;
        private DataGridViewTextBoxColumn SuggestedSolution;
        private DataGridViewImageButtonColumn Info;

        /// <summary>
        /// InitializeComponent has to run first, because the following lines look columns up by
        /// their designer names.
        /// </summary>
        public SyncErrorsControl()
        {
            InitializeComponent();

            dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 250, 255);
            dataGridView1.Columns["Filename"].HeaderText = Resources.ColumnHeaderTextFileName;
            dataGridView1.Columns["ErrorType"].HeaderText = Resources.ColumnHeaderTextErrorType;
            dataGridView1.Columns[WS_TOKEN].HeaderText = Resources.ColumnHeaderTextWorkspace;
            dataGridView1.Columns["SuggestedSolution"].HeaderText = Resources.ColumnHeaderTextSuggestedSolution;
            labelNoErrors.Text = Resources.FieldFolderIsSyncedText;

            m_SyncingIcons[0] = Resources.syncing_icon1;
            m_SyncingIcons[1] = Resources.syncing_icon2;
            m_SyncingIcons[2] = Resources.syncing_icon3;
            m_SyncingIcons[3] = Resources.syncing_icon4;
        }

        /// <summary>
        /// Subscribes to resync-start, download-finished and pause-change events, reads the current
        /// pause state, then builds the grid for the given root path.
        /// </summary>
        public void InitializeGrid(string rootPath)
        {
            Sessions.Instance.DownloadManager.RoomDownloadFinished += HandleRoomDownloadFinished;
            Sessions.Instance.DownloadManager.ResyncStarted += HandleResyncStarted;
            Sessions.Instance.DownloadLauncher.SyncPauseStateChanged += DownloadLauncher_SyncPauseStateChanged;
            m_IsPaused = Sessions.Instance.DownloadLauncher.IsPaused();
            m_RootPath = rootPath;
            RefreshGrid();
        }

        /// <summary>
        /// Rebuilds every row from the sync error manager, so any syncing state set earlier on the
        /// rows is lost and must be reapplied by the caller.
        /// </summary>
        private void RefreshGrid()
        {
            try
            {
                dataGridView1.Rows.Clear();
                var errors = Sessions.Instance.SyncErrorManager.GetPermanentErrorsByPath(m_RootPath, false);
                // With no errors the grid stays empty and only the "folder is synced" label shows.
                if (errors.Count == 0)
                {
                    labelNoErrors.Visible = true;
                    return;
                }

                labelNoErrors.Visible = false;
                // Row index i matches error index i because a row is added before any step that
                // can fail; a failing error leaves a partly filled row, possibly without a Tag.
                for (int i = 0; i < errors.Count; i++)
                {
                    try
                    {
                        var error = errors[i];
                        dataGridView1.Rows.Add();
                        // The trailing separator is removed so the name extraction below yields
                        // the last segment, e.g. "C:\a\b\" becomes "C:\a\b" and the name "b".
                        var fullPath = error.FullPath.TrimEnd(Path.DirectorySeparatorChar);
                        var item = error.Item;
                        // Folders get their own or a customized icon, files get their shell icon,
                        // and any other item type falls back to the folder resource.
                        if (string.Equals(item, FOLDER_TOKEN, StringComparison.InvariantCultureIgnoreCase))
                        {
                            dataGridView1.Rows[i].Cells[COL_IMAGE].Value = GetFolderImage(fullPath);
                        }
                        else if (string.Equals(item, FILE_TOKEN, StringComparison.InvariantCultureIgnoreCase))
                        {
                            dataGridView1.Rows[i].Cells[COL_IMAGE].Value = FileIconLoader.GetFileIcon(fullPath, false).ToBitmap();
                        }
                        else
                        {
                            dataGridView1.Rows[i].Cells[COL_IMAGE].Value = Resources.folder;
                        }

                        var workspaceName = error.RoomName;
                        // for backwards compatibility - error messages were created without a workspace name.
                        if (string.IsNullOrEmpty(workspaceName) && Sessions.Instance.TheSyncServer != null)
                        {
                            try
                            {
                                // When the root cannot be resolved because the path is too long,
                                // the error is logged and the workspace cell stays empty.
                                workspaceName = FileSysUtils.ExtractRoomName(fullPath, Sessions.Instance.TheSyncServer.GetSyncRootFolder());
                            }
                            catch (PathTooLongException ptlEx)
                            {
                                Logger.Log.ErrorException("Path too long:" + fullPath, ptlEx);
                            }
                        }
                        // With no separator LastIndexOf returns -1, so Substring(0) keeps the
                        // whole path as the name.
                        dataGridView1.Rows[i].Cells[COL_NAME].Value = fullPath.Substring(fullPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        dataGridView1.Rows[i].Cells[COL_NAME].ToolTipText = fullPath;
                        dataGridView1.Rows[i].Cells[COL_WORKSPACE].Value = workspaceName;
                        dataGridView1.Rows[i].Cells[COL_ERROR_TYPE].Value = error.ErrorType;
                        dataGridView1.Rows[i].Cells[COL_INFO].Value = Resources.info_icon;
                        dataGridView1.Rows[i].Tag = new SyncErrorTag(error.FullErrorHTML, fullPath);
                        dataGridView1.Rows[i].Cells[COL_SUGGESTED_SOLUTION].Value = error.SuggestedSolutionString;
                        // The syncing column's Tag keeps the solution text so SetTextStyle can put
                        // it back after it was replaced by a syncing or paused message.
                        dataGridView1.Rows[i].Cells[COL_SYNCING].Tag = error.SuggestedSolutionString;
                        dataGridView1.Rows[i].Cells[COL_SUGGESTED_SOLUTION].Tag = error.SuggestedSolution;

                        // Applies font, color and text for the row's solution; at this point the
                        // cell Tag equals the solution, so a RESYNC row shows its clickable link
                        // unless paused.
                        SetTextStyle(i, error.SuggestedSolution);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.ErrorException("Failed to refresh single line in grid", ex);
                    }
                }

                // Clears the selection so no row appears highlighted after a rebuild.
                dataGridView1.ClearSelection();
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to refresh errors grid", ex);
            }
        }

        /// <summary>
        /// Returns the folder's custom icon when Desktop.ini names one, otherwise the default
        /// folder icon; an exception while loading an image file is not caught here and reaches the
        /// caller's per-row handler.
        /// </summary>
        private Bitmap GetFolderImage(string fullPath)
        {
            fullPath = fullPath.TrimEnd(Path.DirectorySeparatorChar);
            
            // try to read the custom folder icon
            Bitmap resultBitmap = null;
            string iniPath = fullPath + Path.DirectorySeparatorChar + "Desktop.Ini";
            string folderIcon = string.Empty;
            int resourceId = 0;

            if (File.Exists(iniPath))
            {
                // GetFolderIcon returns the icon file path and, through resourceId, which icon
                // inside an exe or dll to use.
                folderIcon = FileSysUtils.GetFolderIcon(fullPath, out resourceId);
            }

            if (string.IsNullOrEmpty(folderIcon)) // no customized folder icon, take OS default folder icon image
            {
                resultBitmap = FileIconLoader.GetFolderIcon(fullPath, false).ToBitmap();
            }
            else if (Path.GetExtension(folderIcon).Equals(".exe", StringComparison.InvariantCultureIgnoreCase) ||
                Path.GetExtension(folderIcon).Equals(".dll", StringComparison.InvariantCultureIgnoreCase))
            {
                Icon icon = null;
                // extract resource from exe/dll
                IntPtr[] pSmallIcon = { IntPtr.Zero };
                IntPtr[] pLargeIcon = { IntPtr.Zero };
                // Asks for one icon at resourceId and uses only the small version; if none is
                // extracted the default icon is used below.
                if (FileSysUtils.ExtractIconEx(folderIcon, resourceId, pLargeIcon, pSmallIcon, 1) > 0)
                {
                    if (pSmallIcon[0] != IntPtr.Zero)
                        icon = Icon.FromHandle(pSmallIcon[0]);
                }
                if (icon != null)
                {
                    resultBitmap = icon.ToBitmap();
                }                    
            }
            else 
            {
                // Any other extension is loaded directly as an image file.
                resultBitmap = new Bitmap(folderIcon);
            }

            if (resultBitmap == null)
            {
                // fall back to the default folder icon
                resultBitmap =  FileIconLoader.GetFolderIcon(fullPath, false).ToBitmap();                
            }

            return resultBitmap;
        }

        /// <summary>
        /// Handles clicks by column: info opens the HTML popup, name opens the explorer, and the
        /// suggested solution acts by the cell Tag; header clicks and rows without a Tag are
        /// ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;

            var errorTag = dataGridView1.Rows[e.RowIndex].Tag as SyncErrorTag;
            if (errorTag == null) return;

            if (e.ColumnIndex == COL_INFO)  // info icon
            {
                try
                {
                    string htmlInfo = errorTag.HtmlInfo;
                    if (string.IsNullOrEmpty(htmlInfo)) return;

                    m_InfoBrowser = new BrowserDialog();
                    m_InfoBrowser.SetText(htmlInfo);

                    // Places the popup 15 px right of and 100 px above the cursor; if it would
                    // pass the screen edge it is pushed left, e.g. cursor X 1800, width 400,
                    // screen 1920 gives 2215 > 1920, so X becomes 1520.
                    var location = new Point(Cursor.Position.X + 15, Cursor.Position.Y - 100);
                    int screenWidth = DalmeDex.UI.Common.GraphicUtils.VirtualScreenWidth;
                    if (Cursor.Position.X + 15 + m_InfoBrowser.Width > screenWidth)
                    {
                        location.X = screenWidth - m_InfoBrowser.Width;
                    }

                    m_InfoBrowser.Location = location;
                    m_InfoBrowser.Show();                    
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to display the error info", ex);
                }                
            }
            else if (e.ColumnIndex == COL_NAME) // Name
            {
                string path = errorTag.FullPath;
                try
                {
                    if (!string.IsNullOrEmpty(path))
                    {
                        // For an item that no longer exists its parent folder is shown instead,
                        // e.g. a missing "C:\a\b\c.txt" opens "C:\a" with "b" selected.
                        if (!Directory.Exists(path) && !File.Exists(path))
                        {
                            path = ZlpPathHelper.GetDirectoryName(path);
                        }
                        ShowSelectedInExplorer.FilesOrFolders(Path.GetDirectoryName(path), new List<string> { Path.GetFileName(path) });
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to open explorer with focus on file " + path, ex);
                }
            }
            else if (e.ColumnIndex == COL_SUGGESTED_SOLUTION) // Suggested Solution
            {
                // A Tag of NONE, set while a workspace is syncing, matches neither branch, so the
                // click does nothing.
                var solutionType = dataGridView1.Rows[e.RowIndex].Cells[COL_SUGGESTED_SOLUTION].Tag as SuggestedSolutionType?;
                if (solutionType.HasValue && solutionType.Value == SuggestedSolutionType.RESYNC)
                {
                    // Resync is ignored while sync is paused; the workspace name is taken from the
                    // row's workspace cell.
                    if (m_IsPaused) return;
                    Sessions.Instance.DownloadLauncher.ReSync((string)dataGridView1.Rows[e.RowIndex].Cells[COL_WORKSPACE].Value);
                    return;
                }

                if (solutionType.HasValue && solutionType.Value == SuggestedSolutionType.CONTACT_SUPPORT)
                {
                    SystemTrayIconForm.Instance.contactSupportToolStripMenuItem_Click(this, null);
                }
            }
        }

        /// <summary>
        /// Both handlers may be raised off the UI thread; they pass the room name and id on to
        /// SetSyncingState.
        /// </summary>
        void HandleRoomDownloadFinished(IVDR room)
        {
            SetSyncingState(room.Name, false, room.Id);
        }

        void HandleResyncStarted(IVDR room)
        {
            SetSyncingState(room.Name, true, room.Id);
        }

        void SetSyncingState(string workspace, bool starting, int roomId)
        {
            // Invoke blocks the calling thread until the UI thread has updated the rows.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => SetSyncingStateInner(workspace, starting, roomId)));
                return;
            }
            SetSyncingStateInner(workspace, starting, roomId);
        }

        /// <summary>
        /// Marks rows syncing when a room starts resyncing; when it finishes, rebuilds the grid and
        /// reapplies syncing marks for rooms still in progress.
        /// </summary>
        void SetSyncingStateInner(string workspace, bool starting, int roomId)
        {
            var stillSyncing = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
            if (starting)
            {
                m_ResyncingWorkspaces.Add(roomId);
                m_AnimateIcons = true;
                AnimateIcons();
            }
            else
            {
                // The grid is rebuilt from the error manager first. Rows of this workspace that
                // still suggest a resync after it finished are then switched to contact support.
                // Rows of other workspaces that are still resyncing get their syncing look back.
                foreach (DataGridViewRow oldRow in dataGridView1.Rows)
                {
                    // Taken before RefreshGrid, because the rebuild resets every Tag to the
                    // manager's value and NONE marks only rows this control set to syncing.
                    var oldName = oldRow.Cells[COL_WORKSPACE].Value as string;
                    if (oldName != null && !workspace.Equals(oldName, StringComparison.InvariantCultureIgnoreCase) &&
                        (oldRow.Cells[COL_SUGGESTED_SOLUTION].Tag as SuggestedSolutionType?) == SuggestedSolutionType.NONE)
                        stillSyncing.Add(oldName);
                }
                RefreshGrid();
                m_ResyncingWorkspaces.Remove(roomId);
                // Animation continues while any other room is still resyncing; clearing the thread
                // field lets a later start create a new thread after the old loop exits.
                m_AnimateIcons = m_ResyncingWorkspaces.Count() > 0;
                if (!m_AnimateIcons) m_IconAnimationThread = null;
            }
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                var rowWorkspace = (string)row.Cells[COL_WORKSPACE].Value;
                bool otherSyncing = rowWorkspace != null && stillSyncing.Contains(rowWorkspace);
                // Only rows of the event's workspace or of a still-syncing workspace are touched;
                // a null workspace cell never matches.
                if (!otherSyncing && !workspace.Equals(rowWorkspace, StringComparison.InvariantCultureIgnoreCase)) continue;

                // Syncing rows get the spinner, gray normal text and a NONE Tag, which disables
                // their click and hand cursor and makes them animation targets; while paused the
                // text is left as is.
                if (starting || otherSyncing)
                {
                    row.Cells[COL_SYNCING].Value = Resources.syncing_icon;
                    if (!m_IsPaused)
                    {
                        row.Cells[COL_SUGGESTED_SOLUTION].Value = Resources.SyncingWorkspaceText;
                    }
                    row.Cells[COL_SUGGESTED_SOLUTION].Style.ForeColor = DISABLED_COLOR;
                    row.Cells[COL_SUGGESTED_SOLUTION].Style.Font = NORMAL_TEXT;
                    row.Cells[COL_SUGGESTED_SOLUTION].Tag = SuggestedSolutionType.NONE;
                }
                else if ((SuggestedSolutionType)row.Cells[COL_SUGGESTED_SOLUTION].Tag == SuggestedSolutionType.RESYNC)
                {
                    row.Cells[COL_SUGGESTED_SOLUTION].Value = Resources.ContactSupportText; // set suggested solution to contact support
                    row.Cells[COL_SUGGESTED_SOLUTION].Tag = SuggestedSolutionType.CONTACT_SUPPORT;
                }
            }
        }

        /// <summary>
        /// At most one animation thread is started; later calls return while one is set.
        /// </summary>
        void AnimateIcons()
        {
            if (m_IconAnimationThread != null) return;
            
            m_IconAnimationThread = new Thread(() => AnimateIconsInner());
            m_IconAnimationThread.Start();
        }

        /// <summary>
        /// Cycles four frames at 200 ms each, so one turn takes 800 ms; while paused it shows a
        /// transparent image instead.
        /// </summary>
        void AnimateIconsInner()
        {
            try
            {
                int icon_i = 0;
                while (m_AnimateIcons)
                {
                    // Keeps the frame index in 0 to 3, e.g. after frame 3 the index becomes 4 and
                    // wraps to 0.
                    icon_i %= 4;
                    Bitmap icon;
                    if (!m_IsPaused)
                        icon = m_SyncingIcons[icon_i];
                    else
                        icon = Resources.Transparent;
                    // Cell values are only read and written on the UI thread. Any exception here,
                    // such as an Invoke after the handle is gone, is logged and ends the
                    // loop.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        foreach (DataGridViewRow row in dataGridView1.Rows)
                        {
                            if ((SuggestedSolutionType)row.Cells[COL_SUGGESTED_SOLUTION].Tag == SuggestedSolutionType.NONE)
                            {
                                row.Cells[COL_SYNCING].Value = icon;
                            }
                        }
                    }));
                    Thread.Sleep(200);
                    icon_i++;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to animate icon", ex);
            }
        }

        /// <summary>
        /// For RESYNC rows, paused shows gray "paused" text, a NONE Tag shows gray syncing text,
        /// and otherwise the link text is restored from the syncing cell's Tag; CONTACT_SUPPORT is
        /// underlined and other solutions use normal text.
        /// </summary>
        private void SetTextStyle(int row, SuggestedSolutionType solutionType)
        {
            if (solutionType == SuggestedSolutionType.RESYNC)
            {
                if (m_IsPaused)
                {
                    dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.Font = NORMAL_TEXT;
                    dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.ForeColor = DISABLED_COLOR;
                    dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Value = Resources.SyncPausedText;
                }
                else
                {
                    if ((SuggestedSolutionType)dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Tag == SuggestedSolutionType.NONE)
                    {
                        dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.Font = NORMAL_TEXT;
                        dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.ForeColor = DISABLED_COLOR;
                        dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Value = Resources.SyncingWorkspaceText;
                    }
                    else
                    {
                        dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.Font = UNDERLINED_TEXT;
                        dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.ForeColor = NORMAL_COLOR;
                        dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Value = dataGridView1.Rows[row].Cells[COL_SYNCING].Tag;
                    }
                }
            }
            else if (solutionType == SuggestedSolutionType.CONTACT_SUPPORT)
            {
                dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.Font = UNDERLINED_TEXT;
            }
            else
            {
                dataGridView1.Rows[row].Cells[COL_SUGGESTED_SOLUTION].Style.Font = NORMAL_TEXT;
            }
        }

        /// <summary>
        /// The hand cursor appears over a suggested-solution cell (column 5) only when it can be
        /// clicked: contact support, or resync while not paused, because &amp;&amp; binds tighter
        /// than ||.
        /// </summary>
        private void SetCursor(int row, int col, bool enter)
        {
            try
            {
                if (col == 5 && row >= 0)
                {
                    // Unboxing the enum Tag to int is allowed; a row without a Tag throws and is
                    // logged by the handler below.
                    if ((int)dataGridView1.Rows[row].Cells[col].Tag == (int)SuggestedSolutionType.CONTACT_SUPPORT ||
                        (int)dataGridView1.Rows[row].Cells[col].Tag == (int)SuggestedSolutionType.RESYNC && !m_IsPaused)
                    {
                        if (enter)
                        {
                            dataGridView1.Cursor = Cursors.Hand;
                        }
                        else
                        {
                            dataGridView1.Cursor = Cursors.Default;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Error setting DataGridView cursor", ex);
            }
        }

        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            SetCursor(e.RowIndex, e.ColumnIndex, true);
        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            SetCursor(e.RowIndex, e.ColumnIndex, false);
        }

        /// <summary>
        /// The flag is set before marshalling so the animation thread and click handler see the new
        /// state at once.
        /// </summary>
        void DownloadLauncher_SyncPauseStateChanged(bool paused)
        {
            m_IsPaused = paused;
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => RefreshPausedFields()));
                return;
            }
            RefreshPausedFields();
        }

        /// <summary>
        /// Restyles rows whose Tag is NONE or RESYNC through SetTextStyle's RESYNC path;
        /// contact-support rows keep their look across pause changes.
        /// </summary>
        private void RefreshPausedFields()
        {
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if ((SuggestedSolutionType)row.Cells[COL_SUGGESTED_SOLUTION].Tag == SuggestedSolutionType.NONE ||
                    (SuggestedSolutionType)row.Cells[COL_SUGGESTED_SOLUTION].Tag == SuggestedSolutionType.RESYNC)
                {
                    SetTextStyle(row.Index, SuggestedSolutionType.RESYNC);
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the session events so they no longer reach this control, and stops the
        /// animation thread, before the window handle goes away.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (Sessions.Instance.DownloadManager != null)
            {
                Sessions.Instance.DownloadManager.RoomDownloadFinished -= HandleRoomDownloadFinished;
                Sessions.Instance.DownloadManager.ResyncStarted -= HandleResyncStarted;
            }
            if (Sessions.Instance.DownloadLauncher != null)
            {
                Sessions.Instance.DownloadLauncher.SyncPauseStateChanged -= DownloadLauncher_SyncPauseStateChanged;
            }
            if (m_IconAnimationThread != null)
            {
                m_IconAnimationThread.Abort();
                m_IconAnimationThread = null;
            }

            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Disposes the designer components container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a panel holding the "synced" label and a full-row, single-select,
        /// read-only grid whose seven columns are added in the order the COL_ constants expect;
        /// header texts set here are replaced with resources in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.Image = new DataGridViewImageColumn();
            this.Filename = new DataGridViewTextBoxButtonColumn();
            this.Workspace = new DataGridViewTextBoxColumn();
            this.ErrorType = new DataGridViewTextBoxColumn();
            this.Syncing = new DataGridViewImageColumn();
            this.SuggestedSolution = new DataGridViewTextBoxColumn();
            this.Info = new DataGridViewImageButtonColumn();
            this.bindingSource1 = new BindingSource(this.components);
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.labelNoErrors = new Label();
            this.panel1 = new Panel();
            this.dataGridViewTextBoxButtonColumn1 = new DataGridViewTextBoxButtonColumn();
            this.dataGridViewImageButtonColumn1 = new DataGridViewImageButtonColumn();
            this.dataGridViewImageColumn1 = new DataGridViewImageColumn();
            this.dataGridViewTextBoxButtonColumn2 = new DataGridViewTextBoxButtonColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewImageButtonColumn2 = new DataGridViewImageButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = Color.FromArgb(10, 37, 48);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Image,
            this.Filename,
            this.Workspace,
            this.ErrorType,
            this.Syncing,
            this.SuggestedSolution,
            this.Info});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.Transparent;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(177)));
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(10, 37, 48);
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(765, 386);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellMouseEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
            this.dataGridView1.CellMouseLeave += new DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            // 
            // Image
            // 
            this.Image.HeaderText = "";
            this.Image.Name = "Image";
            this.Image.ReadOnly = true;
            this.Image.Width = 28;
            // 
            // Filename
            // 
            dataGridViewCellStyle4.Font = new Font("Arial", 12F, FontStyle.Underline, GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = Color.FromArgb(10, 37, 48);
            this.Filename.DefaultCellStyle = dataGridViewCellStyle4;
            this.Filename.HeaderText = "Name";
            this.Filename.Name = "Filename";
            this.Filename.ReadOnly = true;
            this.Filename.Width = 194;
            // 
            // Workspace
            // 
            dataGridViewCellStyle5.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(10, 37, 48);
            this.Workspace.DefaultCellStyle = dataGridViewCellStyle5;
            this.Workspace.HeaderText = WS_TOKEN;
            this.Workspace.Name = WS_TOKEN;
            this.Workspace.ReadOnly = true;
            this.Workspace.Width = 165;
            // 
            // ErrorType
            // 
            dataGridViewCellStyle6.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = Color.FromArgb(167, 0, 0);
            this.ErrorType.DefaultCellStyle = dataGridViewCellStyle6;
            this.ErrorType.HeaderText = "Error Type";
            this.ErrorType.Name = "ErrorType";
            this.ErrorType.ReadOnly = true;
            this.ErrorType.Width = 155;
            // 
            // Syncing
            // 
            this.Syncing.HeaderText = "";
            this.Syncing.Image = Resources.Transparent;
            this.Syncing.Name = "Syncing";
            this.Syncing.ReadOnly = true;
            this.Syncing.Width = 28;
            // 
            // SuggestedSolution
            // 
            dataGridViewCellStyle7.Font = new Font("Arial", 12F, FontStyle.Underline, GraphicsUnit.Pixel);
            dataGridViewCellStyle7.ForeColor = Color.FromArgb(10, 37, 48);
            this.SuggestedSolution.DefaultCellStyle = dataGridViewCellStyle7;
            this.SuggestedSolution.HeaderText = "Suggested Solution";
            this.SuggestedSolution.Name = "SuggestedSolution";
            this.SuggestedSolution.ReadOnly = true;
            this.SuggestedSolution.Resizable = DataGridViewTriState.True;
            this.SuggestedSolution.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.SuggestedSolution.Width = 155;
            // 
            // Info
            // 
            this.Info.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Info.HeaderText = "";
            this.Info.MinimumWidth = 40;
            this.Info.Name = "Info";
            this.Info.ReadOnly = true;
            // 
            // labelNoErrors
            // 
            this.labelNoErrors.AutoSize = true;
            this.labelNoErrors.BackColor = Color.White;
            this.labelNoErrors.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelNoErrors.ForeColor = SystemColors.ControlDarkDark;
            this.labelNoErrors.Location = new Point(298, 84);
            this.labelNoErrors.Name = "labelNoErrors";
            this.labelNoErrors.Size = new Size(124, 16);
            this.labelNoErrors.TabIndex = 28;
            this.labelNoErrors.Text = "Folder is synced";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.labelNoErrors);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(767, 388);
            this.panel1.TabIndex = 29;
            // 
            // dataGridViewTextBoxButtonColumn1
            // 
            dataGridViewCellStyle8.Font = new Font("Arial", 12F, FontStyle.Underline, GraphicsUnit.Pixel);
            dataGridViewCellStyle8.ForeColor = Color.FromArgb(10, 37, 48);
            this.dataGridViewTextBoxButtonColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxButtonColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxButtonColumn1.Name = "dataGridViewTextBoxButtonColumn1";
            this.dataGridViewTextBoxButtonColumn1.Width = 194;
            // 
            // dataGridViewImageButtonColumn1
            // 
            this.dataGridViewImageButtonColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewImageButtonColumn1.HeaderText = "";
            this.dataGridViewImageButtonColumn1.MinimumWidth = 40;
            this.dataGridViewImageButtonColumn1.Name = "dataGridViewImageButtonColumn1";
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Width = 30;
            // 
            // dataGridViewTextBoxButtonColumn2
            // 
            dataGridViewCellStyle9.Font = new Font("Arial", 12F, FontStyle.Underline, GraphicsUnit.Pixel);
            dataGridViewCellStyle9.ForeColor = Color.FromArgb(10, 37, 48);
            this.dataGridViewTextBoxButtonColumn2.DefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridViewTextBoxButtonColumn2.HeaderText = "Name";
            this.dataGridViewTextBoxButtonColumn2.Name = "dataGridViewTextBoxButtonColumn2";
            this.dataGridViewTextBoxButtonColumn2.ReadOnly = true;
            this.dataGridViewTextBoxButtonColumn2.Width = 194;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle10.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle10.ForeColor = Color.FromArgb(167, 0, 0);
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn1.HeaderText = "Error Type";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 157;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle11.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle11.ForeColor = Color.FromArgb(167, 0, 0);
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn2.HeaderText = "Error Type";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 170;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Width = 30;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle12.Font = new Font("Arial", 12F, FontStyle.Underline, GraphicsUnit.Pixel);
            dataGridViewCellStyle12.ForeColor = Color.FromArgb(10, 37, 48);
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn3.HeaderText = "Suggested Solution";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 140;
            // 
            // dataGridViewImageButtonColumn2
            // 
            this.dataGridViewImageButtonColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewImageButtonColumn2.HeaderText = "";
            this.dataGridViewImageButtonColumn2.MinimumWidth = 40;
            this.dataGridViewImageButtonColumn2.Name = "dataGridViewImageButtonColumn2";
            this.dataGridViewImageButtonColumn2.ReadOnly = true;
            // 
            // SyncErrorsControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.ForeColor = Color.Transparent;
            this.Name = "SyncErrorsControl";
            this.Size = new Size(767, 388);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
