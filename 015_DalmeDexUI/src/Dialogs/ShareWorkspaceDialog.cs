/*
 * Runs the share-a-workspace form. The user enters recipients, a role and, on newer servers, a
 * permission template, watermark and expiration, and clicking Share raises ShareButtonClicked for
 * the host to act on. The host then drives the form through Start, Finished, Failed and
 * ProblematicEmailsHandling. Each of these moves onto the UI thread with Invoke and switches
 * between the default, busy and success views. Combo handlers copy each selection into fields that
 * GetPermissionTemplate, GroupRole and BuiltGroupRole read later. The server version read in the
 * constructor decides whether roles come from the server and whether the permission rows are
 * shown, and DetermineStartButtonState reruns after input changes to gate Share.
 */
using WELSAVO.HTTP.JSON;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using NLog;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.RMS.LicenseCache.Storage;
using DalmeDex.UI.Common;
using DalmeDex.UI.Controls;
using DalmeDex.UI.Properties;
using ZetaLongPaths;
using ZetaLongPaths.Native;

namespace DalmeDex.UI.Dialogs
{
    public class ShareWorkspaceDialog : PermissionsForm
    {
        /// <summary>
        /// Built-in role names as the server's role list reports them. FormatBuiltInRoles and the
        /// BuiltGroupRole setter translate between these and the localized display names: ADMINS is
        /// dropped, and the other two go to display names and back.
        /// </summary>
        private const string c_Admins = "ADMINS";
        private const string c_Visitors = "VISITORS";
        private const string c_Contrinutors = "CONTRIBUTORS";
        private readonly Version r_NewShareVersion = new Version("4.9.0.0");
        private readonly Version r_RoleBuilderVersion = new Version("5.1.0.0");
        
        /// <summary>
        /// Key into m_TemplateMapping. It is updated only while permissionsTemplate has a
        /// selection, so it keeps the last valid template.
        /// </summary>
        private Controls.UIPermissionValue m_SelectedTemplate = UIPermissionValue.Default;
        private bool m_WatermarkOption = true;


        /// <summary>
        /// Role name reported when the server supplies roles; written only through the
        /// BuiltGroupRole setter, which maps localized names back.
        /// </summary>
        private string m_BuiltGroupRole;
        private bool m_NeverExpires = false;
        private bool m_UseOldShare;
        private bool m_RoleBuilder;
        /// <summary>
        /// Held in UTC; MinValue for never and for any option that carries no date.
        /// </summary>
        private DateTime m_ExpirationDate;
        /// <summary>
        /// Server roles sorted with RoleListComparer, edited in place by FormatBuiltInRoles, then
        /// bound to cmbRoles; filled only on role-list servers.
        /// </summary>
        private List<RoleList> m_WSRoleList;
        /// <summary>
        /// Only one help bubble is kept; ShowInformationDialog closes the previous one before
        /// creating the next.
        /// </summary>
        private InfoDialog infoDialog;

        private IContainer components = null;
        private Label lblHeader;
        private Label lblMessage;
        private RecipientsBox Recipients;
        private Button closeButton;
        private AdvancedTextbox tbMessage;
        private PictureBox ContributorsHelp;
        private PictureBox pbStatus;
        private Label labelWsName;
        private Label lblStatus;
        private Label lblRole;
        private Label lblPermission;
        private Label lblWatermark;
        private Label lblFileExpiration;
        private Label lblAddMembers;
        private ComboBox cmbRoles;
        private PermissionsTemplateComboBox permissionsTemplate;
        private ComboBox cmbWatermark;
        private DateTimePicker dateTimePicker;
        private ComboBox cmbFileExpirationOptions;
        private LinkLabel lblClearAll;

        /// <summary>
        /// Fixed flag sets per template. Only FullAccess allows downloadOriginal and progAccess,
        /// only OnlineSpotlightView sets spotlight, and the three Online entries turn download off.
        /// For example, ViewPrint allows print and download but not edit or copy.
        /// </summary>
        private Dictionary<UIPermissionValue, EntityPermissions> m_TemplateMapping = new Dictionary<UIPermissionValue, EntityPermissions>()
        {
        {UIPermissionValue.FullAccess,new EntityPermissions(){copy = true,download = true,downloadOriginal =  true , edit = true,print = true,progAccess = true,spotlight = false}},
        {UIPermissionValue.ViewEditPrintCopy,new EntityPermissions(){copy = true,edit  = true,print = true,spotlight =  false,downloadOriginal = false ,download=true,progAccess=false}},
        {UIPermissionValue.ViewEditPrint,new EntityPermissions(){copy = false,edit  = true,print = true,spotlight =  false,download=true,downloadOriginal = false ,progAccess=false}},
        {UIPermissionValue.ViewEdit,new EntityPermissions(){copy = false,edit  = true,print = false,spotlight =  false,download=true,downloadOriginal = false ,progAccess=false}},
        {UIPermissionValue.ViewPrint,new EntityPermissions(){copy = false,edit  = false,print = true,spotlight =  false,downloadOriginal = false ,download=true,progAccess=false}},
        {UIPermissionValue.View,new EntityPermissions(){copy = false,edit  = false,print = false,spotlight =  false,download=true,downloadOriginal = false ,progAccess=false}},
        {UIPermissionValue.OnlineViewPrint,new EntityPermissions(){copy = false,edit  = false,print = true,spotlight =  false,downloadOriginal = false ,download=false,progAccess=false}},
        {UIPermissionValue.OnlineView,new EntityPermissions(){copy = false,edit  = false,print = false,spotlight =  false,download=false,downloadOriginal = false ,progAccess=false}},
        {UIPermissionValue.OnlineSpotlightView,new EntityPermissions(){copy= false , edit = false,print = false,spotlight =  true , progAccess = false,downloadOriginal = false ,download=false}}
        };

