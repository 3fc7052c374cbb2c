/*
 * Shows a dialog where the user picks a workspace room or folder for one or more local files, then
 * queues those files as manual uploads. On Load it checks the sync session and asks the tree
 * control to load workspaces, with a loading panel shown meanwhile. The tree's completion,
 * selection and error events then hide the panel, enable Upload, or turn the panel into a message.
 * Upload checks that every file exists and none is already queued, then writes the batch to the
 * local database on a background thread. m_lastError links the error handler, the load-completion
 * handler and the sign-in link.
 */
using WELSAVO.Interfaces;
using SQLiteDal;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Common;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Controls.Common;
using DalmeDex.UI.Logic;
using GarriRex;

namespace DalmeDex.UI.Dialogs
{
    public class UploadFilesToWorkspaceDialog : Form
    {
        #region Private Members

        /// <summary>
        /// Files given to the constructor, used for the header text, the existence and duplicate
        /// checks and the batch insert.
        /// </summary>
        private string[] m_pathToFiles;    
        /// <summary>
        /// Set by HandleError and read by the load-completion handler, which keeps the message
        /// visible, and by the link handler, which starts sign-in only for NoSyncUser.
        /// </summary>
        private RoomSelectionTreeControl.ErrorType m_lastError;

        #region Private Components
        
        private IContainer components;
        private RoomSelectionTreeControl roomTreeViewSelection;
        private CustomTextBox searchBox;
        private Label labelHeader;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lblWorkspaceHeader;
        private Button saveButton;
        private Button cancelButton;
        private CustomBorder borderPanel;
        private FlowLayoutPanel loadingPanel;
        private PictureBox pictureBoxThrobber;
        private LinkLabel labelPleaseWait;
        private CheckBox chboxSendEmail;
        private Label lblExplanationText;
        private FlowLayoutPanel flowLayoutPanel2;

        #endregion
        #endregion
        public UploadFilesToWorkspaceDialog(string[] pathToFiles)
        {
            InitializeComponent();

            m_pathToFiles = pathToFiles;
            Icon = Properties.Resources.ConfCombined;

            Load += UploadFilesToWorkspaceDialog_Load;

            roomTreeViewSelection.LoadedWorkspaces += roomTreeViewSelection_LoadingCompleted;
            roomTreeViewSelection.SelectionChanged += RoomTreeViewSelection_SelectionChanged;
            roomTreeViewSelection.ErrorOccured += RoomTreeViewSelection_ErrorOccured;
            searchBox.TextChanged += SearchBox_TextChanged;

            // Validation runs after InitializeComponent and the event hookups, so controls already
            // exist when an empty array throws; a null array fails here on Length.
            if (pathToFiles.Length == 0)
                throw new ArgumentException("Atleast one file must be specified!");

            // For a single path "C:\docs\a.pdf" the header shows "a.pdf"; for three paths the
            // count 3 is formatted in.
            if (pathToFiles.Length == 1)
                labelHeader.Text = string.Format(Properties.Resources.UploadSingleFileToWorkspaceText, Path.GetFileName(pathToFiles[0]));
            else
                labelHeader.Text = string.Format(Properties.Resources.UploadMultFilesToWorkspaceText, pathToFiles.Length);

            
            Text = Properties.Resources.UploadToWorkspaceDialogTitle;

            labelPleaseWait.Text = Properties.Resources.RetrievingWorkspacesText;
            lblWorkspaceHeader.Text = Properties.Resources.WSSelectionFormWorkspaceColumnText;
            lblExplanationText.Text = Properties.Resources.UploadToWorkspaceExplanationText;
            saveButton.Text = Properties.Resources.ButtonUploadText;
            // Upload stays disabled until SelectionChanged reports a non-null node.
            saveButton.Enabled = false;
            cancelButton.Text = Properties.Resources.ButtonCancelText;
            // Hidden until Load either starts loading or shows an error message in it.
            loadingPanel.Visible = false;

            chboxSendEmail.Text = Properties.Resources.UploadToWorkspaceNotifyGroupsAndUsers;
        }
        
