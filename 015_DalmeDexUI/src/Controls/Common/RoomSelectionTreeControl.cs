/*
 * A tree view that lists rooms and loads each room's folder tree only when the room is first
 * expanded. InitializeWorkspaces starts a background worker that fetches the room list and builds
 * the root nodes. A second worker, started in the constructor, waits on workerQueue and loads
 * folders for each room queued by an expand, then edits the nodes on the UI thread. A room whose
 * folders are not loaded holds one child keyed by dummyName. Expanding it swaps that child for a
 * LoadingNode and queues the room. m_workspaces keeps every built room so SetSearchFilter can
 * rebuild the roots from it, and failures reach ErrorOccured on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls.Common
{
    public class RoomSelectionTreeControl : TreeView
    {
        /// <summary>
        /// Carries the node that became selected; SetSearchFilter passes null when no selection
        /// survives the filter.
        /// </summary>
        public class ItemSelectionEventArgs : EventArgs
        {
            public RoomNode RoomOrFolderNode { get; private set; }

            public ItemSelectionEventArgs(RoomNode rn)
            {
                RoomOrFolderNode = rn;
            }
        }

        public delegate void ErrorOccuredEvent(object sender, ErrorType err);
        public delegate void ItemSelected(object sender, ItemSelectionEventArgs args);

        /// <summary>
        /// Reasons passed to ErrorOccured from the two workers' failure paths.
        /// </summary>
        public enum ErrorType
        {
            NoError,
            ConnectionProblem,
            NoSyncUser,
            NoAvailableWorkspaces,
            ErrorLoadingFolders,
            Unknown
        }

        /// <summary>
        /// Runs for the control's lifetime, draining workerQueue one room at a time.
        /// </summary>
        private BackgroundWorker _populateFolders = new BackgroundWorker();
        private BackgroundWorker _populateWorkspaces = new BackgroundWorker();
        /// <summary>
        /// The unfiltered room nodes; SetSearchFilter re-adds these same instances, so folders
        /// already loaded under a room stay loaded.
        /// </summary>
        private List<RoomNode> m_workspaces = new List<RoomNode>();

        public event System.Action LoadedWorkspaces;
        public event ItemSelected SelectionChanged;

        public event ErrorOccuredEvent ErrorOccured;

        /// <summary>
        /// Workers call this off the UI thread; Invoke runs the handlers on the UI thread and
        /// blocks the worker until they return.
        /// </summary>
        private void InvokeError(ErrorType err)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() => { ErrorOccured(this, err); }));
            }
            else
            {
                ErrorOccured(this, err);
            }
        }

        /// <summary>
        /// Rooms waiting for their folders; Dequeue blocks the folder worker until one arrives, and
        /// a null item ends its loop.
        /// </summary>
        private BlockingQueue<RoomNode> workerQueue = new BlockingQueue<RoomNode>();

        /// <summary>
        /// Key of the placeholder child; while a room has it, the room's folders have not been
        /// loaded.
        /// </summary>
        private const string dummyName = "dummy";

        /// <summary>
        /// True only while SetSearchFilter restores the previous selection, so BeforeSelect does
        /// not cancel that programmatic select.
        /// </summary>
        private bool m_restoringSelection;

        /// <summary>
        /// With OwnerDrawAll every node is painted by the DrawNode handler; the folder worker
        /// starts here and blocks until something is queued.
        /// </summary>
        public RoomSelectionTreeControl()
        {
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            this.DrawNode += new DrawTreeNodeEventHandler(RoomSelectionTreeControl_DrawNode);
            this.BeforeExpand += new TreeViewCancelEventHandler(TreeView_BeforeExpand);
            this.BeforeCollapse += new TreeViewCancelEventHandler(TreeView_BeforeCollapse);
            this.BeforeSelect += new TreeViewCancelEventHandler(RoomSelectionTreeControl_BeforeSelect);
            this.AfterSelect += new TreeViewEventHandler(RoomSelectionTreeControl_AfterSelect);
            _populateWorkspaces.DoWork += new DoWorkEventHandler(populateWorkspaces_DoWork);
            _populateWorkspaces.RunWorkerCompleted += _populateWorkspaces_RunWorkerCompleted;

            _populateFolders.DoWork += new DoWorkEventHandler(populateFolders_DoWork);
            _populateFolders.RunWorkerAsync();
        }

        /// <summary>
        /// Stopping the queue lets the folder worker, blocked in Dequeue, leave its loop through
        /// the Stopped check, a null item or ObjectDisposedException.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                workerQueue.Stop();
                workerQueue.Dispose();
            }
            base.Dispose(disposing);
        }

        private void RoomSelectionTreeControl_DrawNode(object sender, DrawTreeNodeEventArgs args)
        {
            DrawableTreeNode dtn = args.Node as DrawableTreeNode;
            if (dtn != null)
            {
                // Selected nodes are painted with FontOnSelection, other nodes with the control's
                // font.
                dtn.Draw(args, this.Font, FontOnSelection);
            }
        }

        /// <summary>
        /// Replacing the dummy before queueing means a second expand finds no dummyName child and
        /// does not queue the room again. Folder nodes never get a dummy, so they are never queued.
        /// </summary>
        private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node is RoomNode && e.Node.Nodes[dummyName] != null)
            {
                e.Node.Nodes.Clear();
                e.Node.Nodes.Add(new LoadingNode());
                workerQueue.Enqueue(e.Node as RoomNode);
            }
        }

        private void TreeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // While the first child is the LoadingNode the room cannot collapse until the worker
            // replaces its children.
            if (e.Node is RoomNode && e.Node.Nodes[0] is LoadingNode)
            {
                e.Cancel= true;
            }
        }

        private void RoomSelectionTreeControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RoomNode rn = e.Node as RoomNode;
            // Only enabled room or folder nodes raise SelectionChanged.
            if (rn != null && rn.Enabled)
            {
                SelectedNode = e.Node;
                SelectionChanged.Invoke(this, new ItemSelectionEventArgs(e.Node as RoomNode));
            }
        }

        private void RoomSelectionTreeControl_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            RoomNode rn = e.Node as RoomNode;
            // Selections that did not come from the user (Action Unknown) are cancelled, and so
            // are non-room nodes. The programmatic restore in SetSearchFilter is allowed.
            if (rn == null || (e.Action == TreeViewAction.Unknown && !m_restoringSelection))
            {
                e.Cancel = true;
                return;
            }
            // Disabled nodes, such as rooms lacking VIEW_ROOM or already synced, cannot be
            // selected.
            e.Cancel = !rn.Enabled;
        }

        /// <summary>
        /// Fires when the room worker ends, whether it built rooms, found none or caught a server
        /// error.
        /// </summary>
        private void _populateWorkspaces_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (LoadedWorkspaces != null)
            {
                LoadedWorkspaces();
            }
        }

        public void InitializeWorkspaces()
        {
            // A call while a fetch is running is ignored instead of starting a second run.
            if (!_populateWorkspaces.IsBusy)
            {
                _populateWorkspaces.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Keeps rooms whose text contains searchText, ignoring case: "fin" keeps "Finance" and
        /// "Refinery", and an empty string keeps all.
        /// </summary>
        public void SetSearchFilter(string searchText)
        {
            // Before the room list has loaded there is nothing to filter.
            if (m_workspaces.Count == 0) return;
            BeginUpdate();
            // Captured before Nodes.Clear, which drops the current selection.
            TreeNode selectedTn = SelectedNode;
            Nodes.Clear();
            List<RoomNode> filtered = m_workspaces.Where((roomItem) => { return roomItem.Text.IndexOf(searchText, StringComparison.InvariantCultureIgnoreCase) > -1; }).ToList();
            populateWorkspaces(filtered);
            m_restoringSelection = true;
            try
            {
                SelectedNode = selectedTn;
            }
            finally
            {
                m_restoringSelection = false;
            }
            // Listeners learn of a lost selection through a null node.
            if (SelectedNode == null)
            {
                SelectionChanged(this, new ItemSelectionEventArgs(null));
            }
            EndUpdate();
        }

        public Font FontOnSelection { get; set; }

        /// <summary>
        /// Called from the room worker and from SetSearchFilter on the UI thread; Invoke keeps node
        /// edits on the UI thread either way.
        /// </summary>
        private void populateWorkspaces(List<RoomNode> rooms)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    Nodes.Clear();
                    Nodes.AddRange(rooms.ToArray());
                }));
            }
            else
            {
                Nodes.Clear();
                Nodes.AddRange(rooms.ToArray());
            }
        }

        private void populateWorkspaces_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<IVDR> allRooms = Sessions.Instance.DownloadManager.ListAvailableRooms();
                List<IVDR> synced = ((IDownloadManagerCommon)Sessions.Instance.DownloadManager).GetCurrentSyncedWorkspaces(false);
                // Keeps only synced entries that also appear in the available room list, matched
                // by VDREqualityComparer.
                List<IVDR> synced2 = allRooms.Intersect(synced, new VDREqualityComparer()).ToList();
                // The first room with PersonalWorkspaceFlag, synced or not, is moved to the top of
                // the list.
                IVDR syncedPw = allRooms.FirstOrDefault((r) => r.PersonalWorkspaceFlag);
                if (syncedPw != null)
                {
                    allRooms.Remove(syncedPw);
                    allRooms.Insert(0, syncedPw);
                }
                foreach (IVDR room in allRooms)
                {
                    bool isSynced = synced2.Find(x => x.Id == room.Id) != null;
                    // A room is selectable only with VIEW_ROOM and when not synced; a synced room
                    // with VIEW_ROOM is still shown disabled.
                    bool selectable = room.Capabilities.Contains(RoomCapabilities.VIEW_ROOM) && !isSynced;
                    RoomNode ri = new RoomNode(room.Name, selectable, room, room.PersonalWorkspaceFlag, isSynced);

                    // Unsynced rooms get the dummy so they can be expanded; synced rooms get a
                    // fixed child and are never queued.
                    if (!isSynced)
                    {
                        ri.Nodes.Add(dummyName, String.Empty);
                    }
                    else 
                    {
                        ri.Nodes.Add(new SyncedWorkspaceChildNode());
                    }
                    m_workspaces.Add(ri);
                }
                if (m_workspaces.Count > 0)
                {
                    populateWorkspaces(m_workspaces);
                }
                else
                {
                    InvokeError(ErrorType.NoAvailableWorkspaces);
                }
            }
            catch (WELSAVO.Interfaces.ServerException xx)
            {
                // Only name-resolution and connect failures raise ConnectionProblem; other server
                // errors end the worker with no error event.
                if (xx.WebExInfo.Status == WebExceptionStatus.NameResolutionFailure ||
                    xx.WebExInfo.Status == WebExceptionStatus.ConnectFailure)
                {
                    InvokeError(ErrorType.ConnectionProblem);
                }
            }
        }

        /// <summary>
        /// Recurses depth-first, attaching a folder's children before the folder joins its parent;
        /// each folder node takes its room from the parent and is enabled only with VIEW_ROOM. Runs
        /// inside the Invoke of populateFolders_DoWork, so on the UI thread.
        /// </summary>
        private void PopulateFolder(List<IServerFolder> fldrs, RoomNode parentNode)
        {
            foreach(IServerFolder fl in fldrs)
            {
                FolderNode fn = new FolderNode(fl.Name, fl.Capabilities.Contains(RoomCapabilities.VIEW_ROOM),parentNode.Room, fl.Id);
                if (fl.Children.Count > 0)
                {
                    PopulateFolder(fl.Children, fn);
                }
                parentNode.Nodes.Add(fn);
            }
        }

        /// <summary>
        /// Restoring the dummy lets the next expand retry the load, and the collapse is allowed
        /// because the LoadingNode is gone.
        /// </summary>
        private void ResetRoomNode(RoomNode rn)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                rn.Nodes.Clear();
                rn.Nodes.Add(dummyName, String.Empty);
                rn.Collapse();
            }));
        }

        private void populateFolders_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!workerQueue.Stopped)
            {
                RoomNode rtn;
                try
                {
                    // Blocks until a room is queued; disposal of the queue surfaces as
                    // ObjectDisposedException.
                    rtn = workerQueue.Dequeue();
                }
                catch (ObjectDisposedException ox)
                {
                    Logger.Log.InfoException("Queue was stopped.", ox);
                    break;
                }
                
                if (rtn == null)
                {
                    Logger.Log.Info("Worker queue finished.");
                    return;
                }
                try
                {
                    // The server call runs on the worker thread; only the node changes below are
                    // marshalled to the UI thread.
                    IRoomFolder srvFldrs = Sessions.Instance.DownloadManager.ListAvailableFoldersForRoom(rtn.Room.Id);
                    
                    this.Invoke((MethodInvoker)(() =>
                    {
                        rtn.Nodes.Clear();
                        // A room with no top-level folders gets a single EmptyWorkspaceNode.
                        if (srvFldrs.Folders.Children.Count == 0)
                        {
                            rtn.Nodes.Add(new EmptyWorkspaceNode());
                        }
                        else
                        {
                            PopulateFolder(srvFldrs.Folders.Children, rtn);
                        }
                    }));
                }
                catch (WELSAVO.Interfaces.NoSessionFoundException)
                {
                    // Without a session the room goes back to its unloaded state before the error
                    // is raised.
                    ResetRoomNode(rtn);
                    InvokeError(ErrorType.NoSyncUser);
                }
                catch (WELSAVO.Interfaces.ServerException dx)
                {
                    ResetRoomNode(rtn);
                   
                    if (dx.WebExInfo.Status == WebExceptionStatus.NameResolutionFailure ||
                    dx.WebExInfo.Status == WebExceptionStatus.ConnectFailure)
                    {
                        InvokeError(ErrorType.ConnectionProblem);
                    }
                    else
                    {
                        InvokeError(ErrorType.ErrorLoadingFolders);
                    }
                }
            }
        }
    }
}