        private readonly Dictionary<int, DocumentExpirationOption> r_ValueDateMapping = new Dictionary<int, DocumentExpirationOption>()
        {
            {7,DocumentExpirationOption.exp_one_week},
            {30,DocumentExpirationOption.exp_one_month},
            {365,DocumentExpirationOption.exp_one_year},
            {0,DocumentExpirationOption.exp_never},
        };

        public string BuiltGroupRole
        {
            get
            {
                return m_BuiltGroupRole;
            }

            // Maps the localized contributor and visitor names shown in cmbRoles back to
            // CONTRIBUTORS and VISITORS, ignoring case. Any other name, such as a custom server
            // role, is stored unchanged.
            private set
            {
                if (string.Equals(Properties.Resources.WSSelectionRoleContributor, value, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_BuiltGroupRole = c_Contrinutors;
                    return;
                }

                if (string.Equals(Properties.Resources.WSSelectionRoleVisitor, value, StringComparison.InvariantCultureIgnoreCase))
                {
                    m_BuiltGroupRole = c_Visitors;
                    return;
                }

                m_BuiltGroupRole = value;
                
            }
        }

        /// <summary>
        /// Used on servers without role lists; set from the Roles value that RolesDisplay supplies
        /// to cmbRoles.
        /// </summary>
        public Roles GroupRole { private set; get; }

        public event WSShareActionEventHandler ShareButtonClicked;

        public event WSShareActionEventHandler AdvancedLinkClicked;

        /// <summary>
        /// Projects each recipient to just its address and entity type, in the reduced entity form.
        /// </summary>
        public List<IPermittedEntityBaseLower> GetAllUsersLower()
        {
            return Recipients.GetAllEntities().Select(permittedEntity => (IPermittedEntityBaseLower)new PermittedEntityLower() { address = permittedEntity.Address, entityType = permittedEntity.EntityType }).ToList();
        }

        public List<IPermittedEntityBase> GetAllUsers()
        {
           return Recipients.GetAllEntities();
        }

        /// <summary>
        /// Starts from the flags of the selected template and overlays the watermark and expiration
        /// choices last recorded by the combo handlers, so the result reflects the dialog at the
        /// moment of the call.
        /// </summary>
        public EntityPermissions GetPermissionTemplate()
        {

            EntityPermissions entityPermissions = m_TemplateMapping[m_SelectedTemplate];
            entityPermissions.watermark = m_WatermarkOption;
            entityPermissions.neverExpires = m_NeverExpires;
            entityPermissions.expirationDate = m_ExpirationDate;
            return entityPermissions;
        }

        public string Message
        {
            // For a workspace outside the sync folder, the typed text is followed by a blank line
            // and the extra sync-and-share text; otherwise the typed text is returned as is.
            get
            {
                if (OutsideFolder)
                {
                    StringBuilder customMessage = new StringBuilder();
                    customMessage.AppendLine(tbMessage.Text);
                    customMessage.AppendLine();
                    customMessage.AppendLine(Resources.ShareWorkspaceSyncAndShareAdditionalMessageText);
                    return customMessage.ToString();
                }

                return tbMessage.Text;
            }
        }

        public string WSPath { get; private set; }

        public string WSName { get; private set; }

        public bool OutsideFolder { get; private set; }

        public bool SameVolume { get; private set; }
      
        /// <summary>
        /// Order matters here. The server version is read first because it decides the role source
        /// and which rows are shown. Binding each DataSource fires that combo's
        /// SelectedIndexChanged handler, which fills the matching field. SetDefaultState runs last
        /// to compute the first Share button state.
        /// </summary>
        public ShareWorkspaceDialog(string wsPath, bool isOutsideFolder, bool sameVolume)
        {
            InitializeComponent();
            Icon = Properties.Resources.ConfCombined;
            WSPath = wsPath;
            WSName = Path.GetFileName(WSPath);
            OutsideFolder = isOutsideFolder;
            SameVolume = sameVolume;
            lblHeader.Text = FormatWSName(wsPath);
            lblMessage.Text = Resources.ShareWorkspacePersonalMessageText;
            lblAddMembers.Text = Resources.ShareWorkspaceAddMembersText;
            lblRole.Text = Resources.WSSelectionRolesColumnText;
            Recipients.DefaultText = Resources.ShareWorkspaceDefaultEnterEmailsText;
            Recipients.OnInputEmailValidChanged += HandleInputChanged;
            Recipients.OnRecipientsChanged += HandleInputChanged;
            labelWsName.Text = WSName;
            cancelButton.Text = Resources.ButtonCancelText;
            startButton.Text = Properties.Resources.ButtonShareText;
            closeButton.Text = Properties.Resources.ButtonCloseText;
            lblFileExpiration.Text = Resources.FieldDocumentAccessExpiresText;
            lblWatermark.Text = Resources.FieldWatermarkText;
            lblPermission.Text = Resources.FieldUserPermissionsText;
            lblClearAll.Text = Resources.ButtonClearAllText;
            // Right-aligns the link 33 pixels inside the frame's right edge, using the link's
            // current width.
            lblClearAll.Left = frame.Width - 33 - lblClearAll.Width;
            
            // One session reads the server version and, on role-list servers, fetches the roles;
            // it is disposed before any control is bound.
            using (ApiSession session = Sessions.Instance.GetSyncUserSession())
            {
                m_UseOldShare = session.SignInManager.ServerVersion < r_NewShareVersion;
                m_RoleBuilder = session.SignInManager.ServerVersion >= r_RoleBuilderVersion;
                if (m_RoleBuilder)
                {
                    m_WSRoleList = session.FetchWSRoleList().items;
                    m_WSRoleList.Sort(new RoleListComparer());
                }
            }

            cmbWatermark.Items.Clear();
            var options = new[]
            {
                new WaterMarkOption
                {
                    Text = Resources.FieldOnText,
                    Watermark = true,
                },
                new WaterMarkOption
                {
                    Watermark = false,
                    Text = Resources.FieldOffText
                }
            };

            cmbWatermark.ValueMember = "Watermark";
            cmbWatermark.DisplayMember = "Text";
            cmbWatermark.DataSource = options;

            cmbFileExpirationOptions.Items.Clear();
            ArrayList dataSource = new ArrayList(new []
            {
                new Controls.RecipientPermissionsControl.ExpirationOptionsDisplay()
                {
                    Display = Resources.ExpirationDateOptionOneWeek,
                    Value = DocumentExpirationOption.exp_one_week,
                },
                new Controls.RecipientPermissionsControl.ExpirationOptionsDisplay()
                {
                    Display = Resources.ExpirationDateOptionOneMonth,
                    Value = DocumentExpirationOption.exp_one_month,
                }, 
                new Controls.RecipientPermissionsControl.ExpirationOptionsDisplay()
                {
                    Display = Resources.ExpirationDateOptionOneYear,
                    Value = DocumentExpirationOption.exp_one_year,
                }, 
                new Controls.RecipientPermissionsControl.ExpirationOptionsDisplay()
                {
                    Display = Resources.ExpirationDateOptionSpecificDate,
                    Value = DocumentExpirationOption.exp_custom_date,
                },
                new Controls.RecipientPermissionsControl.ExpirationOptionsDisplay()
                {
                    Display = Resources.ExpirationDateOptionNever,
                    Value = DocumentExpirationOption.exp_never,
                }
            });

            cmbFileExpirationOptions.ValueMember = "Value";
            cmbFileExpirationOptions.DisplayMember = "Display";
            cmbFileExpirationOptions.DataSource = dataSource;

            // Called before Populate, which reads m_EnableDownloadOriginal and
            // m_EnableSendProtected; this class does not declare them.
            PopulateDefaultPermissions();
            permissionsTemplate.Populate(false, m_EnableDownloadOriginal, m_EnableSendProtected, ChooseTemplate(),
                false);
            Recipients.ShowAdGroups = true;
            Recipients.CanUseAutoComplete = m_CanUseAutoComplete;

            if (m_RoleBuilder)
            {
                // Built-in names are localized and ADMINS is removed before binding. Both the
                // display member and the value member use the edited name.
                FormatBuiltInRoles();
                cmbRoles.ValueMember = "name";
                cmbRoles.DisplayMember = "name";
                cmbRoles.DataSource = m_WSRoleList;
            }
            else
            {
                ArrayList source = new ArrayList(new[]
                {
                    new RolesDisplay
                    {
                        Role = Roles.Visitors,
                        Text = Properties.Resources.WSSelectionRoleVisitor
                    },
                    new RolesDisplay
                    {
                        Text = Properties.Resources.WSSelectionRoleContributor,
                        Role = Roles.Contributors
                    }
                });

                cmbRoles.ValueMember = "Role";
                cmbRoles.DisplayMember = "Text";
                cmbRoles.DataSource = source;
                // Selecting Visitors runs the SelectedIndexChanged handler, which sets GroupRole
                // before any user action.
                cmbRoles.SelectedValue = Roles.Visitors;
            }

            if (m_UseOldShare)
            {
                cmbFileExpirationOptions.Visible = false;
                cmbWatermark.Visible = false;
                permissionsTemplate.Visible = false;
                lblPermission.Visible = false;
                lblWatermark.Visible = false;
                lblFileExpiration.Visible = false;
                // Shrinks the form by the space the hidden permission, watermark and expiration
                // rows took.
                Height -= 91;
            }
            else
            {
                // New-share defaults are watermark off and no expiration. Both differ from the
                // first bound item (On, one week), so each assignment runs its handler and brings
                // m_WatermarkOption and m_NeverExpires into line.
                cmbWatermark.SelectedValue = false;
                cmbFileExpirationOptions.SelectedValue = DocumentExpirationOption.exp_never;
            }

            // Title choice: move-and-share when outside the sync folder on the same volume,
            // copy-and-share when on another volume, and plain share otherwise.
            if (isOutsideFolder)
            {
                if (SameVolume)
                {
                    Text = Resources.MoveAndShareWorkspaceDialogTitle;
                }
                else
                {
                    Text = Resources.CopyAndShareWorkspaceDialogTitle;
                }
            }
            else
            {
                Text = Resources.ShareWorkspaceDialogTitle;
            }

            SetDefaultState();
        }

        /// <summary>
        /// Iterates over a ToList copy, so removing ADMINS from m_WSRoleList does not break the
        /// enumeration. Only built-in roles are touched; custom roles keep their names.
        /// </summary>
        private void FormatBuiltInRoles()
        {
            foreach (var role in m_WSRoleList.ToList())
            {
                if (role.isBuiltIn)
                {
                    if (string.Equals(role.name, c_Admins, StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_WSRoleList.Remove(role);
                        continue;
                    }

                    if (string.Equals(role.name, c_Contrinutors, StringComparison.InvariantCultureIgnoreCase))
                    {
                        role.name = Resources.WSSelectionRoleContributor;
                        continue;
                    }

                    if (string.Equals(role.name, c_Visitors))
                    {
                        role.name = Resources.WSSelectionRoleVisitor;
                    }
                }
            }
        }

        /// <summary>
        /// Names longer than 31 characters are cut to their first 30, trimmed and given "...". A
        /// 40-character name shows as 30 characters plus the ellipsis, while one of exactly 31 is
        /// shown whole. The result is then placed into the ShareWorkspaceHeader format.
        /// </summary>
        private string FormatWSName(string wsPath)
        {
            string resultName = String.Empty;
            string currentWSName = ZlpPathHelper.GetFileName(wsPath);

            if (currentWSName.Length > 31)
            {
                resultName = currentWSName.Substring(0, 30).Trim() + "...";
                resultName = string.Format(Resources.ShareWorkspaceHeader, resultName);
            }
            else
            {
                resultName = string.Format(Resources.ShareWorkspaceHeader, currentWSName);
            }

            return resultName;
        }

        /// <summary>
        /// Disables only the option combos. Recipients and message are disabled by
        /// SetSharingInProcessState when the host calls Start.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            SetEnabled(false);
            ShareStarted();
        }

        private void SetEnabled(bool enabled)
        {
            cmbFileExpirationOptions.Enabled = enabled;
            cmbRoles.Enabled = enabled;
            cmbWatermark.Enabled = enabled;
            permissionsTemplate.Enabled = enabled;
        }

        private void ShareStarted()
        {
            if (ShareButtonClicked != null)
            {
                ShareButtonClicked(this);
            }
        }

        /// <summary>
        /// Covers the header, message and recipient controls. SetEnabled covers the option combos,
        /// and the two groups are toggled separately.
        /// </summary>
        private void AllControlsEnabled(bool enabled)
        {
            lblHeader.Enabled = enabled;
            lblMessage.Enabled = enabled;
            Recipients.Enabled = enabled;
            tbMessage.Enabled = enabled;
        }

        /// <summary>
        /// Busy view: inputs disabled, animated progress shown, Share kept visible but disabled,
        /// and Cancel left available.
        /// </summary>
        private void SetSharingInProcessState()
        {
            AllControlsEnabled(false);
            pbStatus.Image = Properties.Resources.AnimatedProgress25x25;
            pbStatus.Visible = true;
            if (OutsideFolder)
            {
                if (SameVolume)
                {
                    lblStatus.Text = string.Format(Resources.ShareWorkspaceSyncingSharingInProcessText);
                }
                else
                {
                    lblStatus.Text = string.Format(Resources.ShareWorkspaceCopyinSharingInProcessText);
                }
            }
            else
            {
                lblStatus.Text = string.Format(Resources.ShareWorkspaceSharingInProcessText);
            }
            lblStatus.Visible = true;
            labelWsName.Visible = true;
            startButton.Enabled = false;
            startButton.Visible = true;
            cancelButton.Visible = true;
            closeButton.Visible = false;
        }

        /// <summary>
        /// Success view replaces Share and Cancel with Close and sets DialogResult to OK. The
        /// paused-sync notice takes precedence over the other message. Otherwise, when the
        /// workspace was copied to another volume and copied differs from total, a warning is
        /// formatted with copied then total (e.g. 7 and 10).
        /// </summary>
        private void SetSharingSucceededState(int total, int copied)
        {
            AllControlsEnabled(false);
            pbStatus.Image = Properties.Resources.IconV20x20;
            pbStatus.Visible = true;
            if (OutsideFolder)
            {
                if (SameVolume)
                {
                    lblStatus.Text = string.Format(Resources.ShareWorkspaceSyncSharingSucceededText);
                }
                else
                {
                    lblStatus.Text = string.Format(Resources.CopyWorkspaceSyncSharingSucceededText);
                }
            }
            else
            {
                lblStatus.Text = string.Format(Resources.ShareWorkspaceSharingSucceededText);
            }
            lblStatus.Visible = true;
            labelWsName.Visible = true;
            cancelButton.Visible = false;
            startButton.Visible = false;
            closeButton.Visible = true;
            DialogResult = DialogResult.OK;

            if (OutsideFolder && Sessions.Instance.DownloadLauncher.IsPaused())
            {
                WDMessageBox.Show(Resources.ShareWorkspaceMoveAndShareWhileSyncPausedText,
                    Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Information);
            }
            else if (!SameVolume && total != copied)
            {
                WDMessageBox.Show(string.Format(Resources.ShareWorkspacePartialSuccessMessageText, copied, total),
                    Resources.SyncProductName, WDMBButton.OK, WDMBIcon.Warning);
            }
        }

        /// <summary>
        /// Makes every input editable again, hides status and recomputes Share. Used at
        /// construction and after errors or rejected recipients.
        /// </summary>
        private void SetDefaultState()
        {
            AllControlsEnabled(true);
            pbStatus.Visible = false;
            lblStatus.Visible = false;
            labelWsName.Visible = false;
            startButton.Visible = true;
            cancelButton.Visible = true;
            closeButton.Visible = false;
            SetEnabled(true);
            DetermineStartButtonState();
        }

        /// <summary>
        /// Share is enabled only when all of these hold: at least one recipient; a role selected;
        /// on new-share servers, a selection in all three option combos; and no invalid half-typed
        /// address left in the recipient box. An empty input line passes the last check.
        /// </summary>
        private void DetermineStartButtonState()
        {
            if (GetAllUsers().Count() == 0 || cmbRoles.SelectedIndex == -1)
            {
                startButton.Enabled = false;
                return;
            }

            if (!m_UseOldShare)
            {
                if (permissionsTemplate.SelectedIndex == -1 || cmbFileExpirationOptions.SelectedIndex == -1 || cmbWatermark.SelectedIndex == -1)
                {
                    startButton.Enabled = false;
                    return;
                }
            }

            if (!String.IsNullOrEmpty(Recipients.InputEmailText) && !Recipients.InputEmailValid)
            {
                startButton.Enabled = false;
                return;
            }

            startButton.Enabled = true;
        }

        /// <summary>
        /// Resets to the default view before showing the error, so the user can edit the inputs and
        /// share again.
        /// </summary>
        private void HandleError(string error)
        {
            SetDefaultState();
            WDMessageBox.Show(error, Properties.Resources.ShareWorkspaceErrorMsgTitleText, WDMBButton.OK,
                WDMBIcon.Error);
        }

        /// <summary>
        /// Callable from any thread. Invoke runs the state change on the UI thread and waits for it
        /// to finish.
        /// </summary>
        public void Finished(int total, int copied)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker( () => SetSharingSucceededState(total, copied)));
            }
            else
            {
                SetSharingSucceededState(total, copied);
            }
        }

        /// <summary>
        /// Marshals to the UI thread the same way Finished does.
        /// </summary>
        public void ProblematicEmailsHandling(List<IProblematicItem> problematicEmails)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ProblematicEmailsReceived(problematicEmails)));
            }
            else
            {
                ProblematicEmailsReceived(problematicEmails);
            }
        }

        /// <summary>
        /// The problem addresses are marked in the box first. When every recipient is a problem,
        /// only OK is offered, with singular or plural wording; otherwise a three-button box is
        /// shown. Only a Yes result acts: the marked recipients are removed and ShareButtonClicked
        /// is raised again for the rest.
        /// </summary>
        private void ProblematicEmailsReceived(List<IProblematicItem> problematicEmails)
        {
            SetDefaultState();
            Recipients.MarkErrorAddresses(problematicEmails);

            WDMBButton buttons;
            string text;
            if (problematicEmails.Count == Recipients.GetRecipientCount())
            {
                buttons = WDMBButton.OK;
                if (problematicEmails.Count == 1)
                {
                    text = Resources.ShareWorkspaceSingleRecipientExists;
                }
                else
                {
                    text = Resources.ShareWorkspaceAllRecipientsExist;
                }
            }
            else
            {
                buttons = WDMBButton.RemoveReviewCancel;
                text = Resources.ShareWorkspaceSomeRecipientsExist;
            }

            switch (WDMessageBox.Show(text,
                Properties.Resources.ShareWorkspaceErrorMsgTitleText,
                buttons, WDMBIcon.Error))
            {
                case DialogResult.Yes:
                    Recipients.RemoveRecipients(problematicEmails);
                    SetEnabled(false);
                    ShareStarted();
                    break;
            }
        }

        /// <summary>
        /// Several names are aliases with the same underlying value, so Failed gives an alias the
        /// same message as its target. For example, FailedToConnect gets the offline text.
        /// </summary>
        public enum ErrorOption
        {
            CreateError,
            MoveError,
            ShareError,
            OfflineError,
            GeneralError,
            CopyError,
            // The names 012's UploadManager reports by: a failed move into the sync folder
            // (same volume) and a failed copy (another volume).
            Default = GeneralError,
            FailedToConnect = OfflineError,
            FailedToCreate = CreateError,
            FailedToShare = ShareError,
            FailedToSynchronize = MoveError,
            MoveFolderFailure = CopyError
        }

        /// <summary>
        /// Only the create message includes the workspace name. GeneralError, Default and any value
        /// without its own case get the general text. The text is chosen on the calling thread and
        /// shown through HandleError on the UI thread.
        /// </summary>
        public void Failed(ErrorOption error = ErrorOption.GeneralError)
        {
            string errorMsg = string.Empty;
            switch (error)
            {
                case ErrorOption.CreateError:
                    errorMsg = string.Format(Resources.ShareWorkspaceCreateErrorMessageText, WSName);
                    break;
                case ErrorOption.MoveError:
                    errorMsg = Resources.ShareWorkspaceMoveFolderErrorMessageText;
                    break;
                case ErrorOption.ShareError:
                    errorMsg = Resources.ShareWorkspaceShareErrorMessageText;
                    break;
                case ErrorOption.OfflineError:
                    errorMsg = Resources.ShareWorkspaceOfflineErrorMessageText;
                    break;
                case ErrorOption.CopyError:
                    errorMsg = Resources.ShareWorkspaceCopyErrorMessageText;
                    break;
                default:
                    errorMsg = Resources.ShareWorkspaceGeneralErrorMsgText;
                    break;
            }

            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => HandleError(errorMsg)));
            }
            else
            {
                HandleError(errorMsg);
            }
        }

        /// <summary>
        /// Switches to the busy view on the UI thread; the Share click handler does not call this
        /// itself.
        /// </summary>
        public void Start()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetSharingInProcessState()));
            }
            else
            {
                SetSharingInProcessState();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void linkLabelWebQuickShare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (AdvancedLinkClicked != null)
            {
                AdvancedLinkClicked(this);
            }
        }

        /// <summary>
        /// Attached to both recipient events, so typing an address or changing the recipient list
        /// re-evaluates Share.
        /// </summary>
        private void HandleInputChanged(object sender, PropertyChangedEventArgs e)
        {
            DetermineStartButtonState();
        }

        /// <summary>
        /// Detaches the two handlers attached in the constructor.
        /// </summary>
        private void ShareWorkspaceDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            Recipients.OnInputEmailValidChanged -= HandleInputChanged;
            Recipients.OnRecipientsChanged -= HandleInputChanged;
        }

        /// <summary>
        /// Places the bubble 15 pixels right of and 10 pixels above the given point. If the
        /// cursor's X plus 15 plus the bubble width passes the virtual screen width, the bubble is
        /// moved left so that it ends at that width.
        /// </summary>
        private void ShowInformationDialog(string text, Point position)
        {
            if (infoDialog != null)
            {
                infoDialog.Close();
            }

            infoDialog = new InfoDialog(text);
            Point real = new Point(position.X+15,position.Y-10);
            // it doesn't fit to right
            int maxWidth = GraphicUtils.VirtualScreenWidth;
            if (Cursor.Position.X + 15 + infoDialog.Width > maxWidth)
            {
                real.X = maxWidth - infoDialog.Width;
            }

            infoDialog.Location = real;
            infoDialog.Show();
        }

        /// <summary>
        /// Anchors the help bubble at the screen position of the clicked control's bottom-right
        /// corner. The text differs for workspaces outside the sync folder.
        /// </summary>
        private void ContributorsHelp_Click(object sender, EventArgs e)
        {
            Control c = sender as Control;
            Point bottomRight = c.PointToScreen(Point.Empty) + c.Size;
            if (OutsideFolder)
            {
                ShowInformationDialog(Resources.ShareWorkspaceOutsideRootContributorsHelpText, bottomRight);
            }
            else
            {
                ShowInformationDialog(Resources.ShareWorkspaceInsideRootContributorsHelpText, bottomRight);                
            }
        }

        private void VisitorsHelp_Click(object sender, EventArgs e)
        {
            Control c = sender as Control;
            Point bottomRight = c.PointToScreen(Point.Empty) + c.Size;
            if (OutsideFolder)
            {
                ShowInformationDialog(Resources.ShareWorkspaceOutsideRootVisitorsHelpText, bottomRight);
            }
            else
            {
                ShowInformationDialog(Resources.ShareWorkspaceInsideRootVisitorsHelpText, bottomRight);
            }
        }

        private void ContributorsHelp_MouseEnter(object sender, EventArgs e)
        {
            ContributorsHelp.BackgroundImage = Resources.Q_mark_hover;
        }

        private void ContributorsHelp_MouseLeave(object sender, EventArgs e)
        {
            ContributorsHelp.BackgroundImage = Resources.Q_mark;
        }

        private void lblAddPersonalMessage_Enter(object sender, EventArgs e)
        {
            tbMessage.Focus();
        }

        /// <summary>
        /// The field updated depends on the role source. On older servers it is the Roles enum
        /// value; when the server supplies roles it is the role name, which the BuiltGroupRole
        /// setter maps back.
        /// </summary>
        private void cmbRoles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_RoleBuilder)
            {
                GroupRole = (Roles) cmbRoles.SelectedValue;
            }
            else
            {
                BuiltGroupRole = cmbRoles.SelectedValue.ToString();
            }
            
            DetermineStartButtonState();
        }

        /// <summary>
        /// A cleared selection (-1) keeps the previous template but still leaves Share disabled.
        /// </summary>
        private void permissionsTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (permissionsTemplate.SelectedIndex != -1)
            {
                m_SelectedTemplate = (UIPermissionValue) permissionsTemplate.SelectedValue;
            }
            DetermineStartButtonState();
        }

        /// <summary>
        /// SelectedValue is the WaterMarkOption.Watermark flag named by ValueMember.
        /// </summary>
        private void cmbWatermark_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_WatermarkOption = (bool)cmbWatermark.SelectedValue;
        }

        /// <summary>
        /// The relative options count from the current UTC time, so "one week" expires seven days
        /// after this selection is made, not after sharing. exp_never and any other unlisted option
        /// fall to default and store MinValue; m_NeverExpires tells them apart.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cmbFileExpirationOptions.SelectedValue == null)
            {
                return;
            }
            var selection = (DocumentExpirationOption)cmbFileExpirationOptions.SelectedValue;
            m_NeverExpires = selection.Equals(DocumentExpirationOption.exp_never);
            dateTimePicker.Visible = selection.Equals(DocumentExpirationOption.exp_custom_date);
            switch (selection)
            {
                case DocumentExpirationOption.exp_one_week:
                    m_ExpirationDate = DateTime.UtcNow.AddDays(7);
                    break;
                case DocumentExpirationOption.exp_one_month:
                    m_ExpirationDate = DateTime.UtcNow.AddMonths(1);
                    break;
                case DocumentExpirationOption.exp_one_year:
                    m_ExpirationDate = DateTime.UtcNow.AddYears(1);
                    break;
                case DocumentExpirationOption.exp_custom_date:
                    try
                    {
                        // Seeds the picker. If it is earlier than the date stored by the previous
                        // option (e.g. one week ahead), it becomes tomorrow. Otherwise it takes
                        // the stored date, raised to the picker's lowest supported value. MinDate
                        // is then set to tomorrow. A failing assignment is logged, and the date is
                        // still read from the picker afterwards.
                        if (dateTimePicker.Value < m_ExpirationDate)
                        {
                            dateTimePicker.Value = DateTime.Now.AddDays(1);
                        }
                        else
                        {
                            dateTimePicker.Value = new DateTime(Math.Max(m_ExpirationDate.Ticks, DateTimePicker.MinimumDateTime.Ticks));
                        }
                        dateTimePicker.MinDate = DateTime.Today.AddDays(1);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.LogException(NLog.LogLevel.Error, ex.Message, ex);
                    }
                    // The picker holds local time; converting it to UTC keeps it consistent with
                    // the relative options above.
                    m_ExpirationDate = dateTimePicker.Value.ToUniversalTime();
                    dateTimePicker.Visible = true;
                    break;
                default:
                    m_ExpirationDate = DateTime.MinValue;
                    break;
            }
           
           
        }


        /// <summary>
        /// Marks the event as handled. InitializeComponent wires this handler and cmbRoles_KeyUp to
        /// the key events of the role, watermark and expiration combos, so keyboard events on them
        /// are marked handled.
        /// </summary>
        private void cmbRoles_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void cmbRoles_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Keeps m_ExpirationDate in UTC as the user changes the custom date.
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            m_ExpirationDate = dateTimePicker.Value.ToUniversalTime();
        }

        /// <summary>
        /// Removes every recipient from the box; the link starts out hidden.
        /// </summary>
        private void lblClearAll_Click(object sender, EventArgs e)
        {
            Recipients.ClearAll();
        }

        /// <summary>
        /// Turns off recipient-box events once closing begins, before FormClosed detaches the
        /// handlers.
        /// </summary>
        private void ShareWorkspaceDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
           Recipients.EnabledEvents = false;
        }

        /// <summary>
        /// Disposes the designer container, if one was created, before the base form.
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
        /// Builds the layout. Share and Close sit at the same point and are swapped by visibility.
        /// The role, watermark and expiration combos route their key events to the handled-marking
        /// handlers, and lblClearAll, dateTimePicker and closeButton start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeader = new Label();
            this.lblMessage = new Label();
            this.Recipients = new RecipientsBox();
            this.closeButton = new Button();
            this.tbMessage = new AdvancedTextbox();
            this.ContributorsHelp = new PictureBox();
            this.pbStatus = new PictureBox();
            this.labelWsName = new Label();
            this.lblStatus = new Label();
            this.lblAddMembers = new Label();
            this.lblFileExpiration = new Label();
            this.lblWatermark = new Label();
            this.lblPermission = new Label();
            this.lblRole = new Label();
            this.cmbRoles = new ComboBox();
            this.permissionsTemplate = new PermissionsTemplateComboBox();
            this.cmbWatermark = new ComboBox();
            this.dateTimePicker = new DateTimePicker();
            this.cmbFileExpirationOptions = new ComboBox();
            this.lblClearAll = new LinkLabel();
            this.frame.SuspendLayout();
            ((ISupportInitialize)(this.ContributorsHelp)).BeginInit();
            ((ISupportInitialize)(this.pbStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Location = new Point(442, 466);
            this.startButton.TabIndex = 4;
            this.startButton.Text = "Share";
            this.startButton.Click += new EventHandler(this.startButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new Point(361, 466);
            this.cancelButton.Size = new Size(77, 23);
            // 
            // frame
            // 
            this.frame.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.frame.Controls.Add(this.lblClearAll);
            this.frame.Controls.Add(this.cmbFileExpirationOptions);
            this.frame.Controls.Add(this.dateTimePicker);
            this.frame.Controls.Add(this.cmbWatermark);
            this.frame.Controls.Add(this.permissionsTemplate);
            this.frame.Controls.Add(this.cmbRoles);
            this.frame.Controls.Add(this.lblRole);
            this.frame.Controls.Add(this.lblPermission);
            this.frame.Controls.Add(this.lblWatermark);
            this.frame.Controls.Add(this.lblFileExpiration);
            this.frame.Controls.Add(this.lblAddMembers);
            this.frame.Controls.Add(this.ContributorsHelp);
            this.frame.Controls.Add(this.tbMessage);
            this.frame.Controls.Add(this.Recipients);
            this.frame.Controls.Add(this.lblMessage);
            this.frame.Location = new Point(15, 53);
            this.frame.Size = new Size(495, 386);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblHeader.Location = new Point(22, 26);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(162, 16);
            this.lblHeader.TabIndex = 16;
            this.lblHeader.Text = "Share 'name' workspace";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblMessage.Location = new Point(35, 129);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(65, 16);
            this.lblMessage.TabIndex = 18;
            this.lblMessage.Text = "Message";
            // 
            // Recipients
            // 
            this.Recipients.BackColor = Color.White;
            this.Recipients.BorderStyle = BorderStyle.FixedSingle;
            this.Recipients.CanUseAutoComplete = false;
            this.Recipients.DefaultText = "Enter email addresses";
            this.Recipients.EnabledEvents = true;
            this.Recipients.Location = new Point(35, 44);
            this.Recipients.Margin = new Padding(0);
            this.Recipients.Name = "Recipients";
            this.Recipients.Padding = new Padding(0, 3, 0, 0);
            this.Recipients.ShowAdGroups = false;
            this.Recipients.Size = new Size(425, 74);
            this.Recipients.TabIndex = 0;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.closeButton.Location = new Point(442, 466);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 10;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Visible = false;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // tbMessage
            // 
            this.tbMessage.BackColor = Color.White;
            this.tbMessage.BorderStyle = BorderStyle.FixedSingle;
            this.tbMessage.Font = new Font("Arial", 8.25F);
            this.tbMessage.Location = new Point(35, 149);
            this.tbMessage.Margin = new Padding(3, 6, 3, 3);
            this.tbMessage.Multiline = true;
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.Size = new Size(425, 74);
            this.tbMessage.TabIndex = 2;
            this.tbMessage.VScrollbarDisplayThreshold = 10;
            // 
            // ContributorsHelp
            // 
            this.ContributorsHelp.BackgroundImage = Properties.Resources.Q_mark;
            this.ContributorsHelp.BackgroundImageLayout = ImageLayout.Stretch;
            this.ContributorsHelp.Location = new Point(509, 37);
            this.ContributorsHelp.Name = "ContributorsHelp";
            this.ContributorsHelp.Size = new Size(16, 16);
            this.ContributorsHelp.TabIndex = 21;
            this.ContributorsHelp.TabStop = false;
            this.ContributorsHelp.Click += new EventHandler(this.ContributorsHelp_Click);
            this.ContributorsHelp.MouseEnter += new EventHandler(this.ContributorsHelp_MouseEnter);
            this.ContributorsHelp.MouseLeave += new EventHandler(this.ContributorsHelp_MouseLeave);
            // 
            // pbStatus
            // 
            this.pbStatus.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.pbStatus.Image = Properties.Resources.AnimatedProgress25x25;
            this.pbStatus.Location = new Point(16, 444);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new Size(25, 25);
            this.pbStatus.TabIndex = 23;
            this.pbStatus.TabStop = false;
            // 
            // labelWsName
            // 
            this.labelWsName.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.labelWsName.AutoEllipsis = true;
            this.labelWsName.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelWsName.Location = new Point(41, 444);
            this.labelWsName.Name = "labelWsName";
            this.labelWsName.Size = new Size(476, 16);
            this.labelWsName.TabIndex = 21;
            this.labelWsName.Text = "<WS Name>";
            this.labelWsName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblStatus.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblStatus.Location = new Point(41, 460);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(476, 33);
            this.lblStatus.TabIndex = 22;
            this.lblStatus.Text = "Sharing workspace, please hold...";
            this.lblStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblAddMembers
            // 
            this.lblAddMembers.AutoSize = true;
            this.lblAddMembers.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblAddMembers.Location = new Point(35, 20);
            this.lblAddMembers.Name = "lblAddMembers";
            this.lblAddMembers.Size = new Size(95, 16);
            this.lblAddMembers.TabIndex = 34;
            this.lblAddMembers.Text = "Add members";
            // 
            // lblFileExpiration
            // 
            this.lblFileExpiration.AutoSize = true;
            this.lblFileExpiration.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFileExpiration.Location = new Point(35, 334);
            this.lblFileExpiration.Name = "lblFileExpiration";
            this.lblFileExpiration.Size = new Size(97, 16);
            this.lblFileExpiration.TabIndex = 38;
            this.lblFileExpiration.Text = "File Expiration";
            // 
            // lblWatermark
            // 
            this.lblWatermark.AutoSize = true;
            this.lblWatermark.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblWatermark.Location = new Point(35, 302);
            this.lblWatermark.Name = "lblWatermark";
            this.lblWatermark.Size = new Size(76, 16);
            this.lblWatermark.TabIndex = 39;
            this.lblWatermark.Text = "Watermark";
            // 
            // lblPermission
            // 
            this.lblPermission.AutoSize = true;
            this.lblPermission.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblPermission.Location = new Point(35, 271);
            this.lblPermission.Name = "lblPermission";
            this.lblPermission.Size = new Size(77, 16);
            this.lblPermission.TabIndex = 40;
            this.lblPermission.Text = "Permission";
            // 
            // lblRole
            // 
            this.lblRole.AutoSize = true;
            this.lblRole.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblRole.Location = new Point(35, 242);
            this.lblRole.Name = "lblRole";
            this.lblRole.Size = new Size(37, 16);
            this.lblRole.TabIndex = 41;
            this.lblRole.Text = "Role";
            // 
            // cmbRoles
            // 
            this.cmbRoles.FormattingEnabled = true;
            this.cmbRoles.Location = new Point(174, 242);
            this.cmbRoles.Name = "cmbRoles";
            this.cmbRoles.Size = new Size(208, 21);
            this.cmbRoles.TabIndex = 42;
            this.cmbRoles.SelectedIndexChanged += new EventHandler(this.cmbRoles_SelectedIndexChanged);
            this.cmbRoles.KeyDown += new KeyEventHandler(this.cmbRoles_KeyUp);
            this.cmbRoles.KeyPress += new KeyPressEventHandler(this.cmbRoles_KeyPress);
            this.cmbRoles.KeyUp += new KeyEventHandler(this.cmbRoles_KeyUp);
            // 
            // permissionsTemplate
            // 
            this.permissionsTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.permissionsTemplate.FormattingEnabled = true;
            this.permissionsTemplate.GroupMember = "";
            this.permissionsTemplate.Location = new Point(174, 271);
            this.permissionsTemplate.Name = "permissionsTemplate";
            this.permissionsTemplate.Size = new Size(208, 21);
            this.permissionsTemplate.TabIndex = 43;
            this.permissionsTemplate.SelectedIndexChanged += new EventHandler(this.permissionsTemplate_SelectedIndexChanged);
            // 
            // cmbWatermark
            // 
            this.cmbWatermark.FormattingEnabled = true;
            this.cmbWatermark.Location = new Point(174, 302);
            this.cmbWatermark.Name = "cmbWatermark";
            this.cmbWatermark.Size = new Size(208, 21);
            this.cmbWatermark.TabIndex = 44;
            this.cmbWatermark.SelectedIndexChanged += new EventHandler(this.cmbWatermark_SelectedIndexChanged);
            this.cmbWatermark.KeyDown += new KeyEventHandler(this.cmbRoles_KeyUp);
            this.cmbWatermark.KeyPress += new KeyPressEventHandler(this.cmbRoles_KeyPress);
            this.cmbWatermark.KeyUp += new KeyEventHandler(this.cmbRoles_KeyUp);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dateTimePicker.Format = DateTimePickerFormat.Short;
            this.dateTimePicker.Location = new Point(388, 333);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new Size(99, 21);
            this.dateTimePicker.TabIndex = 56;
            this.dateTimePicker.Visible = false;
            this.dateTimePicker.ValueChanged += new EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // cmbFileExpirationOptions
            // 
            this.cmbFileExpirationOptions.FormattingEnabled = true;
            this.cmbFileExpirationOptions.Location = new Point(174, 333);
            this.cmbFileExpirationOptions.Name = "cmbFileExpirationOptions";
            this.cmbFileExpirationOptions.Size = new Size(208, 21);
            this.cmbFileExpirationOptions.TabIndex = 57;
            this.cmbFileExpirationOptions.SelectedIndexChanged += new EventHandler(this.comboBox1_SelectedIndexChanged);
            this.cmbFileExpirationOptions.KeyDown += new KeyEventHandler(this.cmbRoles_KeyUp);
            this.cmbFileExpirationOptions.KeyPress += new KeyPressEventHandler(this.cmbRoles_KeyPress);
            this.cmbFileExpirationOptions.KeyUp += new KeyEventHandler(this.cmbRoles_KeyUp);
            // 
            // lblClearAll
            // 
            this.lblClearAll.AutoSize = true;
            this.lblClearAll.Font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblClearAll.Location = new Point(400, 20);
            this.lblClearAll.Name = "lblClearAll";
            this.lblClearAll.Size = new Size(60, 16);
            this.lblClearAll.TabIndex = 25;
            this.lblClearAll.TabStop = true;
            this.lblClearAll.Text = "Clear all";
            this.lblClearAll.Visible = false;
            this.lblClearAll.Click += new EventHandler(this.lblClearAll_Click);
            // 
            // ShareWorkspaceDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(529, 499);
            this.Controls.Add(this.pbStatus);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.labelWsName);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ShareWorkspaceDialog";
            this.Text = "Share workspace";
            this.FormClosing += new FormClosingEventHandler(this.ShareWorkspaceDialog_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.ShareWorkspaceDialog_FormClosed);
            this.Controls.SetChildIndex(this.lblStatus, 0);
            this.Controls.SetChildIndex(this.labelWsName, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.lblHeader, 0);
            this.Controls.SetChildIndex(this.pbStatus, 0);
            this.Controls.SetChildIndex(this.frame, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.startButton, 0);
            this.frame.ResumeLayout(false);
            this.frame.PerformLayout();
            ((ISupportInitialize)(this.ContributorsHelp)).EndInit();
            ((ISupportInitialize)(this.pbStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Row type for cmbWatermark. Its property names are the strings set as DisplayMember and
        /// ValueMember, so renaming them breaks the binding.
        /// </summary>
        private class WaterMarkOption
        {
            public string Text { get; set; }

            public bool Watermark { get; set; }
        }

        /// <summary>
        /// Row type for cmbRoles on servers without role lists, bound by the Text and Role names in
        /// the same way.
        /// </summary>
        private class RolesDisplay
        {
            public string Text { get; set; }

            public Roles Role { get; set; }
        }
    }
}
