using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.UI.Logic;
using DalmeDex.UI.Properties;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls
{
    /// <summary>
    /// The Workspaces tab: the workspaces the sync user can sync, ticked when synced. Apply hands
    /// the ticked and unticked changes to the download manager. While the list can't be shown, a
    /// message takes its place (waiting, disconnected, loading error, sub-domain selection).
    /// </summary>
    public class RoomSelectionControl : BasePreferenceControl
    {
        private readonly Label m_Title = new Label();
        private readonly CheckedListBox m_Rooms = new CheckedListBox();
        private readonly LinkLabel m_Message = new LinkLabel();
        private IDownloadManager m_DownloadManager;
        private List<IVDR> m_AllRooms = new List<IVDR>();
        private HashSet<int> m_SyncedRoomIds = new HashSet<int>();
        private bool m_Filling;

        public RoomSelectionControl()
        {
            NewRooms = new List<IVDR>();
            Font font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);

            m_Title.AutoSize = true;
            m_Title.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point);
            m_Title.ForeColor = Color.FromArgb(10, 37, 48);
            m_Title.Location = new Point(15, 15);
            m_Title.Text = Resources.FieldSelectWorkspacesText;

            m_Rooms.Location = new Point(15, 40);
            m_Rooms.Size = new Size(521, 300);
            m_Rooms.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_Rooms.CheckOnClick = true;
            m_Rooms.Font = font;
            m_Rooms.DisplayMember = "Name";
            m_Rooms.ItemCheck += Rooms_ItemCheck;

            m_Message.Location = new Point(15, 40);
            m_Message.Size = new Size(521, 60);
            m_Message.Font = font;
            m_Message.LinkArea = new LinkArea(0, 0);
            m_Message.LinkClicked += Message_LinkClicked;
            m_Message.Visible = false;

            Controls.Add(m_Title);
            Controls.Add(m_Rooms);
            Controls.Add(m_Message);
            Size = new Size(554, 404);
        }

        /// <summary>
        /// Set while new workspaces are offered (NewRooms are shown first, unticked).
        /// </summary>
        public bool NewWSMode { get; set; }

        public bool FirstTimeSignIn { get; set; }

        public List<IVDR> NewRooms { get; private set; }

        public bool EnableSentItems { get; private set; }

        public void InitializeFields(IDownloadManager downloadManager, List<IVDR> rooms, bool enableSentItems, bool firstTime)
        {
            m_DownloadManager = downloadManager;
            EnableSentItems = enableSentItems;
            FirstTimeSignIn = firstTime;
            m_AllRooms = new List<IVDR>(rooms);
            m_SyncedRoomIds = new HashSet<int>(downloadManager.GetCurrentSyncedWorkspaces(firstTime).Select(r => r.Id));
            FillList();
        }

        public void AddNewRooms(List<IVDR> rooms)
        {
            foreach (var room in rooms.Where(r => !m_AllRooms.Any(a => a.Id == r.Id)))
            {
                m_AllRooms.Add(room);
            }
            FillList();
        }

        /// <summary>
        /// On the first sign-in every workspace starts ticked, so the user only unticks.
        /// </summary>
        public void ShowFirstTimeState()
        {
            FirstTimeSignIn = true;
            m_Filling = true;
            for (int i = 0; i < m_Rooms.Items.Count; i++)
            {
                m_Rooms.SetItemChecked(i, true);
            }
            m_Filling = false;
            ChangesMade = m_Rooms.Items.Count > 0;
        }

        public void DisplayWaiting(bool waiting)
        {
            if (waiting)
            {
                ShowMessage(Resources.RetrievingWorkspacesText, null);
            }
            else if (m_Message.Text == Resources.RetrievingWorkspacesText)
            {
                ShowList();
            }
        }

        /// <summary>
        /// With sync set up the connection is lost; without it, the user is asked to sign in.
        /// </summary>
        public void DisplayDisconnectedError(bool syncInitialized)
        {
            if (syncInitialized)
            {
                ShowMessage(Resources.NoInternetConnectionMessage, null);
            }
            else
            {
                ShowMessage(Resources.SignInToContinue, Resources.FieldRoomsTextSignInLinkableText);
            }
        }

        public void ErrorLoadingRooms()
        {
            ShowMessage(Resources.UnexpectedErrorText, null);
        }

        public void DisplaySubDomainSelectionMessage()
        {
            ShowMessage(Resources.SubdomainSelectionInProgressText, null);
        }

        /// <summary>
        /// The ticked workspaces not yet synced are added, the unticked synced ones removed. The
        /// download manager does the work on its own thread.
        /// </summary>
        public override bool Apply()
        {
            if (m_DownloadManager == null)
            {
                return true;
            }

            var ticked = new HashSet<int>(m_Rooms.CheckedItems.Cast<IVDR>().Select(r => r.Id));
            List<IVDR> added = m_AllRooms.Where(r => ticked.Contains(r.Id) && !m_SyncedRoomIds.Contains(r.Id)).ToList();
            List<IVDR> removed = m_AllRooms.Where(r => !ticked.Contains(r.Id) && m_SyncedRoomIds.Contains(r.Id)).ToList();
            if (added.Count == 0 && removed.Count == 0)
            {
                ChangesMade = false;
                return true;
            }

            IDownloadManager downloadManager = m_DownloadManager;
            var thread = new Thread(() =>
            {
                try
                {
                    downloadManager.UpdateWorkspacesInDB(added, removed, false, true, false);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to update the synced workspaces", ex);
                }
            });
            thread.IsBackground = true;
            thread.Start();

            m_SyncedRoomIds = ticked;
            NewWSMode = false;
            NewRooms.Clear();
            ChangesMade = false;
            return true;
        }

        private void FillList()
        {
            m_Filling = true;
            m_Rooms.BeginUpdate();
            m_Rooms.Items.Clear();
            IEnumerable<IVDR> ordered = NewWSMode
                ? m_AllRooms.Where(r => NewRooms.Any(n => n.Id == r.Id)).Concat(m_AllRooms.Where(r => !NewRooms.Any(n => n.Id == r.Id)))
                : m_AllRooms;
            foreach (var room in ordered)
            {
                m_Rooms.Items.Add(room, m_SyncedRoomIds.Contains(room.Id));
            }
            m_Rooms.EndUpdate();
            m_Filling = false;
            ShowList();
            if (m_AllRooms.Count == 0)
            {
                ShowMessage(Resources.UploadToWorkspaceNoWorkspaces, null);
            }
        }

        private void ShowList()
        {
            m_Message.Visible = false;
            m_Rooms.Visible = true;
        }

        private void ShowMessage(string text, string linkText)
        {
            m_Message.Text = text;
            int start = linkText == null ? -1 : text.LastIndexOf(linkText, StringComparison.InvariantCultureIgnoreCase);
            m_Message.LinkArea = start < 0 ? new LinkArea(0, 0) : new LinkArea(start, linkText.Length);
            m_Message.Visible = true;
            m_Rooms.Visible = false;
        }

        private void Rooms_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!m_Filling)
            {
                ChangesMade = true;
            }
        }

        private void Message_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SignInHelper.StartLogIn(null, null, null, false, true, false, false, false, false);
        }
    }
}
