/*
 * Asks how to send when the attachments include unsupported files, lists those files, and returns
 * the choice in SendOption. The caller passes the names as one marker-joined string, counts of
 * unsupported and supported files, and two flags. The counts and the secure-transfer flag pick
 * which resource strings fill the labels. SendOption stays at the don't-send value unless Send is
 * clicked, which maps the radio buttons and the secure-transfer flag to one of three options;
 * initialization errors are logged and the form closes.
 */
using System;
using System.Windows.Forms;
using DalmeDex.UI.Properties;


namespace DalmeDex.UI.Dialogs
{
    public partial class UnsupportedFilesDialog : Form
    {
        #region Consts

        /// <summary>
        /// Marker between file names in the constructor input; e.g.
        /// "a.exe&lt;UnsupportedFile&gt;b.bat" yields two list entries, and empty pieces are
        /// dropped.
        /// </summary>
        private const string _UnsupportedFilesSeparator = "<UnsupportedFile>";
        /// <summary>
        /// Prefixed to the resource-key suffix when secure transfer is off.
        /// </summary>
        private const string _NoSecureTransferFuffix = "_NoSecTrans";

        #endregion

        #region Member Data

        private bool _SecureTransferON = true;
        private bool _DesktopSend;

        #endregion Member Data

        #region Public Properties

        public ECONF_UNSUPPORT_TYPES SendOption { get; private set; }

        #endregion Public Properties


        #region ctor

        public UnsupportedFilesDialog(string unsupportedFilesLine, bool bSecureTransferON, Int16 unsupportedFilesCount, Int16 supportedFilesCount, bool desktopSend)
        {
            SendOption = ECONF_UNSUPPORT_TYPES.ECONF_DONT_SEND;
            DialogResult = DialogResult.Cancel;
            _DesktopSend = desktopSend; 
            // Splitting happens outside the try, so an exception here leaves the constructor
            // instead of reaching the log-and-close path.
            string[] filesToDisplay = unsupportedFilesLine.Split(new string[] { _UnsupportedFilesSeparator }, StringSplitOptions.RemoveEmptyEntries);

            try
            {
                InitializeComponent();

                // For a desktop send the choice group is hidden and the form shrinks by that
                // group's height.
                if (_DesktopSend)
                {
                    gb_Actions.Visible = false;
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - gb_Actions.Size.Height);
                }

                _SecureTransferON = bSecureTransferON;
               
                listBox_Files.Items.Clear();

                foreach (string fileName in filesToDisplay)
                {
                    listBox_Files.Items.Add(fileName);
                }
                // Up to five files the list takes its preferred height; from six on it is five
                // times its current one-row height, e.g. 15 becomes 75, so five rows show and the
                // rest scroll.
                if (listBox_Files.Items.Count < 6)
                {
                    listBox_Files.Height = listBox_Files.PreferredHeight;
                }
                else
                {
                    listBox_Files.Height = listBox_Files.Height*5;
                }

                // Suffix is "_1u" or "_Mu" for one or many unsupported files, then "0s" or "Ms"
                // for none or some supported ones; e.g. 3 unsupported, 0 supported, secure
                // transfer off gives "_NoSecTrans_Mu0s". A count of zero unsupported counts as
                // many.
                string fieldsSuffix;
                if (unsupportedFilesCount == 1)
                {
                    fieldsSuffix = "_1u";
                }
                else
                {
                    fieldsSuffix = "_Mu";
                }

                if (supportedFilesCount == 0)
                {
                    fieldsSuffix += "0s";
                }
                else
                {
                    fieldsSuffix += "Ms";
                }

                if (!_SecureTransferON)
                {
                    fieldsSuffix = _NoSecureTransferFuffix + fieldsSuffix;
                }

                // GetString returns null for a missing key, so each suffix combination needs all
                // three entries in the resources.
                label_WarningText.Text = Resources.ResourceManager.GetString("FieldLblUnsupprtedAttWaring" + fieldsSuffix);
                radioButton_Send.Text = Resources.ResourceManager.GetString("FieldRbUnsupprtedAttSend" + fieldsSuffix);
                radioButton_Remove.Text = Resources.ResourceManager.GetString("FieldRbUnsupprtedAttRemove" + fieldsSuffix);
                gb_Actions.Text = Resources.FieldWhatToDoWithUnsupAttachments;
                linkLabel_About.Text = Resources.LinkAboutPermissionsText;
                // The whole link text becomes one link carrying the resource URL, which the click
                // handler reads back.
                linkLabel_About.Links.Add(0, linkLabel_About.Text.Length, Resources.LinkAboutUnsupportedFiles);
                button_Send.Text = Resources.ButtonSendText;
                button_Cancel.Text = Resources.ButtonCancelText;
                this.Text = Resources.DalmeDexNotificationText;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("error in dialog initialization", ex);
                this.Close();
            }
        }

        #endregion ctor

        #region Events

        /// <summary>
        /// Remove takes priority; otherwise sending everything uses secure transfer when it was on,
        /// else a regular send.
        /// </summary>
        private void button_Send_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            if (radioButton_Remove.Checked)
            {
                SendOption = ECONF_UNSUPPORT_TYPES.ECONF_REMOVE_UNSUPPORTED;
            }
            else if (_SecureTransferON)
            {
                SendOption = ECONF_UNSUPPORT_TYPES.ECONF_SEND_BY_SECURED_TRANSFER;
            }
            else
            {
                SendOption = ECONF_UNSUPPORT_TYPES.ECONF_SEND_AS_REGULAR;
            }

            Close();
        }

        private void linkLabel_About_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Placeholder keeps the log message meaningful if reading LinkData fails.
            string url = "<Empty Link>";

            try
            {
                url = e.Link.LinkData.ToString();
                // Opens the URL through the shell's default handler; failures are logged rather
                // than shown to the user.
                System.Diagnostics.Process.Start(url);
                linkLabel_About.LinkVisited = true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("failed to open About link [" + url + "]", ex);
            }
        }

        #endregion Events

    }
}
