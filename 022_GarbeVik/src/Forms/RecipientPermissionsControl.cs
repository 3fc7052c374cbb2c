/*
 * A WinForms user control that edits how a shared file may be used by its recipients: a permission
 * template, individual rights, download style, watermark, expiry date and who may open it. Init
 * copies a Permission and selection indices into private fields and pushes them into the controls.
 * Each control's change handler then writes back into those same fields, and GetPermissions builds
 * a fresh Permission from them. Init detaches some handlers around programmatic selections and
 * runs them by hand, so the order of calls inside it decides which values win.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarbeVik.Models;
using GarbeVik.Properties;
using System.Text;
using WELSAVO.Interfaces;
using NLog;

namespace GarbeVik.Forms
{
	public class RecipientPermissionsControl : UserControl
	{
		/// <summary>
		/// Pairs a localized label with an expiration option. The expiry combo binds Display as its
		/// text and Value as its SelectedValue, and ToString returns Display for any code that
		/// shows the item directly.
		/// </summary>
		public struct ExpirationOptionsDisplay
		{
			public string Display { get; set; }

			public DocumentExpirationOption Value { get; set; }

			public override string ToString()
			{
				return Display;
			}
		}
		/// <summary>
		/// The values match the order of the two items the constructor puts in comboBoxWatermark,
		/// where index 0 means watermark on.
		/// </summary>
		private enum WatermarkOptions
		{
			On = 0,
			Off = 1
		}
		/// <summary>
		/// The working permission state. GetPermissions reads these fields rather than the
		/// controls, so every control handler must keep its field in step.
		/// </summary>
		private bool canCopy;

		private bool canEdit;

		private bool canPrint;

		private bool spotlight;

		private bool downloadOriginal;

		private bool downloadProtected;

		private bool programmaticAccess;

		private bool enableSendProtected;

		private bool watermark;

		private bool neverExpires;

		/// <summary>
		/// Held in UTC. MinValue is used when the selected option has no date of its own.
		/// </summary>
		private DateTime expirationDate = DateTime.MinValue;

		/// <summary>
		/// Snapshot taken only when Init runs with storeDefault set. The Default template restores
		/// the flags from it.
		/// </summary>
		private Permission defaultPermissions;

		private string defaultTooltip;

		private bool enableDownloadOriginal = true;

		private bool singleUnsupportedFile = true;

		/// <summary>
		/// Its integer value doubles as the index into comboBoxGrantAccessTo, so the enum order and
		/// the item order must agree.
		/// </summary>
		private ForwardTypes forwardType = ForwardTypes.ANYONE_WITH_RECEIPIENTS_DOMAIN;

		private UIPermissionValue permissionsTemplate;

		private IContainer components = null;

		private Panel panel3;

		private ComboBox comboBoxDocumentAccessExpires;

		private ComboBox comboBoxWatermark;

		private ComboBox comboBoxGrantAccessTo;

		private Label labelDocumentAccessExpires;

		private Label labelGrantFileAccessTo;

		private Label labelWatermark;

		private CheckBox checkBox_ProgAccess;

		private CheckBox checkBox_Spotlight;

		private CheckBox checkBox_Print;

		private CheckBox checkBox_Edit;

		private Panel panelCustomRights;

		private CheckBox checkBox_CopyPaste;

		private Panel panel1;

		private ComboBox comboBoxDownloadStyle;

		private Label labelUserPermissions;

		private Label labelDownload;

		private DateTimePicker dateTimePicker;

		private PermissionsTemplateComboBox userPermissionTemplates;

		private ToolTip tipPermission;

		private Label labelUnsupportedPermDisableMessage;

		/// <summary>
		/// Replaces the designer's placeholder items and captions with localized resources. Only
		/// five expiry options are offered here.
		/// </summary>
		public RecipientPermissionsControl()
		{
			InitializeComponent();
			comboBoxDocumentAccessExpires.Items.Clear();
			ArrayList dataSource = new ArrayList
			{
				new ExpirationOptionsDisplay
				{
					Display = Resources.ExpirationDateOptionOneWeek,
					Value = DocumentExpirationOption.OneWeek
				},
				new ExpirationOptionsDisplay
				{
					Display = Resources.ExpirationDateOptionOneMonth,
					Value = DocumentExpirationOption.OneMonth
				},
				new ExpirationOptionsDisplay
				{
					Display = Resources.ExpirationDateOptionOneYear,
					Value = DocumentExpirationOption.OneYear
				},
				new ExpirationOptionsDisplay
				{
					Display = Resources.ExpirationDateOptionSpecificDate,
					Value = DocumentExpirationOption.CustomDate
				},
				new ExpirationOptionsDisplay
				{
					Display = Resources.ExpirationDateOptionNever,
					Value = DocumentExpirationOption.Never
				}
			};
			// The member names are set before DataSource, so binding picks them up and
			// SelectedValue yields a DocumentExpirationOption.
			comboBoxDocumentAccessExpires.ValueMember = "Value";
			comboBoxDocumentAccessExpires.DisplayMember = "Display";
			comboBoxDocumentAccessExpires.DataSource = dataSource;
			comboBoxGrantAccessTo.Items.Clear();
			// The item order must match the ForwardTypes values, because the handler casts
			// SelectedIndex straight to the enum.
			comboBoxGrantAccessTo.Items.AddRange(new object[3]
			{
				Resources.FieldRecipientsOnlyText,
				Resources.FieldRecipientsEmailDomainText,
				Resources.FieldEveryoneText
			});
			comboBoxWatermark.Items.Clear();
			comboBoxWatermark.Items.AddRange(new object[2]
			{
				Resources.FieldOnText,
				Resources.FieldOffText
			});
			comboBoxDownloadStyle.Items.Clear();
			comboBoxDownloadStyle.Items.AddRange(new object[2]
			{
				Resources.FieldDownloadControlledText,
				Resources.FieldDownloadOriginalText
			});
			// The list was just cleared, so this is a real change and the grant-access handler
			// runs. Until Init is called, forwardType becomes the enum value 0.
			comboBoxGrantAccessTo.SelectedIndex = 0;
			labelUserPermissions.Text = Resources.FieldUserPermissionsText;
			labelDocumentAccessExpires.Text = Resources.FieldDocumentAccessExpiresText;
			labelGrantFileAccessTo.Text = Resources.FieldGrantFileAccessToText;
			labelWatermark.Text = Resources.FieldWatermarkText;
			labelDownload.Text = Resources.FieldDownloadText;
			labelUnsupportedPermDisableMessage.Text = Resources.FieldUnsupportedPermDisableText;
			int dropDownWidth;
			// A resource that does not parse as an integer leaves the designer's drop-down width
			// in place.
			if (int.TryParse(Resources.FieldUserPermissionsDropDownWidth, out dropDownWidth))
			{
				userPermissionTemplates.DropDownWidth = dropDownWidth;
			}
		}

		/// <summary>
		/// Aligns the combos 6 px to the right of the grant-access label, whose AutoSize width
		/// depends on its localized text. It then widens the control to end 15 px past the date
		/// picker.
		/// </summary>
		private void MoveComboBoxes()
		{
			comboBoxGrantAccessTo.Location = new System.Drawing.Point(labelGrantFileAccessTo.Right + 6, comboBoxGrantAccessTo.Top);
			comboBoxDocumentAccessExpires.Location = new System.Drawing.Point(comboBoxGrantAccessTo.Left, comboBoxDocumentAccessExpires.Top);
			dateTimePicker.Location = new System.Drawing.Point(comboBoxDocumentAccessExpires.Right + 6, dateTimePicker.Top);
			comboBoxWatermark.Location = new System.Drawing.Point(comboBoxGrantAccessTo.Left, comboBoxWatermark.Top);
			userPermissionTemplates.Location = new System.Drawing.Point(comboBoxGrantAccessTo.Left, userPermissionTemplates.Top);
			base.Size = new Size(dateTimePicker.Right + 15, base.Height);
		}

		/// <summary>
		/// Loads a permission set into the fields and the controls. A negative
		/// selectExpirationOption or selectPermissionOption means "derive it from permissions". An
		/// Empty permissionTemplate means "choose one from the flags".
		/// </summary>
		public void Init(Permission permissions, WELSAVO.Interfaces.ForwardTypes forwardPermissionType, bool enableSendProtected, bool enableDownloadOriginal, int selectExpirationOption, int selectPermissionOption, bool storeDefault, bool singleUnsupportedFile, UIPermissionValue permissionTemplate = UIPermissionValue.Empty)
		{
			downloadOriginal = permissions.DownloadOriginal;
			downloadProtected = permissions.DownloadProtected;
			canCopy = permissions.Copy;
			canPrint = permissions.Print;
			canEdit = permissions.Edit;
			spotlight = permissions.Spotlight;
			watermark = permissions.Watermark;
			programmaticAccess = permissions.ProgAccess;
			neverExpires = permissions.NeverExpires;
			this.singleUnsupportedFile = singleUnsupportedFile;
			this.enableSendProtected = enableSendProtected;
			this.enableDownloadOriginal = enableDownloadOriginal;
			forwardType = forwardPermissionType;
			// Selecting a template below would otherwise update the tooltip with each change. The
			// handler is run once explicitly and then reattached.
			userPermissionTemplates.SelectedIndexChanged -= UserPermissionTemplates_SelectedIndexChanged;
			if (permissionTemplate == UIPermissionValue.Empty)
			{
				permissionsTemplate = GroupedComboBox.ChooseTemplate(downloadOriginal, downloadProtected, enableSendProtected, canPrint, canEdit, canCopy, programmaticAccess, spotlight);
			}
			else
			{
				permissionsTemplate = permissionTemplate;
			}
			// Only with storeDefault is the default snapshot replaced, the tooltip rebuilt and the
			// template list repopulated. Otherwise the earlier list and snapshot stay.
			if (storeDefault)
			{
				defaultPermissions = permissions;
				defaultTooltip = BuildDefaultTooltip();
				PopulateFields();
			}
			// If PopulateFields has attached the value-changed handler, a changed selection here
			// overwrites the flag fields with that template's rights.
			if (selectPermissionOption >= 0)
			{
				userPermissionTemplates.SelectedValue = (UIPermissionValue)selectPermissionOption;
			}
			else
			{
				userPermissionTemplates.SelectedValue = permissionsTemplate;
			}
			UserPermissionTemplates_SelectedIndexChanged(null, EventArgs.Empty);
			userPermissionTemplates.SelectedIndexChanged += UserPermissionTemplates_SelectedIndexChanged;
			// ExpirationDate is Unix seconds. For example, 86400 gives 1970-01-02 00:00 UTC.
			expirationDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(permissions.ExpirationDate);
			// Precedence: explicit option, then never-expires, then default days. Otherwise the
			// combo keeps its current selection. Selecting the option already shown raises no
			// change event, so the handler is detached here and run once below: the date and the
			// never-expires flag always follow the option shown.
			comboBoxDocumentAccessExpires.SelectedIndexChanged -= ComboBoxDocumentAccessExpires_SelectedIndexChanged;
			if (selectExpirationOption >= 0)
			{
				comboBoxDocumentAccessExpires.SelectedValue = (DocumentExpirationOption)selectExpirationOption;
			}
			else if (neverExpires)
			{
				comboBoxDocumentAccessExpires.SelectedValue = DocumentExpirationOption.Never;
			}
			else if (permissions.DefaultExpirationDays >= 0)
			{
				// Days map to an option only on exact matches. For example, 30 gives OneMonth and
				// 45 gives CustomDate.
				comboBoxDocumentAccessExpires.SelectedValue = GetExpirationOptionByDays(permissions.DefaultExpirationDays);
			}
			ComboBoxDocumentAccessExpires_SelectedIndexChanged(null, EventArgs.Empty);
			comboBoxDocumentAccessExpires.SelectedIndexChanged += ComboBoxDocumentAccessExpires_SelectedIndexChanged;
		}

		/// <summary>
		/// Reads the fields, not the controls, and returns the current template and expiry option
		/// as their integer enum values.
		/// </summary>
		public void GetPermissions(out Permission permissions, out WELSAVO.Interfaces.ForwardTypes forwardPermission, out int permissionOption, out int expirationOption)
		{
			permissions = new Permission
			{
				DownloadOriginal = downloadOriginal,
				DownloadProtected = downloadProtected,
				Copy = canCopy,
				Print = canPrint,
				Edit = canEdit,
				Spotlight = spotlight,
				Watermark = watermark,
				NeverExpires = neverExpires,
				ProgAccess = programmaticAccess
			};
			if (permissions.NeverExpires)
			{
				permissions.ExpirationDate = 0L;
			}
			else
			{
				// Whole seconds since the Unix epoch, truncated by the cast. For example,
				// 1970-01-02 00:00:30.9 UTC gives 86430.
				permissions.ExpirationDate = (long)((expirationDate - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
			}
			forwardPermission = forwardType;
			// Falls back to Default when no template is selected.
			permissionOption = (int)PermissionOption;
			expirationOption = (int)comboBoxDocumentAccessExpires.SelectedValue;
		}

		/// <summary>
		/// Starts with the view or spotlight caption and appends ", " plus a caption for each
		/// granted right. The first character is then upper-cased. With no spotlight and edit and
		/// print granted, the result is the view text, then the edit text, then the print text.
		/// </summary>
		private string BuildDefaultTooltip()
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (!spotlight)
			{
				stringBuilder.Append(Resources.FieldChbViewText);
			}
			else
			{
				stringBuilder.Append(Resources.FieldChbSpotlightText);
			}
			if (canEdit)
			{
				stringBuilder.AppendFormat(", {0}", Resources.FieldChbEditText);
			}
			if (canPrint)
			{
				stringBuilder.AppendFormat(", {0}", Resources.FieldChbPrintText);
			}
			if (canCopy)
			{
				stringBuilder.AppendFormat(", {0}", Resources.FieldChbCopyPasteText);
			}
			if (programmaticAccess)
			{
				stringBuilder.AppendFormat(", {0}", Resources.FieldChbProgrammaticAccessText);
			}
			stringBuilder[0] = char.ToUpper(stringBuilder[0]);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// The value-changed handler is detached while the list is rebuilt. Otherwise the template
		/// chosen by Populate would overwrite the flags that Init just loaded.
		/// </summary>
		private void PopulateFields()
		{
			userPermissionTemplates.SelectedValueChanged -= UserPermissionTemplates_SelectedValueChanged;
			userPermissionTemplates.DataSource = null;
			// Locks the template and watermark combos and shows the notice. Nothing in this
			// control re-enables them.
			if (singleUnsupportedFile)
			{
				userPermissionTemplates.Enabled = false;
				comboBoxWatermark.Enabled = false;
				labelUnsupportedPermDisableMessage.Visible = true;
			}
			userPermissionTemplates.Populate(singleUnsupportedFile, enableDownloadOriginal, enableSendProtected, permissionsTemplate, true);
			userPermissionTemplates.SelectedValueChanged += UserPermissionTemplates_SelectedValueChanged;
			checkBox_Print.Checked = canPrint;
			checkBox_Edit.Checked = canEdit;
			checkBox_CopyPaste.Checked = canCopy;
			checkBox_Spotlight.Checked = spotlight;
			checkBox_ProgAccess.Checked = programmaticAccess;
			// The download handler always makes the two download flags opposite. Detaching it
			// keeps the loaded pair as given, including both being true.
			comboBoxDownloadStyle.SelectedIndexChanged -= ComboBoxDownloadStyle_SelectedIndexChanged;
			if (downloadOriginal)
			{
				comboBoxDownloadStyle.SelectedIndex = comboBoxDownloadStyle.Items.IndexOf(Resources.FieldDownloadOriginalText);
			}
			else
			{
				comboBoxDownloadStyle.SelectedIndex = comboBoxDownloadStyle.Items.IndexOf(Resources.FieldDownloadControlledText);
			}
			comboBoxDownloadStyle.SelectedIndexChanged += ComboBoxDownloadStyle_SelectedIndexChanged;
			// Selecting an index runs the watermark handler, which writes back the same value.
			if (watermark)
			{
				comboBoxWatermark.SelectedIndex = 0;
			}
			else
			{
				comboBoxWatermark.SelectedIndex = 1;
			}
			// Relies on the ForwardTypes values matching the item order.
			comboBoxGrantAccessTo.SelectedIndex = (int)forwardType;
		}

		/// <summary>
		/// Only exact day counts map to a preset. 0 means Never, and any other count, such as 45,
		/// becomes CustomDate.
		/// </summary>
		public static DocumentExpirationOption GetExpirationOptionByDays(long expirationDays)
		{
			switch (expirationDays)
			{
			case 0L:
				return DocumentExpirationOption.Never;
			case 1L:
				return DocumentExpirationOption.OneDay;
			case 3L:
				return DocumentExpirationOption.ThreeDays;
			case 7L:
				return DocumentExpirationOption.OneWeek;
			case 14L:
				return DocumentExpirationOption.TwoWeeks;
			case 30L:
				return DocumentExpirationOption.OneMonth;
			case 90L:
				return DocumentExpirationOption.ThreeMonths;
			case 180L:
				return DocumentExpirationOption.SixMonths;
			case 365L:
				return DocumentExpirationOption.OneYear;
			default:
				return DocumentExpirationOption.CustomDate;
			}
		}

		/// <summary>
		/// Parses SelectedValue's text back into the enum by name, so it works whether the combo
		/// holds the enum or its name. The setter passes the value straight to the combo.
		/// </summary>
		public UIPermissionValue PermissionOption
		{
			get
			{
				if (userPermissionTemplates.SelectedValue != null)
				{
					return (UIPermissionValue)Enum.Parse(typeof(UIPermissionValue), userPermissionTemplates.SelectedValue.ToString());
				}
				return UIPermissionValue.Default;
			}
			set
			{
				userPermissionTemplates.SelectedValue = value;
			}
		}

		/// <summary>
		/// Recomputes the expiry from the current UTC time on every selection. Choosing OneWeek at
		/// 10:00 UTC on the 3rd gives 10:00 UTC on the 10th.
		/// </summary>
		private void ComboBoxDocumentAccessExpires_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedValue is null while the bound list is being reset.
			if (comboBoxDocumentAccessExpires.SelectedValue == null)
			{
				return;
			}
			DocumentExpirationOption documentExpirationOption = (DocumentExpirationOption)comboBoxDocumentAccessExpires.SelectedValue;
			neverExpires = documentExpirationOption.Equals(DocumentExpirationOption.Never);
			dateTimePicker.Visible = documentExpirationOption.Equals(DocumentExpirationOption.CustomDate);
			switch (documentExpirationOption)
			{
			case DocumentExpirationOption.OneWeek:
				expirationDate = DateTime.UtcNow.AddDays(7.0);
				break;
			case DocumentExpirationOption.OneMonth:
				expirationDate = DateTime.UtcNow.AddMonths(1);
				break;
			case DocumentExpirationOption.OneYear:
				expirationDate = DateTime.UtcNow.AddYears(1);
				break;
			// A stored date that is not in the future is replaced by tomorrow. A future date is
			// kept, raised to the picker's minimum if below it, and the earliest choosable day
			// becomes tomorrow.
			case DocumentExpirationOption.CustomDate:
				try
				{
					if (expirationDate <= DateTime.UtcNow)
					{
						dateTimePicker.Value = DateTime.Now.AddDays(1.0);
					}
					else
					{
						dateTimePicker.Value = new DateTime(Math.Max(expirationDate.Ticks, DateTimePicker.MinimumDateTime.Ticks));
					}
					dateTimePicker.MinDate = DateTime.Today.AddDays(1.0);
				}
				catch (Exception ex)
				{
					Logger.Log.LogException(NLog.LogLevel.Error, ex.Message, ex);
				}
				expirationDate = dateTimePicker.Value.ToUniversalTime();
				dateTimePicker.Visible = true;
				break;
			// Never, and any option without its own case, clears the date. GetPermissions writes 0
			// for Never anyway.
			default:
				expirationDate = DateTime.MinValue;
				break;
			}
		}

		/// <summary>
		/// Fires on user edits and also when the expiry handler sets the picker's Value.
		/// </summary>
		private void DateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			expirationDate = dateTimePicker.Value.ToUniversalTime();
		}

		/// <summary>
		/// Only the caption of item 0 changes, so index 0 still means watermark on.
		/// </summary>
		private void SetWatermarkComboText()
		{
			if (PermissionOption == UIPermissionValue.FullAccess)
			{
				comboBoxWatermark.Items[0] = Resources.FieldOnPdfOnlyText;
			}
			else
			{
				comboBoxWatermark.Items[0] = Resources.FieldOnText;
			}
		}

		private void CheckBox_Print_CheckedChanged(object sender, EventArgs e)
		{
			canPrint = checkBox_Print.Checked;
		}

		private void CheckBox_Edit_CheckedChanged(object sender, EventArgs e)
		{
			canEdit = checkBox_Edit.Checked;
		}

		private void CheckBox_CopyPaste_CheckedChanged(object sender, EventArgs e)
		{
			canCopy = checkBox_CopyPaste.Checked;
		}

		private void CheckBox_Spotlight_CheckedChanged(object sender, EventArgs e)
		{
			spotlight = checkBox_Spotlight.Checked;
		}

		private void CheckBox_ProgAccess_CheckedChanged(object sender, EventArgs e)
		{
			programmaticAccess = checkBox_ProgAccess.Checked;
		}

		private void ComboBoxGrantAccessTo_SelectedIndexChanged(object sender, EventArgs e)
		{
			forwardType = (ForwardTypes)comboBoxGrantAccessTo.SelectedIndex;
		}

		/// <summary>
		/// The flag is true when the controlled option is selected. The two download flags are then
		/// always set opposite to each other.
		/// </summary>
		private void ComboBoxDownloadStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool flag = comboBoxDownloadStyle.SelectedIndex == comboBoxDownloadStyle.Items.IndexOf(Resources.FieldDownloadControlledText);
			downloadOriginal = !flag;
			downloadProtected = flag;
		}

		/// <summary>
		/// Each known template sets all seven rights flags. Watermark, expiry and forwarding are
		/// left alone. Default copies the flags from the snapshot stored by Init, and an unlisted
		/// value leaves the flags unchanged.
		/// </summary>
		private void UserPermissionTemplates_SelectedValueChanged(object sender, EventArgs e)
		{
			switch (PermissionOption)
			{
			case UIPermissionValue.FullAccess:
				canCopy = true;
				canEdit = true;
				canPrint = true;
				spotlight = false;
				downloadProtected = true;
				downloadOriginal = true;
				programmaticAccess = true;
				break;
			case UIPermissionValue.ViewEditPrintCopy:
				canCopy = true;
				canEdit = true;
				canPrint = true;
				spotlight = false;
				downloadProtected = true;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.ViewEditPrint:
				canCopy = false;
				canEdit = true;
				canPrint = true;
				spotlight = false;
				downloadProtected = true;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.ViewEdit:
				canCopy = false;
				canEdit = true;
				canPrint = false;
				spotlight = false;
				downloadProtected = true;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.ViewPrint:
				canCopy = false;
				canEdit = false;
				canPrint = true;
				spotlight = false;
				downloadProtected = true;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.View:
				canCopy = false;
				canEdit = false;
				canPrint = false;
				spotlight = false;
				downloadProtected = true;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.OnlineViewPrint:
				canCopy = false;
				canEdit = false;
				canPrint = true;
				spotlight = false;
				downloadProtected = false;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.OnlineView:
				canCopy = false;
				canEdit = false;
				canPrint = false;
				spotlight = false;
				downloadProtected = false;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.OnlineSpotlightView:
				canCopy = false;
				canEdit = false;
				canPrint = false;
				spotlight = true;
				downloadProtected = false;
				downloadOriginal = false;
				programmaticAccess = false;
				break;
			case UIPermissionValue.Default:
				canCopy = defaultPermissions.Copy;
				canEdit = defaultPermissions.Edit;
				canPrint = defaultPermissions.Print;
				spotlight = defaultPermissions.Spotlight;
				downloadProtected = defaultPermissions.DownloadProtected;
				downloadOriginal = defaultPermissions.DownloadOriginal;
				programmaticAccess = defaultPermissions.ProgAccess;
				break;
			}
			// FullAccess changes the wording of the watermark's first item, so it is refreshed
			// after every template change.
			SetWatermarkComboText();
		}

		/// <summary>
		/// Custom shows the summary built by BuildDefaultTooltip, and the three named groups show
		/// the item's own text. Any other group sets an empty tooltip.
		/// </summary>
		private void UserPermissionTemplates_SelectedIndexChanged(object sender, EventArgs e)
		{
			string selectedItemText = userPermissionTemplates.GetSelectedItemText();
			UIPermissionGroups selectedItemGroup = userPermissionTemplates.GetSelectedItemGroup();
			string text = string.Empty;
			switch (selectedItemGroup)
			{
			case UIPermissionGroups.Custom:
				text = defaultTooltip;
				break;
			case UIPermissionGroups.FullAccess:
			case UIPermissionGroups.AdvancedRightsManagement:
			case UIPermissionGroups.OnlineOnly:
				text = selectedItemText;
				break;
			}
			tipPermission.SetToolTip(userPermissionTemplates, text);
		}

		/// <summary>
		/// Index 0 means watermark on, matching the item order set in the constructor.
		/// </summary>
		private void ComboBoxWatermark_SelectedIndexChanged(object sender, EventArgs e)
		{
			watermark = (comboBoxWatermark.SelectedIndex == 0);
		}

		/// <summary>
		/// Layout runs on Load, after the labels have their localized text and AutoSize widths.
		/// </summary>
		private void RecipientPermissionsControl_Load(object sender, EventArgs e)
		{
			MoveComboBoxes();
		}

		/// <summary>
		/// Marks typed characters as handled for the combo boxes wired to it, so typing does not
		/// pick an item.
		/// </summary>
		private void ComboBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Marks key down and key up as handled for the same combo boxes.
		/// </summary>
		private void ComboBox_KeyEvent(object sender, KeyEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// A new empty ContextMenu is attached on each mouse down and up, so a right-click shows no
		/// menu items.
		/// </summary>
		private void ComboBox_MouseEvent(object sender, MouseEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			if (comboBox != null)
			{
				comboBox.ContextMenu = new ContextMenu();
			}
		}

		/// <summary>
		/// Owner-drawn items: background first, a focus rectangle only when the state is exactly
		/// Focus, then the item text in the foreground colour. Index -1, used for the empty edit
		/// area, draws only the background.
		/// </summary>
		private void ComboBox_DrawItem(object sender, DrawItemEventArgs e)
		{
			ComboBox comboBox = sender as ComboBox;
			e.DrawBackground();
			if (e.State == DrawItemState.Focus)
			{
				e.DrawFocusRectangle();
			}
			int index = e.Index;
			if (index >= 0 && index < comboBox.Items.Count)
			{
				object value = comboBox.Items[index];
				using (Brush brush = new SolidBrush(e.ForeColor))
				{
					e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
					e.Graphics.DrawString(value.ToString(), e.Font, brush, e.Bounds);
				}
			}
		}

		/// <summary>
		/// components owns the tooltip, so disposing it releases the tooltip too.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The constructor later replaces the item lists and captions set here,
		/// and the custom-rights panel starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.comboBoxDocumentAccessExpires = new System.Windows.Forms.ComboBox();
			this.comboBoxWatermark = new System.Windows.Forms.ComboBox();
			this.comboBoxGrantAccessTo = new System.Windows.Forms.ComboBox();
			this.labelDocumentAccessExpires = new System.Windows.Forms.Label();
			this.labelGrantFileAccessTo = new System.Windows.Forms.Label();
			this.labelWatermark = new System.Windows.Forms.Label();
			this.checkBox_ProgAccess = new System.Windows.Forms.CheckBox();
			this.checkBox_Spotlight = new System.Windows.Forms.CheckBox();
			this.checkBox_Print = new System.Windows.Forms.CheckBox();
			this.checkBox_Edit = new System.Windows.Forms.CheckBox();
			this.panelCustomRights = new System.Windows.Forms.Panel();
			this.comboBoxDownloadStyle = new System.Windows.Forms.ComboBox();
			this.labelDownload = new System.Windows.Forms.Label();
			this.checkBox_CopyPaste = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelUnsupportedPermDisableMessage = new System.Windows.Forms.Label();
			this.userPermissionTemplates = new GarbeVik.Forms.PermissionsTemplateComboBox();
			this.labelUserPermissions = new System.Windows.Forms.Label();
			this.tipPermission = new System.Windows.Forms.ToolTip(this.components);
			this.panel3.SuspendLayout();
			this.panelCustomRights.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.dateTimePicker);
			this.panel3.Controls.Add(this.comboBoxDocumentAccessExpires);
			this.panel3.Controls.Add(this.comboBoxWatermark);
			this.panel3.Controls.Add(this.comboBoxGrantAccessTo);
			this.panel3.Controls.Add(this.labelDocumentAccessExpires);
			this.panel3.Controls.Add(this.labelGrantFileAccessTo);
			this.panel3.Controls.Add(this.labelWatermark);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 133);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(472, 121);
			this.panel3.TabIndex = 18;
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker.Location = new System.Drawing.Point(350, 35);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new System.Drawing.Size(99, 21);
			this.dateTimePicker.TabIndex = 55;
			this.dateTimePicker.ValueChanged += new System.EventHandler(this.DateTimePicker_ValueChanged);
			// 
			// comboBoxDocumentAccessExpires
			// 
			this.comboBoxDocumentAccessExpires.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxDocumentAccessExpires.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDocumentAccessExpires.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.comboBoxDocumentAccessExpires.FormattingEnabled = true;
			this.comboBoxDocumentAccessExpires.Items.AddRange(new object[] {
            "Never",
            "Specific date",
            "One day",
            "Three days",
            "One week",
            "Two weeks",
            "One month",
            "Three months",
            "Six months",
            "One year"});
			this.comboBoxDocumentAccessExpires.Location = new System.Drawing.Point(136, 35);
			this.comboBoxDocumentAccessExpires.Name = "comboBoxDocumentAccessExpires";
			this.comboBoxDocumentAccessExpires.Size = new System.Drawing.Size(208, 23);
			this.comboBoxDocumentAccessExpires.TabIndex = 50;
			this.comboBoxDocumentAccessExpires.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBox_DrawItem);
			this.comboBoxDocumentAccessExpires.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDocumentAccessExpires_SelectedIndexChanged);
			this.comboBoxDocumentAccessExpires.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxDocumentAccessExpires.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBox_KeyPress);
			this.comboBoxDocumentAccessExpires.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxDocumentAccessExpires.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			this.comboBoxDocumentAccessExpires.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			// 
			// comboBoxWatermark
			// 
			this.comboBoxWatermark.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxWatermark.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxWatermark.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.comboBoxWatermark.FormattingEnabled = true;
			this.comboBoxWatermark.Items.AddRange(new object[] {
            "On",
            "Off "});
			this.comboBoxWatermark.Location = new System.Drawing.Point(136, 4);
			this.comboBoxWatermark.Name = "comboBoxWatermark";
			this.comboBoxWatermark.Size = new System.Drawing.Size(208, 23);
			this.comboBoxWatermark.TabIndex = 45;
			this.comboBoxWatermark.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBox_DrawItem);
			this.comboBoxWatermark.SelectedIndexChanged += new System.EventHandler(this.ComboBoxWatermark_SelectedIndexChanged);
			this.comboBoxWatermark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxWatermark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBox_KeyPress);
			this.comboBoxWatermark.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxWatermark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			this.comboBoxWatermark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			// 
			// comboBoxGrantAccessTo
			// 
			this.comboBoxGrantAccessTo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxGrantAccessTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGrantAccessTo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.comboBoxGrantAccessTo.FormattingEnabled = true;
			this.comboBoxGrantAccessTo.Items.AddRange(new object[] {
            "Recipients only",
            "Recipients\' email domain",
            "Everyone"});
			this.comboBoxGrantAccessTo.Location = new System.Drawing.Point(136, 65);
			this.comboBoxGrantAccessTo.Name = "comboBoxGrantAccessTo";
			this.comboBoxGrantAccessTo.Size = new System.Drawing.Size(208, 23);
			this.comboBoxGrantAccessTo.TabIndex = 60;
			this.comboBoxGrantAccessTo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ComboBox_DrawItem);
			this.comboBoxGrantAccessTo.SelectedIndexChanged += new System.EventHandler(this.ComboBoxGrantAccessTo_SelectedIndexChanged);
			this.comboBoxGrantAccessTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxGrantAccessTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBox_KeyPress);
			this.comboBoxGrantAccessTo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxGrantAccessTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			this.comboBoxGrantAccessTo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			// 
			// labelDocumentAccessExpires
			// 
			this.labelDocumentAccessExpires.AutoSize = true;
			this.labelDocumentAccessExpires.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelDocumentAccessExpires.Location = new System.Drawing.Point(15, 35);
			this.labelDocumentAccessExpires.Name = "labelDocumentAccessExpires";
			this.labelDocumentAccessExpires.Size = new System.Drawing.Size(90, 15);
			this.labelDocumentAccessExpires.TabIndex = 2;
			this.labelDocumentAccessExpires.Text = "File exparation:";
			this.labelDocumentAccessExpires.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelGrantFileAccessTo
			// 
			this.labelGrantFileAccessTo.AutoSize = true;
			this.labelGrantFileAccessTo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelGrantFileAccessTo.Location = new System.Drawing.Point(15, 65);
			this.labelGrantFileAccessTo.Name = "labelGrantFileAccessTo";
			this.labelGrantFileAccessTo.Size = new System.Drawing.Size(115, 15);
			this.labelGrantFileAccessTo.TabIndex = 6;
			this.labelGrantFileAccessTo.Text = "Grant file access to:";
			this.labelGrantFileAccessTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelWatermark
			// 
			this.labelWatermark.AutoSize = true;
			this.labelWatermark.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelWatermark.Location = new System.Drawing.Point(15, 4);
			this.labelWatermark.Name = "labelWatermark";
			this.labelWatermark.Size = new System.Drawing.Size(70, 15);
			this.labelWatermark.TabIndex = 4;
			this.labelWatermark.Text = "Watermark:";
			this.labelWatermark.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox_ProgAccess
			// 
			this.checkBox_ProgAccess.AutoSize = true;
			this.checkBox_ProgAccess.Location = new System.Drawing.Point(216, 59);
			this.checkBox_ProgAccess.Name = "checkBox_ProgAccess";
			this.checkBox_ProgAccess.Size = new System.Drawing.Size(128, 17);
			this.checkBox_ProgAccess.TabIndex = 40;
			this.checkBox_ProgAccess.Text = "Programmatic Access";
			this.checkBox_ProgAccess.UseVisualStyleBackColor = true;
			this.checkBox_ProgAccess.CheckedChanged += new System.EventHandler(this.CheckBox_ProgAccess_CheckedChanged);
			// 
			// checkBox_Spotlight
			// 
			this.checkBox_Spotlight.AutoSize = true;
			this.checkBox_Spotlight.Location = new System.Drawing.Point(137, 59);
			this.checkBox_Spotlight.Name = "checkBox_Spotlight";
			this.checkBox_Spotlight.Size = new System.Drawing.Size(67, 17);
			this.checkBox_Spotlight.TabIndex = 35;
			this.checkBox_Spotlight.Text = "Spotlight";
			this.checkBox_Spotlight.UseVisualStyleBackColor = true;
			this.checkBox_Spotlight.CheckedChanged += new System.EventHandler(this.CheckBox_Spotlight_CheckedChanged);
			// 
			// checkBox_Print
			// 
			this.checkBox_Print.AutoSize = true;
			this.checkBox_Print.Location = new System.Drawing.Point(137, 36);
			this.checkBox_Print.Name = "checkBox_Print";
			this.checkBox_Print.Size = new System.Drawing.Size(47, 17);
			this.checkBox_Print.TabIndex = 20;
			this.checkBox_Print.Text = "Print";
			this.checkBox_Print.UseVisualStyleBackColor = true;
			this.checkBox_Print.CheckedChanged += new System.EventHandler(this.CheckBox_Print_CheckedChanged);
			// 
			// checkBox_Edit
			// 
			this.checkBox_Edit.AutoSize = true;
			this.checkBox_Edit.Location = new System.Drawing.Point(206, 36);
			this.checkBox_Edit.Name = "checkBox_Edit";
			this.checkBox_Edit.Size = new System.Drawing.Size(44, 17);
			this.checkBox_Edit.TabIndex = 25;
			this.checkBox_Edit.Text = "Edit";
			this.checkBox_Edit.UseVisualStyleBackColor = true;
			this.checkBox_Edit.CheckedChanged += new System.EventHandler(this.CheckBox_Edit_CheckedChanged);
			// 
			// panelCustomRights
			// 
			this.panelCustomRights.Controls.Add(this.checkBox_ProgAccess);
			this.panelCustomRights.Controls.Add(this.comboBoxDownloadStyle);
			this.panelCustomRights.Controls.Add(this.checkBox_Spotlight);
			this.panelCustomRights.Controls.Add(this.labelDownload);
			this.panelCustomRights.Controls.Add(this.checkBox_Print);
			this.panelCustomRights.Controls.Add(this.checkBox_Edit);
			this.panelCustomRights.Controls.Add(this.checkBox_CopyPaste);
			this.panelCustomRights.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCustomRights.Location = new System.Drawing.Point(0, 55);
			this.panelCustomRights.Name = "panelCustomRights";
			this.panelCustomRights.Size = new System.Drawing.Size(472, 78);
			this.panelCustomRights.TabIndex = 17;
			this.panelCustomRights.Visible = false;
			// 
			// comboBoxDownloadStyle
			// 
			this.comboBoxDownloadStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.comboBoxDownloadStyle.FormattingEnabled = true;
			this.comboBoxDownloadStyle.Items.AddRange(new object[] {
            "On",
            "Off "});
			this.comboBoxDownloadStyle.Location = new System.Drawing.Point(136, 3);
			this.comboBoxDownloadStyle.Name = "comboBoxDownloadStyle";
			this.comboBoxDownloadStyle.Size = new System.Drawing.Size(208, 23);
			this.comboBoxDownloadStyle.TabIndex = 15;
			this.comboBoxDownloadStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxDownloadStyle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBox_KeyPress);
			this.comboBoxDownloadStyle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.comboBoxDownloadStyle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			this.comboBoxDownloadStyle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			// 
			// labelDownload
			// 
			this.labelDownload.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelDownload.Location = new System.Drawing.Point(15, 3);
			this.labelDownload.Name = "labelDownload";
			this.labelDownload.Size = new System.Drawing.Size(115, 21);
			this.labelDownload.TabIndex = 5;
			this.labelDownload.Text = "Download:";
			this.labelDownload.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// checkBox_CopyPaste
			// 
			this.checkBox_CopyPaste.AutoSize = true;
			this.checkBox_CopyPaste.Location = new System.Drawing.Point(264, 36);
			this.checkBox_CopyPaste.Name = "checkBox_CopyPaste";
			this.checkBox_CopyPaste.Size = new System.Drawing.Size(80, 17);
			this.checkBox_CopyPaste.TabIndex = 30;
			this.checkBox_CopyPaste.Text = "Copy-Paste";
			this.checkBox_CopyPaste.UseVisualStyleBackColor = true;
			this.checkBox_CopyPaste.CheckedChanged += new System.EventHandler(this.CheckBox_CopyPaste_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.labelUnsupportedPermDisableMessage);
			this.panel1.Controls.Add(this.userPermissionTemplates);
			this.panel1.Controls.Add(this.labelUserPermissions);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(472, 55);
			this.panel1.TabIndex = 16;
			// 
			// labelUnsupportedPermDisableMessage
			// 
			this.labelUnsupportedPermDisableMessage.AutoSize = true;
			this.labelUnsupportedPermDisableMessage.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelUnsupportedPermDisableMessage.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.labelUnsupportedPermDisableMessage.Location = new System.Drawing.Point(15, 1);
			this.labelUnsupportedPermDisableMessage.Name = "labelUnsupportedPermDisableMessage";
			this.labelUnsupportedPermDisableMessage.Size = new System.Drawing.Size(331, 15);
			this.labelUnsupportedPermDisableMessage.TabIndex = 12;
			this.labelUnsupportedPermDisableMessage.Text = "This file type can only be sent with \'Full access\' permission.";
			this.labelUnsupportedPermDisableMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelUnsupportedPermDisableMessage.Visible = false;
			// 
			// userPermissionTemplates
			// 
			this.userPermissionTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.userPermissionTemplates.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.userPermissionTemplates.FormattingEnabled = true;
			this.userPermissionTemplates.GroupMember = "";
			this.userPermissionTemplates.Location = new System.Drawing.Point(136, 27);
			this.userPermissionTemplates.Name = "userPermissionTemplates";
			this.userPermissionTemplates.Size = new System.Drawing.Size(208, 22);
			this.userPermissionTemplates.TabIndex = 11;
			this.userPermissionTemplates.SelectedIndexChanged += new System.EventHandler(this.UserPermissionTemplates_SelectedIndexChanged);
			this.userPermissionTemplates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.userPermissionTemplates.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComboBox_KeyPress);
			this.userPermissionTemplates.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyEvent);
			this.userPermissionTemplates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			this.userPermissionTemplates.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ComboBox_MouseEvent);
			// 
			// labelUserPermissions
			// 
			this.labelUserPermissions.AutoSize = true;
			this.labelUserPermissions.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.labelUserPermissions.Location = new System.Drawing.Point(15, 27);
			this.labelUserPermissions.Name = "labelUserPermissions";
			this.labelUserPermissions.Size = new System.Drawing.Size(74, 15);
			this.labelUserPermissions.TabIndex = 1;
			this.labelUserPermissions.Text = "Permission:";
			this.labelUserPermissions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tipPermission
			// 
			this.tipPermission.AutomaticDelay = 100;
			this.tipPermission.AutoPopDelay = 5000;
			this.tipPermission.InitialDelay = 100;
			this.tipPermission.ReshowDelay = 100;
			// 
			// RecipientPermissionsControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panelCustomRights);
			this.Controls.Add(this.panel1);
			this.Name = "RecipientPermissionsControl";
			this.Size = new System.Drawing.Size(472, 256);
			this.Load += new System.EventHandler(this.RecipientPermissionsControl_Load);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panelCustomRights.ResumeLayout(false);
			this.panelCustomRights.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
