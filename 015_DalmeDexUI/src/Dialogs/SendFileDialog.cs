/*
 * Collects recipients, a personal message and permission settings for one file, then hands them to
 * ExchangeUploadManager.SendFileViaExchange when the dialog closes with OK. The constructor fills
 * in resource texts, subscribes to recipientsBox changes so the Send button tracks the input, and
 * builds the permissions sub-dialog from the inherited permission fields. Clicking Send checks
 * recipients, may ask about an unsupported file type, then looks the file up in the local
 * database. A file found there closes the dialog only after a background connection test. Any
 * other file closes at once, and the actual send runs in the FormClosed handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WELSAVO.Interfaces;
using SQLiteDal;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI;
using DalmeDex.UI.Common;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Dialogs;
using DalmeDex.UI.Properties;
using GarriRex;
using GarriRex.Utils;
using GarriRex.Exchange;

namespace DalmeDex.UI.Dialogs
{
    public partial class SendFileDialog : PermissionsForm
    {
        /// <summary>
        /// Created once in the constructor and reused on every click, so choices made in it stay in
        /// place between openings.
        /// </summary>
        private PermissionsForRecipients m_recipientsPermissionsDialog = null;
       
        private string m_FileToUpload;
        private string m_SenderEmail;
        private bool m_SingleUnsupportedFile;
        /// <summary>
        /// Kept so the close handler can tell whether the user changed the prefilled subject.
        /// </summary>
        private string m_DefaultSubject = string.Empty;

        public List<string> Recipients
        {
            get { return recipientsBox.Recipients; }
        }

        public List<string> ADGroupIds
        {
            get { return recipientsBox.ADGroupIds; }
        }

        public List<string> DistriutionLists
        {
            get { return recipientsBox.DistributionLists; }
        }

        public string Subject
        {
            get {return subjectBox.Text; }
        }

        public string Message
        {
            get { return messageTextBox.Text; }
        }

        public SendFileDialog(string senderEmail, string path, bool singleUnsupportedFile)
        {
            InitializeComponent();

            m_SenderEmail = senderEmail;
            m_FileToUpload = path;
            m_SingleUnsupportedFile = singleUnsupportedFile;
            // Formats the sender's email into the resource template, and the result becomes the
            // prefilled subject.
            m_DefaultSubject = string.Format( Resources.DefaultSubjectText, senderEmail);

            Icon = Resources.ConfCombined;
            Text = Resources.SendFileTitleText;
            toLabel.Text = Resources.ToLabelText;
            subjectLabel.Text = Resources.SubjectLabelText;
            subjectBox.Text = m_DefaultSubject;
            startButton.Text = Resources.ButtonSendText;
            cancelButton.Text = Resources.ButtonCancelText;
            buttonManageRecipientsPermissions.Text = Resources.FieldManageRecipientsPermissionsText;
            RequireSignInBox.Text = Resources.SimpleShareBoxText;
            recipientsBox.DefaultText = Resources.ShareWorkspaceDefaultEnterEmailsText;

            recipientsBox.OnInputEmailValidChanged += HandleInputChanged;
            recipientsBox.OnRecipientsChanged += HandleInputChanged;
            recipientsBox.ShowAdGroups = true;

            // Cancel is the default, so any close that does not pass through HandleSendAction
            // skips the send in SendFileDialog_FormClosed.
            DialogResult = DialogResult.Cancel;

            // No recipients exist yet, so this starts the Send button disabled.
            DetermineStartButtonState();

            // Runs before UpdateUI and the sub-dialog construction, which both read the inherited
            // permission fields.
            PopulateDefaultPermissions();

            UpdateUI();

            m_recipientsPermissionsDialog = new PermissionsForRecipients(m_Permissions, m_WhoCanView, m_EnableSendProtected, m_EnableDownloadOriginal, m_SingleUnsupportedFile, ChooseTemplate());
        }

        /// <summary>
        /// Keeps the sign-in checkbox and the inherited permissions in step. Setting Checked raises
        /// requireSignInBox_CheckedChanged when the value changes, which writes IsOpenForAnyone
        /// back. In the hidden case, true replaces the designer's unchecked default, so the handler
        /// sets IsOpenForAnyone to false and enables the manage button.
        /// </summary>
        private void UpdateUI()
        {
            if (!m_EnableSimpleSharing)
            {
                RequireSignInBox.Checked = true;
                RequireSignInBox.Visible = false;
            }
            else
            {
                RequireSignInBox.Checked = !m_Permissions.IsOpenForAnyone;
                buttonManageRecipientsPermissions.Enabled = !m_Permissions.IsOpenForAnyone;
            }

            recipientsBox.CanUseAutoComplete = m_CanUseAutoComplete;
        }

        #region event handlers

        /// <summary>
        /// Draws two lines beneath the file icon, a grey-blue one with a white one just below it,
        /// as wide as the recipients box. With the icon at (22, 36) they run from x 22 to 518 at y
        /// 64 and 65.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
             
            GraphicUtils.DrawLine(frame, imgFileIcon.Location.X, imgFileIcon.Location.Y + 28, imgFileIcon.Location.X + recipientsBox.Size.Width, imgFileIcon.Location.Y + 28, Color.FromArgb(255, 213, 223, 229));
            GraphicUtils.DrawLine(frame, imgFileIcon.Location.X, imgFileIcon.Location.Y + 29, imgFileIcon.Location.X + recipientsBox.Size.Width, imgFileIcon.Location.Y + 29, Color.White);
            // Keeps frame in front of the form after painting.
            frame.BringToFront();
        }

        /// <summary>
        /// Send is enabled only when there is at least one entity and any partly typed address is
        /// valid. One recipient plus an invalid half-typed address still leaves Send disabled.
        /// </summary>
        private void DetermineStartButtonState()
        {
            if (GetAllEntities().Count == 0)
            {
                startButton.Enabled = false;
                return;
            }

            if (!String.IsNullOrEmpty(recipientsBox.InputEmailText) && !recipientsBox.InputEmailValid)
            {
                startButton.Enabled = false;
                return;
            }

            startButton.Enabled = true;
        }

        private void HandleInputChanged(object sender, PropertyChangedEventArgs e)
        {
            DetermineStartButtonState();
        }

        private List<IPermittedEntityBase> GetAllEntities()
        {
            return recipientsBox.GetAllEntities();
        }

        #endregion 

        /// <summary>
        /// The count is checked again here because the handler can run without the button state
        /// having been refreshed.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            if (GetAllEntities().Count < 1)
            {
                WDMessageBox.Show(Resources.NoRecipientsMessage,
                Resources.SendFileTitleText,
                WDMBButton.Close, WDMBIcon.Information);
                return;
            }

            // For an unsupported file, the user can cancel the send from the prompt. Any other
            // choice goes on to send.
            if (m_SingleUnsupportedFile)
            {
                var unsupportedFilesDialog = new UnsupportedFilesDialog(Path.GetFileName(m_FileToUpload), true, 1, 0, true);
                unsupportedFilesDialog.ShowDialog();
                if (unsupportedFilesDialog.SendOption == ECONF_UNSUPPORT_TYPES.ECONF_DONT_SEND)
                {
                    return;
                }
            }
            
            // Disabled so a second click cannot start another send while the connection check is
            // running.
            startButton.Enabled = false;
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // A file known to the local sync database must pass a connection check before the
                // dialog closes. Any other file closes immediately.
                if (dal.SyncDocs.GetDocumentByPath(m_FileToUpload) != null)
                {
                    HandleSendWSFile();
                    return;
                }

                HandleSendAction();
            }
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke from HandleSendWSFile.
        /// </summary>
        private void HandleConnectionError()
        {
            // None keeps the modal dialog open after a failed connection check. Re-enabling the
            // button lets the user retry once the connection returns.
            DialogResult = DialogResult.None;
            startButton.Enabled = true;
            WDMessageBox.ShowAsync(Resources.NoInternetConnectionMessage, Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Error);
        }

        /// <summary>
        /// Setting OK before Close is what makes SendFileDialog_FormClosed perform the send.
        /// </summary>
        private void HandleSendAction()
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs the connection test on a new thread so the dialog stays responsive. Each outcome is
        /// marshalled back to the UI thread with BeginInvoke.
        /// </summary>
        private void HandleSendWSFile()
        {
            Thread oThread = new Thread(new ThreadStart(() =>
                                                            {
                                                                try
                                                                {
                                                                    var connCode = Sessions.Instance.TestConnectionSettings();
                                                                    if (connCode == ConnectionError.INTERNET_NO_ERROR)
                                                                    {
                                                                        BeginInvoke(new MethodInvoker(() =>
                                                                        {
                                                                            HandleSendAction();
                                                                        }
                                                                        ));

                                                                    }
                                                                    else
                                                                    {
                                                                        BeginInvoke(new MethodInvoker(() =>
                                                                        {
                                                                            HandleConnectionError();
                                                                        }
                                                                        ));
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                    // After an exception neither handler runs, so the
                                                                    // dialog stays open with Send disabled.
                                                                    Logger.Log.ErrorException("Failed to check internet connection", ex);
                                                                }

                                                            }));
            
            oThread.Start();
        }

        /// <summary>
        /// The send starts only after the form has closed with OK. Other results leave the
        /// recipient event subscriptions in place.
        /// </summary>
        private void SendFileDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // A subject equal to the default, ignoring case, is passed as an empty string.
                // Subject fills the first text argument and the message body the second.
                var msg = String.Equals(Subject, m_DefaultSubject, StringComparison.InvariantCultureIgnoreCase) ? string.Empty : Subject;
                WDMessageBox.ShowAsync(this, Resources.SendingFileMessage, Resources.SendFileTitleText, WDMBButton.Close, WDMBIcon.None);
                ExchangeUploadManager.Instance.SendFileViaExchange(m_FileToUpload, m_SenderEmail, Recipients, DistriutionLists, ADGroupIds, msg, Message, m_Permissions, m_WhoCanView, this);
                recipientsBox.OnInputEmailValidChanged -= HandleInputChanged;
                recipientsBox.OnRecipientsChanged -= HandleInputChanged;
            }
        }

        private void SendFileDialog_Load(object sender, EventArgs e)
        {
            // The icon and name come from the path given to the constructor, so they are set when
            // the form loads, not at design time.
            Image img = FileIconLoader.GetFileIcon(m_FileToUpload, false).ToBitmap();
            imgFileIcon.Image = img;
            lblFilename.Text = Path.GetFileName(m_FileToUpload);
        }

        private void checkBoxNotifyRecipients_CheckedChanged(object sender, EventArgs e)
        {
            SetFieldsVisibility();
        }

        /// <summary>
        /// Only OK copies the selections back. Cancelling the sub-dialog keeps the previous
        /// permission values.
        /// </summary>
        private void buttonManageRecipientsPermissions_Click(object sender, EventArgs e)
        {
            if (m_recipientsPermissionsDialog.ShowDialog() == DialogResult.OK)
            {
                m_Permissions = m_recipientsPermissionsDialog.SelectedPermissions;
                m_WhoCanView = m_recipientsPermissionsDialog.SelectedForwardPermissions;
            }
        }

        /// <summary>
        /// Shows the message fields and restores the full frame and form heights, whatever the
        /// current layout is.
        /// </summary>
        private void SetFieldsVisibility()
        {
            subjectLabel.Visible = true;
            subjectBox.Visible = true;
            messageTextBox.Visible = true;
            frame.Height = 422;
            Height = 504;
        }

        /// <summary>
        /// Unchecked means the file is open to anyone, so the per-recipient permissions button is
        /// disabled.
        /// </summary>
        private void requireSignInBox_CheckedChanged(object sender, EventArgs e)
        {
            buttonManageRecipientsPermissions.Enabled = RequireSignInBox.Checked ;
            m_Permissions.IsOpenForAnyone = !RequireSignInBox.Checked;
        }

        private void cancelButton_Click_1(object sender, EventArgs e)
        {
            // Stops recipientsBox from raising its events while the dialog is cancelled.
            recipientsBox.EnabledEvents = false;
        }
    }
}
