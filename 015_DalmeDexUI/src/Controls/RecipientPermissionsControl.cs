/*
 * A Windows Forms user control where a sender picks recipient rights for a shared file: a
 * permission template, individual rights, download style, watermark, expiration and who may open
 * the file. Private m_ fields hold the shared state, and the controls are a view of them. Init
 * copies a Permission and the caller's options into the fields, optionally refills the controls,
 * then selects a template and an expiration option. Each control's event handler writes the user's
 * changes back into the fields. GetPermissions rebuilds a new Permission from whatever the fields
 * hold, with the expiration as seconds since the Unix epoch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls
{
	public partial class RecipientPermissionsControl : UserControl
	{
        // Fields for the local variables used by the Permissions tab, changed when the user changes the controls.
        private DateTime m_ExpirationDate = DateTime.MinValue;
        /// <summary>
        /// These rights flags are written by Init, by template presets in
        /// userPermissionTemplates_SelectedValueChanged and by the individual checkbox handlers, so
        /// the last writer wins.
        /// </summary>
        private bool m_CanCopy = false;
        private bool m_CanEdit = false;
        private bool m_CanPrint = false;
        private bool m_Spotlight = false;
        private bool m_DownloadOriginal = false;
        private bool m_DownloadProtected = false;
        private bool m_ProgrammaticAccess = false;
        /// <summary>
        /// Passed to the template chooser and to the template combo's Populate to limit which
        /// templates can be offered.
        /// </summary>
        private bool m_EnableSendProtected = true;
        private bool m_EnableDownloadOriginal = true;
        /// <summary>
        /// When true, PopulateFields disables the template and watermark combos and shows the
        /// unsupported-file message.
        /// </summary>
        private bool m_SingleUnsupportedFile = true;
        private bool m_Watermark = false;
        private bool m_NeverExpires = false;
        /// <summary>
        /// The numeric value doubles as the item index in comboBoxGrantAccessTo, in both
        /// directions.
        /// </summary>
        private ForwardTypes m_ForwardType = ForwardTypes.ANYONE_WITH_RECEIPIENTS_DOMAIN;
        /// <summary>
        /// Set only when Init runs with storeDefault; the Default template copies its rights from
        /// here.
        /// </summary>
        private Permission m_DefaultPermissions;
        private string m_DefaultTooltip = null;
        /// <summary>
        /// The template picked or derived in Init; PopulateFields hands it to the combo's Populate.
        /// </summary>
        private UIPermissionValue m_PermissionsTemplate;

        public RecipientPermissionsControl()
        {
            InitializeComponent();

            // The designer's fixed strings are dropped so that the bound list below supplies the
            // entries.
            this.comboBoxDocumentAccessExpires.Items.Clear();

            // Only these five options are offered, in this order; GetExpirationOptionByDays maps
            // stored day counts onto the same set.
            var el = new[] {
                new ExpirationOptionsDisplay { Display = Properties.Resources.ExpirationDateOptionOneWeek, Value = DocumentExpirationOption.OneWeek},
                new ExpirationOptionsDisplay { Display = Properties.Resources.ExpirationDateOptionOneMonth, Value = DocumentExpirationOption.OneMonth},
                new ExpirationOptionsDisplay { Display = Properties.Resources.ExpirationDateOptionOneYear, Value = DocumentExpirationOption.OneYear},
                new ExpirationOptionsDisplay { Display = Properties.Resources.ExpirationDateOptionSpecificDate, Value = DocumentExpirationOption.SpecificDate},
                new ExpirationOptionsDisplay { Display = Properties.Resources.ExpirationDateOptionNever, Value =DocumentExpirationOption.Forever }
            };

            // Set before DataSource so SelectedValue yields the DocumentExpirationOption itself,
            // which Init assigns and GetPermissions casts to int.
            this.comboBoxDocumentAccessExpires.ValueMember = "Value";
            this.comboBoxDocumentAccessExpires.DisplayMember = "Display";
            this.comboBoxDocumentAccessExpires.DataSource = new ArrayList(el);

            comboBoxGrantAccessTo.Items.Clear();
            // Order matters: item index i is read as (ForwardTypes)i, so these entries must stay
            // in the enum's numeric order.
            comboBoxGrantAccessTo.Items.AddRange(new object[] { Properties.Resources.FieldRecipientsOnlyText,
                Properties.Resources.FieldRecipientsEmailDomainText, Properties.Resources.FieldEveryoneText });

            comboBoxWatermark.Items.Clear();
            // On at index 0 and Off at index 1, matching WatermarkOptions.
            comboBoxWatermark.Items.AddRange(new object[] { Properties.Resources.FieldOnText, Properties.Resources.FieldOffText });

            comboBoxDownloadStyle.Items.Clear();
            // The download handler finds the controlled entry by text with IndexOf, so the two
            // resource texts must differ; if they were equal, IndexOf would always return the
            // first and every choice would read as controlled.
            comboBoxDownloadStyle.Items.AddRange(new object[] { Properties.Resources.FieldDownloadControlledText, Properties.Resources.FieldDownloadOriginalText });

            // The designer has already attached the handler, so this raises
            // comboBoxGrantAccessTo_SelectedIndexChanged and m_ForwardType becomes
            // (ForwardTypes)0, replacing the field's initial value.
            comboBoxGrantAccessTo.SelectedIndex = 0;

            labelUserPermissions.Text = Properties.Resources.FieldUserPermissionsText;
            labelDocumentAccessExpires.Text = Properties.Resources.FieldDocumentAccessExpiresText;
            labelGrantFileAccessTo.Text = Properties.Resources.FieldGrantFileAccessToText;
            labelWatermark.Text = Properties.Resources.FieldWatermarkText;
            labelDownload.Text = Properties.Resources.FieldDownloadText;
            labelUnsupportedPermDisableMessage.Text = Properties.Resources.FieldUnsupportedPermDisableText;
            int width;
            // The width comes from a resource string; if it does not parse as an integer, the
            // combo keeps its default drop-down width.
            if(int.TryParse(Properties.Resources.FieldUserPermissionsDropDownWidth, out width))
            {
                userPermissionTemplates.DropDownWidth = width;
            }
        }

        /// <summary>
        /// Lines the combos up 6 px to the right of the auto-sized grant label, so localized label
        /// text moves them. With the designer layout, the label at x 15 and 115 wide ends at 130,
        /// so the combos start at 136. The 208-wide expiration combo then ends at 344, the picker
        /// starts at 350 and ends at 449, and the control becomes 464 wide.
        /// </summary>
        private void MoveComboBoxes()
        {
            comboBoxGrantAccessTo.Location = new Point(labelGrantFileAccessTo.Right + 6, comboBoxGrantAccessTo.Top);
            comboBoxDocumentAccessExpires.Location = new Point(comboBoxGrantAccessTo.Left, comboBoxDocumentAccessExpires.Top);
            dateTimePicker.Location = new Point(comboBoxDocumentAccessExpires.Right + 6, dateTimePicker.Top);

            comboBoxWatermark.Location = new Point(comboBoxGrantAccessTo.Left, comboBoxWatermark.Top);
            userPermissionTemplates.Location = new Point(comboBoxGrantAccessTo.Left, userPermissionTemplates.Top);
            Size = new Size(dateTimePicker.Right + 15, Height);
        }

        /// <summary>
        /// Loads a permission set into the control. Negative selectExpirationOption or
        /// selectPermissionOption values mean the choice is derived from the permissions. Only with
        /// storeDefault are the controls refilled and the Default template's source captured.
        /// </summary>
        public void Init(Permission permissions, ForwardTypes forwardPermissionType,
            bool enableSendProtected, bool enableDownloadOriginal, int selectExpirationOption, int selectPermissionOption, bool storeDefault, bool singleUnsupportedFile, UIPermissionValue permissionTemplate = UIPermissionValue.Empty)
        {
            // Store the permission flags so they can be accessed.
            m_DownloadOriginal = permissions.DownloadOriginal;
            m_DownloadProtected = permissions.DownloadProtected;
            m_CanCopy = permissions.Copy;
            m_CanPrint = permissions.Print;
            m_CanEdit = permissions.Edit;
            m_Spotlight = permissions.Spotlight;
            m_Watermark = permissions.Watermark;
            m_ProgrammaticAccess = permissions.ProgAccess;
            m_NeverExpires = permissions.NeverExpires;
            m_SingleUnsupportedFile = singleUnsupportedFile;
            m_EnableSendProtected = enableSendProtected;
            m_EnableDownloadOriginal = enableDownloadOriginal;
            m_ForwardType = forwardPermissionType;

            // Temporarily turn off the handler
            userPermissionTemplates.SelectedIndexChanged -= new EventHandler(userPermissionTemplates_SelectedIndexChanged);

            // Empty means no template was given, so one is derived from the flags just stored.
            if (permissionTemplate == UIPermissionValue.Empty)
            {
                // This may change the PermissionsTemplate, depending on the permissions passed in.
                m_PermissionsTemplate = UIPermissions.ChooseTemplate(m_DownloadOriginal, m_DownloadProtected, m_EnableSendProtected,
                    m_CanPrint, m_CanEdit, m_CanCopy, m_ProgrammaticAccess, m_Spotlight);
            }
            else
            {
                m_PermissionsTemplate = permissionTemplate;
            }

            // The tooltip is built from the flags as they stand here, before any preset changes
            // them. PopulateFields also attaches the SelectedValueChanged handler, so template
            // presets apply only after this branch has run at least once.
            if (storeDefault)
            {
                m_DefaultPermissions = permissions;
                m_DefaultTooltip = BuildDefaultTooltip();
                PopulateFields();
            }

            if (selectPermissionOption >= 0)
            {
                // The int is cast straight to the enum, so callers pass values in
                // UIPermissionValue's numbering, as GetPermissions returns them.
                userPermissionTemplates.SelectedValue = (UIPermissionValue)selectPermissionOption;
            }
            else
            {
                userPermissionTemplates.SelectedValue = m_PermissionsTemplate;
            }

            //manually call the SelectedIndexChanged event to make sure the permissions will set correctly.
            userPermissionTemplates_SelectedIndexChanged(null, EventArgs.Empty);

            // turn the event handler back on
            userPermissionTemplates.SelectedIndexChanged += new EventHandler(userPermissionTemplates_SelectedIndexChanged);

            // Selecting a value raises comboBoxDocumentAccessExpires_SelectedIndexChanged, which
            // recomputes m_ExpirationDate and m_NeverExpires. For example, 30 default days selects
            // OneMonth and 14 selects SpecificDate. A negative day count with NeverExpires false
            // leaves the current selection unchanged.
            if (selectExpirationOption >= 0)
            {
                comboBoxDocumentAccessExpires.SelectedValue = (DocumentExpirationOption)selectExpirationOption;
            }
            else
            {
                if (m_NeverExpires == true)
                {
                    comboBoxDocumentAccessExpires.SelectedValue = DocumentExpirationOption.Forever;
                }
                else if (permissions.DefaultExpirationDays >= 0)
                {
                    comboBoxDocumentAccessExpires.SelectedValue = GetExpirationOptionByDays(permissions.DefaultExpirationDays);
                }
            }
        }

        /// <summary>
        /// Returns a new Permission rather than the one passed to Init. The option outputs use the
        /// same int numbering that Init accepts, so a caller can round-trip them.
        /// </summary>
        public void GetPermissions(out Permission permissions, out WELSAVO.Interfaces.ForwardTypes forwardPermission, out int permissionOption, out int expirationOption)
        {
            permissions = new Permission();
            permissions.DownloadOriginal = m_DownloadOriginal;
            permissions.DownloadProtected = m_DownloadProtected;
            permissions.Copy = m_CanCopy;
            permissions.Print = m_CanPrint;
            permissions.Edit = m_CanEdit;
            permissions.Spotlight = m_Spotlight;
            permissions.Watermark = m_Watermark;
            permissions.NeverExpires = m_NeverExpires;
            permissions.ProgAccess = m_ProgrammaticAccess;

            if (permissions.NeverExpires)
            {
                permissions.ExpirationDate = (int)0;
            }
            else
            {
                // Subtraction ignores DateTimeKind, so the field must already be UTC; the handlers
                // store UtcNow-based or ToUniversalTime values. For example, 1970-01-02 00:00 UTC
                // gives 86400. A field still at DateTime.MinValue gives a negative count.
                var SecondsUTC = (m_ExpirationDate - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                permissions.ExpirationDate = (long)SecondsUTC;
            }

            forwardPermission = m_ForwardType;

            permissionOption = (int)PermissionOption;

            // Reads the bound enum through the ValueMember set in the constructor.
            expirationOption = (int)comboBoxDocumentAccessExpires.SelectedValue;
        }

        /// <summary>
        /// A binding item for the expiration combo. ToString returns Display because the owner-draw
        /// handler draws item.ToString().
        /// </summary>
        public struct ExpirationOptionsDisplay
        {
            public string Display { get; set; }
            public DocumentExpirationOption Value { get; set; }

            public override string ToString()
            {
                return this.Display;
            }
        }



        /// <summary>
        /// Member values are used as item indexes in comboBoxWatermark.
        /// </summary>
        private enum WatermarkOptions
        {
            On = 0, Off
        }



        /// <summary>
        /// Lists the active rights in a fixed order: view or spotlight, then edit, print,
        /// copy-paste and programmatic access, joined with ", ". Download and watermark are not
        /// included. The first character is upper-cased, so the view or spotlight resource text
        /// must not be empty.
        /// </summary>
        private string BuildDefaultTooltip()
        {
            StringBuilder sb = new StringBuilder();

            // Start with view or spotlight; every further right is prefixed with ", ".
            if (!m_Spotlight)
            {
                sb.Append(Properties.Resources.FieldChbViewText);
            }
            else
            {
                sb.Append(Properties.Resources.FieldChbSpotlightText);
            }

            // Can Edit
            if (m_CanEdit)
            {
                sb.AppendFormat(", {0}", Properties.Resources.FieldChbEditText);
            }

            // Can Print
            if (m_CanPrint)
            {
                sb.AppendFormat(", {0}", Properties.Resources.FieldChbPrintText);
            }

            // Can Cut-Paste (can Copy)
            if (m_CanCopy)
            {
                sb.AppendFormat(", {0}", Properties.Resources.FieldChbCopyPasteText);
            }

            // Programmatic access
            if (m_ProgrammaticAccess)
            {
                sb.AppendFormat(", {0}", Properties.Resources.FieldChbProgrammaticAccessText);
            }

            // Finish the tool tip varaible
            sb[0] = char.ToUpper(sb[0]);
            return sb.ToString();
        }

        private void PopulateFields()
        {
            // Detached so that rebinding and Populate cannot apply a template preset over the
            // flags Init just stored.
            userPermissionTemplates.SelectedValueChanged -= new System.EventHandler(this.userPermissionTemplates_SelectedValueChanged);
            // Clears any earlier binding before Populate fills the combo again.
            userPermissionTemplates.DataSource = null;
            if (m_SingleUnsupportedFile)
            {
                userPermissionTemplates.Enabled = false;
                comboBoxWatermark.Enabled = false;
                labelUnsupportedPermDisableMessage.Visible = true;
            }
            userPermissionTemplates.Populate(m_SingleUnsupportedFile, m_EnableDownloadOriginal, m_EnableSendProtected, m_PermissionsTemplate, true);
            userPermissionTemplates.SelectedValueChanged += new System.EventHandler(this.userPermissionTemplates_SelectedValueChanged);

            // Each assignment raises a CheckedChanged handler, which writes the same value back to
            // its field.
            checkBox_Print.Checked = m_CanPrint;
            checkBox_Edit.Checked = m_CanEdit;
            checkBox_CopyPaste.Checked = m_CanCopy;
            checkBox_Spotlight.Checked = m_Spotlight;
            checkBox_ProgAccess.Checked = m_ProgrammaticAccess;

            // Detached because the handler sets exactly one of the two download flags. With both
            // true, as under FullAccess, selecting the original entry would otherwise clear
            // m_DownloadProtected.
            comboBoxDownloadStyle.SelectedIndexChanged -= new System.EventHandler(comboBoxDownloadStyle_SelectedIndexChanged);
            if (m_DownloadOriginal)
            {
                comboBoxDownloadStyle.SelectedIndex = comboBoxDownloadStyle.Items.IndexOf(Properties.Resources.FieldDownloadOriginalText);
            }
            else
            {
                comboBoxDownloadStyle.SelectedIndex = comboBoxDownloadStyle.Items.IndexOf(Properties.Resources.FieldDownloadControlledText);
            }
            comboBoxDownloadStyle.SelectedIndexChanged += new System.EventHandler(comboBoxDownloadStyle_SelectedIndexChanged);

            // This raises comboBoxWatermark_SelectedIndexChanged, which stores the same value
            // back.
            if (m_Watermark)
            {
                comboBoxWatermark.SelectedIndex = (int)WatermarkOptions.On;
            }
            else
            {
                comboBoxWatermark.SelectedIndex = (int)WatermarkOptions.Off;
            }

            // Inverse of comboBoxGrantAccessTo_SelectedIndexChanged; it relies on the item order
            // set in the constructor.
            comboBoxGrantAccessTo.SelectedIndex = (int)m_ForwardType;
        }

        /// <summary>
        /// Only exact day counts match: 7, 30 and 365 give week, month and year. Any other count,
        /// such as 14 or 0, gives SpecificDate.
        /// </summary>
        public static DocumentExpirationOption GetExpirationOptionByDays(long expirationDays)
        {
            switch (expirationDays)
            {
                case 7:
                    return global::DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.OneWeek;
                case 30:
                    return global::DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.OneMonth;
                case 365:
                    return global::DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.OneYear;
                default:
                    return global::DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.SpecificDate;
            }
        }

        /// <summary>
        /// The getter parses the selected value's text as an enum name and falls back to Default
        /// when nothing is selected. The setter goes through the combo, so its selection events
        /// fire.
        /// </summary>
        public UIPermissionValue PermissionOption
        {
            get
            {
                return (userPermissionTemplates.SelectedValue != null) ?
                    (UIPermissionValue)Enum.Parse(typeof(UIPermissionValue), userPermissionTemplates.SelectedValue.ToString()) : UIPermissionValue.Default;
            }
            set
            {
                userPermissionTemplates.SelectedValue = value;
            }
        }

        private void comboBoxDocumentAccessExpires_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Null while the bound list is being attached or when nothing is selected.
            if (comboBoxDocumentAccessExpires.SelectedValue == null)
                return;

            var expirationValue = (DocumentExpirationOption)comboBoxDocumentAccessExpires.SelectedValue;

            m_NeverExpires = expirationValue.Equals(DocumentExpirationOption.Forever);
            // The SpecificDate branch below shows the picker again after adjusting its value.
            dateTimePicker.Visible = expirationValue.Equals(DocumentExpirationOption.SpecificDate);

            // m_ExpirationDate is used to change Form appearance
            switch (expirationValue)
            {
                case DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.OneWeek:
                    m_ExpirationDate = DateTime.UtcNow.AddDays(7D);
                    break;

                case DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.OneMonth:
                    m_ExpirationDate = DateTime.UtcNow.AddMonths(1);
                    break;

                case DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.OneYear:
                    m_ExpirationDate = DateTime.UtcNow.AddYears(1);
                    break;

                case DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.SpecificDate:
                    {
                        try
                        {
                            // m_ExpirationDate still holds the previous option's date here. If the
                            // picker shows an earlier date, it jumps to tomorrow. Otherwise it
                            // takes the previous date, raised to DateTimePicker.MinimumDateTime;
                            // coming from Never, that raises DateTime.MinValue.
                            if (this.dateTimePicker.Value < this.m_ExpirationDate)
                            {
                                this.dateTimePicker.Value = DateTime.Now.AddDays(1);
                            }
                            else
                            {
                                this.dateTimePicker.Value = new DateTime(Math.Max(this.m_ExpirationDate.Ticks, DateTimePicker.MinimumDateTime.Ticks));
                            }
                            // Setting the value above raises dateTimePicker_ValueChanged, which
                            // already updates m_ExpirationDate; the assignment after the try
                            // records the final picker value either way.
                            this.dateTimePicker.MinDate = DateTime.Today.AddDays(1);
                        }
                        catch (System.Exception ex)
                        {
                            // A date outside the picker's allowed range is logged, and the
                            // picker's current value is kept.
                            Logger.Log.LogException(NLog.LogLevel.Error, ex.Message, ex);
                        }
                        m_ExpirationDate = dateTimePicker.Value.ToUniversalTime();
                        dateTimePicker.Visible = true;
                        break;
                    }

                case DalmeDex.Engine.ManagedInterfaces.DocumentExpirationOption.Forever:
                default:
                    m_ExpirationDate = DateTime.MinValue;
                    break;
            }
        }

        /// <summary>
        /// Stored as UTC because GetPermissions measures from a UTC epoch.
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            m_ExpirationDate = dateTimePicker.Value.ToUniversalTime();
        }

        private void SetWatermarkComboText()
        {
            // Compares with the enum's zero value. Only the text of the On entry changes, so the
            // selected index and m_Watermark stay as they are.
            if (PermissionOption == 0)
            {
                comboBoxWatermark.Items[(int)WatermarkOptions.On] = Properties.Resources.FieldOnPdfOnlyText;
            }
            else
            {
                comboBoxWatermark.Items[(int)WatermarkOptions.On] = Properties.Resources.FieldOnText;
            }
        }

        private void checkBox_Print_CheckedChanged(object sender, EventArgs e)
        {
            m_CanPrint = checkBox_Print.Checked;
        }

        private void checkBox_Edit_CheckedChanged(object sender, EventArgs e)
        {
            m_CanEdit = checkBox_Edit.Checked;
        }

        private void checkBox_CopyPaste_CheckedChanged(object sender, EventArgs e)
        {
            m_CanCopy = checkBox_CopyPaste.Checked;
        }

        private void checkBox_Spotlight_CheckedChanged(object sender, EventArgs e)
        {
            m_Spotlight = checkBox_Spotlight.Checked;
        }

        private void checkBox_ProgAccess_CheckedChanged(object sender, EventArgs e)
        {
            m_ProgrammaticAccess = checkBox_ProgAccess.Checked;
        }

        private void comboBoxGrantAccessTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For example, selecting the third entry stores (ForwardTypes)2.
            m_ForwardType = (ForwardTypes)comboBoxGrantAccessTo.SelectedIndex;
        }

        private void comboBoxDownloadStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Matched by text, not position. Choosing the controlled entry gives DownloadProtected
            // true and DownloadOriginal false; any other entry gives the reverse.
            bool bDownladControlled = (comboBoxDownloadStyle.SelectedIndex == comboBoxDownloadStyle.Items.IndexOf(Properties.Resources.FieldDownloadControlledText));
            m_DownloadOriginal = !bDownladControlled;
            m_DownloadProtected = bDownladControlled;
        }

        // User changed the combo box     
        private void userPermissionTemplates_SelectedValueChanged(object sender, EventArgs e)
        {
            // Each preset overwrites all seven rights flags but never watermark, expiration or
            // forwarding. Default restores the set captured by Init with storeDefault. Any other
            // value leaves the flags unchanged.
            switch (PermissionOption)
            {
                case UIPermissionValue.FullAccess:
                    m_CanCopy = true;
                    m_CanEdit = true;
                    m_CanPrint = true;
                    m_Spotlight = false;
                    m_DownloadProtected = true;
                    m_DownloadOriginal = true;
                    m_ProgrammaticAccess = true;
                    break;
                case UIPermissionValue.ViewEditPrintCopy:
                    m_CanCopy = true;
                    m_CanEdit = true;
                    m_CanPrint = true;
                    m_Spotlight = false;
                    m_DownloadProtected = true;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.ViewEditPrint:
                    m_CanCopy = false;
                    m_CanEdit = true;
                    m_CanPrint = true;
                    m_Spotlight = false;
                    m_DownloadProtected = true;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.ViewEdit:
                    m_CanCopy = false;
                    m_CanEdit = true;
                    m_CanPrint = false;
                    m_Spotlight = false;
                    m_DownloadProtected = true;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.ViewPrint:
                    m_CanCopy = false;
                    m_CanEdit = false;
                    m_CanPrint = true;
                    m_Spotlight = false;
                    m_DownloadProtected = true;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.View:
                    m_CanCopy = false;
                    m_CanEdit = false;
                    m_CanPrint = false;
                    m_Spotlight = false;
                    m_DownloadProtected = true;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.OnlineViewPrint:
                    m_CanCopy = false;
                    m_CanEdit = false;
                    m_CanPrint = true;
                    m_Spotlight = false;
                    m_DownloadProtected = false;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.OnlineView:
                    m_CanCopy = false;
                    m_CanEdit = false;
                    m_CanPrint = false;
                    m_Spotlight = false;
                    m_DownloadProtected = false;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.OnlineSpotlightView:
                    m_CanCopy = false;
                    m_CanEdit = false;
                    m_CanPrint = false;
                    m_Spotlight = true;
                    m_DownloadProtected = false;
                    m_DownloadOriginal = false;
                    m_ProgrammaticAccess = false;
                    break;
                case UIPermissionValue.Default:
                    m_CanCopy = m_DefaultPermissions.Copy;
                    m_CanEdit = m_DefaultPermissions.Edit;
                    m_CanPrint = m_DefaultPermissions.Print;
                    m_Spotlight = m_DefaultPermissions.Spotlight;
                    m_DownloadProtected = m_DefaultPermissions.DownloadProtected;
                    m_DownloadOriginal = m_DefaultPermissions.DownloadOriginal;
                    m_ProgrammaticAccess = m_DefaultPermissions.ProgAccess;
                    break;
                default:
                    break;
            }

            // Runs after every template change, so the watermark text tracks the selected
            // template.
            SetWatermarkComboText();
        }

        private void userPermissionTemplates_SelectedIndexChanged(object sender, EventArgs e)
        {
            string actionText = userPermissionTemplates.GetSelectedItemText();
            UIPermissionGroups selectedItemGroup = userPermissionTemplates.GetSelectedItemGroup();
            string tooltip = string.Empty;

            // Custom shows the rights summary built in Init; preset groups show the item's own
            // text. NoAccess and unknown groups set an empty string, which removes the tooltip.
            switch (selectedItemGroup)
            {
                case UIPermissionGroups.Custom:
                    tooltip = m_DefaultTooltip;
                    break;
                case UIPermissionGroups.FullAccess:
                case UIPermissionGroups.AdvancedRightsManagement:
                case UIPermissionGroups.OnlineOnly:
                    tooltip = actionText;
                    break;
                case UIPermissionGroups.NoAccess:
                default:
                    break;
            }
            tipPermission.SetToolTip(userPermissionTemplates, tooltip);
        }

        private void comboBoxWatermark_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than On, including -1 for no selection, turns the watermark off.
            m_Watermark = (comboBoxWatermark.SelectedIndex == (int)WatermarkOptions.On);
        }

        /// <summary>
        /// Runs at load time, after the constructor has set the localized label text that
        /// MoveComboBoxes measures.
        /// </summary>
        private void RecipientPermissionsControl_Load(object sender, EventArgs e)
        {
            MoveComboBoxes();
        }

        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking KeyPress as handled stops the combo from processing typed characters.
            e.Handled = true;
        }

        private void comboBox_KeyEvent(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void comboBox_MouseEvent(object sender, MouseEventArgs e)
        {
            var cb = sender as ComboBox;
            if (cb != null)
            {
                // A new empty menu is assigned on every mouse down and up, so a right click brings
                // up no menu entries.
                cb.ContextMenu = new ContextMenu();
            }
        }

        /// <summary>
        /// Owner drawing for the combos set to OwnerDrawFixed; each item's ToString is drawn, which
        /// is the Display text for expiration items.
        /// </summary>
        private void comboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            var cb = sender as ComboBox;
            e.DrawBackground();
            if (e.State == DrawItemState.Focus)
                e.DrawFocusRectangle();

            int index = e.Index;
            // e.Index is -1 when there is no item to draw, for example for the closed box with
            // nothing selected; only the background is drawn then.
            if (index < 0 || index >= cb.Items.Count) return;
            object item = cb.Items[index];

            // The brush follows the state's ForeColor, so selected items use the highlight text
            // color, and the using block frees the brush after each item.
            using (var b = new SolidBrush(e.ForeColor))
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                e.Graphics.DrawString(item.ToString(), e.Font, b, e.Bounds);
            }
        }
    }
}