        private void RoomTreeViewSelection_ErrorOccured(object sender, RoomSelectionTreeControl.ErrorType err)
        {
            HandleError(err);
            m_lastError = err;
        }

        /// <summary>
        /// Puts the dialog into a message-only state: hides the throbber, disables Upload and the
        /// notify box, relabels Cancel as Close, and clears the tree so no node can be selected.
        /// </summary>
        private void HandleError(RoomSelectionTreeControl.ErrorType err)
        {
            m_lastError = err;
            pictureBoxThrobber.Visible = false;
            saveButton.Enabled = false;
            chboxSendEmail.Enabled = false;
            cancelButton.Text = Properties.Resources.ButtonCloseText;
            loadingPanel.Visible = true;
            roomTreeViewSelection.Nodes.Clear();

            switch (err)
            {
                case RoomSelectionTreeControl.ErrorType.ConnectionProblem:
                    labelPleaseWait.Text = Properties.Resources.NoInternetConnectionMessage;
                    break;

                case RoomSelectionTreeControl.ErrorType.NoSyncUser:
                    labelPleaseWait.Text = Properties.Resources.SignInToContinue;
                    // The link covers the last case-insensitive match of the linkable phrase
                    // inside the sign-in message, with that phrase's length; clicking it reaches
                    // labelPleaseWait_LinkClicked.
                    labelPleaseWait.LinkArea = new LinkArea(labelPleaseWait.Text.LastIndexOf(Properties.Resources.FieldRoomsTextSignInLinkableText, StringComparison.InvariantCultureIgnoreCase), Properties.Resources.FieldRoomsTextSignInLinkableText.Length);
                    break;

                case RoomSelectionTreeControl.ErrorType.NoAvailableWorkspaces:
                    labelPleaseWait.Text = Properties.Resources.UploadToWorkspaceNoWorkspaces;
                    break;

                case RoomSelectionTreeControl.ErrorType.ErrorLoadingFolders:
                // ErrorLoadingFolders and any value not listed above share the generic message.
                default:
                    labelPleaseWait.Text = Properties.Resources.UnexpectedErrorText;
                    break;
            }

            // Center the loading panel in the box after text is changed.
            this.loadingPanel.Location = new Point((roomTreeViewSelection.Width - labelPleaseWait.Width) / 2, loadingPanel.Location.Y);
        }

        /// <summary>
        /// A null node, for example after deselection, disables Upload again.
        /// </summary>
        void RoomTreeViewSelection_SelectionChanged(object sender, RoomSelectionTreeControl.ItemSelectionEventArgs args)
        {
            var currCanUpload = args.RoomOrFolderNode != null;
            saveButton.Enabled = currCanUpload;
        }

        private void SearchBox_TextChanged(object sender, EventArgs e)
        {
            // Passes the raw text to the tree on every text change.
            this.roomTreeViewSelection.SetSearchFilter(searchBox.Text);
        }

       
        /// <summary>
        /// Hides the panel only when no error has been recorded, so a message set by HandleError
        /// stays visible after loading ends.
        /// </summary>
        private void roomTreeViewSelection_LoadingCompleted()
        {
            if (m_lastError == RoomSelectionTreeControl.ErrorType.NoError)
                loadingPanel.Visible = false;
        }

        private void UploadFilesToWorkspaceDialog_Load(object sender, EventArgs e)
        {
            // When the session check fails, HandleError shows the reason and workspaces are never
            // requested.
            if (!checkIfUserConnected(true))
                return;

            loadingPanel.Visible = true;
            roomTreeViewSelection.InitializeWorkspaces();
        }
               
