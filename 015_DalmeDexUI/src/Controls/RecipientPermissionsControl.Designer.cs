namespace DalmeDex.UI.Controls
{
    partial class RecipientPermissionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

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
            this.userPermissionTemplates = new PermissionsTemplateComboBox();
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
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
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
            this.comboBoxDocumentAccessExpires.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_DrawItem);
            this.comboBoxDocumentAccessExpires.SelectedIndexChanged += new System.EventHandler(this.comboBoxDocumentAccessExpires_SelectedIndexChanged);
            this.comboBoxDocumentAccessExpires.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxDocumentAccessExpires.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBoxDocumentAccessExpires.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxDocumentAccessExpires.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
            this.comboBoxDocumentAccessExpires.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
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
            this.comboBoxWatermark.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_DrawItem);
            this.comboBoxWatermark.SelectedIndexChanged += new System.EventHandler(this.comboBoxWatermark_SelectedIndexChanged);
            this.comboBoxWatermark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxWatermark.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBoxWatermark.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxWatermark.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
            this.comboBoxWatermark.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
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
            this.comboBoxGrantAccessTo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBox_DrawItem);
            this.comboBoxGrantAccessTo.SelectedIndexChanged += new System.EventHandler(this.comboBoxGrantAccessTo_SelectedIndexChanged);
            this.comboBoxGrantAccessTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxGrantAccessTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBoxGrantAccessTo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxGrantAccessTo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
            this.comboBoxGrantAccessTo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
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
            this.checkBox_ProgAccess.CheckedChanged += new System.EventHandler(this.checkBox_ProgAccess_CheckedChanged);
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
            this.checkBox_Spotlight.CheckedChanged += new System.EventHandler(this.checkBox_Spotlight_CheckedChanged);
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
            this.checkBox_Print.CheckedChanged += new System.EventHandler(this.checkBox_Print_CheckedChanged);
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
            this.checkBox_Edit.CheckedChanged += new System.EventHandler(this.checkBox_Edit_CheckedChanged);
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
            this.comboBoxDownloadStyle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxDownloadStyle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.comboBoxDownloadStyle.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.comboBoxDownloadStyle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
            this.comboBoxDownloadStyle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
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
            this.checkBox_CopyPaste.CheckedChanged += new System.EventHandler(this.checkBox_CopyPaste_CheckedChanged);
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
            this.userPermissionTemplates.SelectedIndexChanged += new System.EventHandler(this.userPermissionTemplates_SelectedIndexChanged);
            this.userPermissionTemplates.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.userPermissionTemplates.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            this.userPermissionTemplates.KeyUp += new System.Windows.Forms.KeyEventHandler(this.comboBox_KeyEvent);
            this.userPermissionTemplates.MouseDown += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
            this.userPermissionTemplates.MouseUp += new System.Windows.Forms.MouseEventHandler(this.comboBox_MouseEvent);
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

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox comboBoxDocumentAccessExpires;
        private System.Windows.Forms.ComboBox comboBoxWatermark;
        private System.Windows.Forms.ComboBox comboBoxGrantAccessTo;
        private System.Windows.Forms.Label labelDocumentAccessExpires;
        private System.Windows.Forms.Label labelGrantFileAccessTo;
        private System.Windows.Forms.Label labelWatermark;
        private System.Windows.Forms.CheckBox checkBox_ProgAccess;
        private System.Windows.Forms.CheckBox checkBox_Spotlight;
        private System.Windows.Forms.CheckBox checkBox_Print;
        private System.Windows.Forms.CheckBox checkBox_Edit;
        private System.Windows.Forms.Panel panelCustomRights;
        private System.Windows.Forms.CheckBox checkBox_CopyPaste;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBoxDownloadStyle;
        private System.Windows.Forms.Label labelUserPermissions;
        private System.Windows.Forms.Label labelDownload;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private PermissionsTemplateComboBox userPermissionTemplates;
        private System.Windows.Forms.ToolTip tipPermission;
        private System.Windows.Forms.Label labelUnsupportedPermDisableMessage;
    }
}