        /// <summary>
        /// Returns false only when the sync server is not connected and there is also no sync user
        /// session; either one is enough to go on. With showError, initialized sync roots map to
        /// ConnectionProblem and uninitialized ones to NoSyncUser.
        /// </summary>
        private bool checkIfUserConnected(bool showError = false)
        {
            // Check if the user is signed in or if we know the connection is off.
            if (!Sessions.Instance.IsServerConnected(Sessions.Instance.SyncServer) && Sessions.Instance.GetSyncUserSession() == null)
            {
                if (showError)
                    HandleError(SyncRoots.SyncInitialized() ? RoomSelectionTreeControl.ErrorType.ConnectionProblem : RoomSelectionTreeControl.ErrorType.NoSyncUser);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens its own DAL on the session database and compares the FULL_PATH column of queued
        /// manual uploads case-insensitively with the given paths; a queued "C:\A.txt" matches
        /// "c:\a.txt".
        /// </summary>
        public static bool AreFilesCurrentlyUploaded(string[] files)
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                var manuallyUploaded = dal.ManualUploads.GetUploads().AsEnumerable().Select(row => row.Field<string>("FULL_PATH")).ToArray();

                var intersection = manuallyUploaded.Intersect(files, StringComparer.InvariantCultureIgnoreCase);

                return intersection.Count() > 0;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Stops at the first missing file and reports its name and folder, before any
            // duplicate check or insert.
            foreach (var file in m_pathToFiles)
            {
                if (!File.Exists(file))
                {
                    WDMessageBox.Show(string.Format(Properties.Resources.UploadToWorkspace, Path.GetFileName(file), Path.GetDirectoryName(file)), Properties.Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
                    return;
                }
            }

            if (AreFilesCurrentlyUploaded(m_pathToFiles))
            {
                WDMessageBox.Show(Properties.Resources.AlreadyUploadingOneOfFiles, Properties.Resources.SyncProductName, WDMBButton.Close, WDMBIcon.Error);
                return;
            }

            // When the selection is also a FolderNode, its FolderID is passed; otherwise folderId
            // stays null. If no RoomNode is selected, nothing is queued but the dialog still
            // closes.
            var dlg = roomTreeViewSelection.SelectedNode as RoomNode;

            if (dlg != null)
            {
                long? folderId = null;
                var folder = dlg as FolderNode;

                if (folder != null)
                    folderId = folder.FolderID;

                // The insert and the tray balloon run off the UI thread. Failures are only logged,
                // since the dialog has already closed by then.
                new Thread(() => 
                {
                    try
                    {
                        using (var dal = new DAL(Sessions.Instance.DatabasePath))
                        {
                            // Tell DAL to enter all those files to the manual uploads table.
                            dal.ManualUploads.InsertUploadsBatch(m_pathToFiles, dlg.Room.Id, folderId, chboxSendEmail.Checked);
                        }

                        var trayIcon = Sessions.Instance.SystemTrayIconForm as SystemTrayIconForm;

                        // Any connection error selects the "uploaded later" text; otherwise the
                        // "uploading" text. Singular or plural wording follows the file count.
                        if (Sessions.Instance.TestConnectionSettings() != ConnectionError.None)
                            trayIcon.DisplayBalloon(m_pathToFiles.Length > 1 ? Properties.Resources.UploadToWorkspaceNoInternetFilesUploadedLaterPluralFormText : Properties.Resources.UploadToWorkspaceNoInternetFilesUploadedLaterSingluarFormText, 7);
                        else
                            trayIcon.DisplayBalloon(m_pathToFiles.Length > 1 ? Properties.Resources.YourFilesAreUploadingText : Properties.Resources.YourFileIsUploadingText, 7);
                    }
                    catch (Exception x)
                    {
                        Logger.Log.ErrorException("Couldn't add manual upload batch.", x);
                    }
                }).Start();
            }

            // Closes immediately without waiting for the background insert.
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void labelPleaseWait_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (m_lastError == RoomSelectionTreeControl.ErrorType.NoSyncUser)
                SignInHelper.StartLogIn(null, null, null, false, true, false, false, false, false, true);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the layout. borderPanel holds a header strip, the tree and the loading panel laid
        /// over it. AcceptButton and CancelButton map Enter to Upload and Escape to Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelHeader = new System.Windows.Forms.Label();
            this.saveButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.chboxSendEmail = new System.Windows.Forms.CheckBox();
            this.lblExplanationText = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.borderPanel = new DalmeDex.UI.Controls.CustomBorder();
            this.loadingPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureBoxThrobber = new System.Windows.Forms.PictureBox();
            this.labelPleaseWait = new System.Windows.Forms.LinkLabel();
            this.roomTreeViewSelection = new DalmeDex.UI.Controls.Common.RoomSelectionTreeControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblWorkspaceHeader = new System.Windows.Forms.Label();
            this.searchBox = new DalmeDex.UI.Controls.CustomTextBox();
            this.flowLayoutPanel2.SuspendLayout();
            this.borderPanel.SuspendLayout();
            this.loadingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThrobber)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            this.labelHeader.AutoSize = true;
            this.labelHeader.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(37)))), ((int)(((byte)(48)))));
            this.labelHeader.Location = new System.Drawing.Point(4, 13);
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.Size = new System.Drawing.Size(163, 16);
            this.labelHeader.TabIndex = 29;
            this.labelHeader.Text = "Upload \'file name.pdf\' to:";
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(398, 384);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(80, 27);
            this.saveButton.TabIndex = 38;
            this.saveButton.Text = "Upload";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(484, 384);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 27);
            this.cancelButton.TabIndex = 37;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // chboxSendEmail
            // 
            this.chboxSendEmail.AutoSize = true;
            this.chboxSendEmail.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chboxSendEmail.Location = new System.Drawing.Point(6, 389);
            this.chboxSendEmail.Name = "chboxSendEmail";
            this.chboxSendEmail.Size = new System.Drawing.Size(207, 19);
            this.chboxSendEmail.TabIndex = 40;
            this.chboxSendEmail.Text = "Notify group members and users";
            this.chboxSendEmail.UseVisualStyleBackColor = true;
            // 
            // lblExplanationText
            // 
            this.lblExplanationText.AutoSize = true;
            this.lblExplanationText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblExplanationText.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblExplanationText.Location = new System.Drawing.Point(0, 0);
            this.lblExplanationText.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.lblExplanationText.MaximumSize = new System.Drawing.Size(560, 0);
            this.lblExplanationText.Name = "lblExplanationText";
            this.lblExplanationText.Size = new System.Drawing.Size(482, 15);
            this.lblExplanationText.TabIndex = 41;
            this.lblExplanationText.Text = "Disabled Workspaces are either already synced locally or missing upload permissio" +
    "ns";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.lblExplanationText);
            this.flowLayoutPanel2.Controls.Add(this.borderPanel);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 73);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(565, 291);
            this.flowLayoutPanel2.TabIndex = 42;
            // 
            // borderPanel
            // 
            this.borderPanel.BackColor = System.Drawing.Color.White;
            this.borderPanel.Controls.Add(this.loadingPanel);
            this.borderPanel.Controls.Add(this.roomTreeViewSelection);
            this.borderPanel.Controls.Add(this.flowLayoutPanel1);
            this.borderPanel.Location = new System.Drawing.Point(3, 20);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new System.Drawing.Size(559, 268);
            this.borderPanel.TabIndex = 39;
            // 
            // loadingPanel
            // 
            this.loadingPanel.AutoSize = true;
            this.loadingPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.loadingPanel.BackColor = System.Drawing.Color.Transparent;
            this.loadingPanel.Controls.Add(this.pictureBoxThrobber);
            this.loadingPanel.Controls.Add(this.labelPleaseWait);
            this.loadingPanel.Location = new System.Drawing.Point(128, 117);
            this.loadingPanel.Name = "loadingPanel";
            this.loadingPanel.Size = new System.Drawing.Size(274, 31);
            this.loadingPanel.TabIndex = 36;
            // 
            // pictureBoxThrobber
            // 
            this.pictureBoxThrobber.BackColor = System.Drawing.Color.White;
            this.pictureBoxThrobber.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBoxThrobber.Image = global::DalmeDex.UI.Properties.Resources.AnimatedProgress25x25;
            this.pictureBoxThrobber.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxThrobber.Name = "pictureBoxThrobber";
            this.pictureBoxThrobber.Size = new System.Drawing.Size(25, 25);
            this.pictureBoxThrobber.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxThrobber.TabIndex = 34;
            this.pictureBoxThrobber.TabStop = false;
            // 
            // labelPleaseWait
            // 
            this.labelPleaseWait.AutoSize = true;
            this.labelPleaseWait.BackColor = System.Drawing.Color.Transparent;
            this.labelPleaseWait.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelPleaseWait.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelPleaseWait.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.labelPleaseWait.Location = new System.Drawing.Point(34, 7);
            this.labelPleaseWait.Margin = new System.Windows.Forms.Padding(3, 7, 3, 0);
            this.labelPleaseWait.Name = "labelPleaseWait";
            this.labelPleaseWait.Size = new System.Drawing.Size(237, 16);
            this.labelPleaseWait.TabIndex = 35;
            this.labelPleaseWait.Text = "Retrieving workspaces... Please wait";
            this.labelPleaseWait.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelPleaseWait_LinkClicked);
            // 
            // roomTreeViewSelection
            // 
            this.roomTreeViewSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.roomTreeViewSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.roomTreeViewSelection.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.roomTreeViewSelection.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.roomTreeViewSelection.FontOnSelection = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.roomTreeViewSelection.FullRowSelect = true;
            this.roomTreeViewSelection.HideSelection = false;
            this.roomTreeViewSelection.HotTracking = true;
            this.roomTreeViewSelection.ItemHeight = 30;
            this.roomTreeViewSelection.Location = new System.Drawing.Point(1, 28);
            this.roomTreeViewSelection.Margin = new System.Windows.Forms.Padding(0);
            this.roomTreeViewSelection.Name = "roomTreeViewSelection";
            this.roomTreeViewSelection.ShowLines = false;
            this.roomTreeViewSelection.Size = new System.Drawing.Size(557, 239);
            this.roomTreeViewSelection.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.flowLayoutPanel1.Controls.Add(this.lblWorkspaceHeader);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(1, 1);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(557, 27);
            this.flowLayoutPanel1.TabIndex = 33;
            // 
            // lblWorkspaceHeader
            // 
            this.lblWorkspaceHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblWorkspaceHeader.Location = new System.Drawing.Point(1, 6);
            this.lblWorkspaceHeader.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.lblWorkspaceHeader.Name = "lblWorkspaceHeader";
            this.lblWorkspaceHeader.Size = new System.Drawing.Size(362, 18);
            this.lblWorkspaceHeader.TabIndex = 34;
            this.lblWorkspaceHeader.Text = "Workspaces";
            // 
            // searchBox
            // 
            this.searchBox.BackColor = System.Drawing.SystemColors.Window;
            this.searchBox.Location = new System.Drawing.Point(6, 36);
            this.searchBox.Margin = new System.Windows.Forms.Padding(4);
            this.searchBox.MinimumSize = new System.Drawing.Size(4, 30);
            this.searchBox.Name = "searchBox";
            this.searchBox.Size = new System.Drawing.Size(559, 30);
            this.searchBox.TabIndex = 30;
            // 
            // UploadFilesToWorkspaceDialog
            // 
            this.AcceptButton = this.saveButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(570, 420);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.chboxSendEmail);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.labelHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UploadFilesToWorkspaceDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload to Workspace";
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.borderPanel.ResumeLayout(false);
            this.borderPanel.PerformLayout();
            this.loadingPanel.ResumeLayout(false);
            this.loadingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxThrobber)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
