namespace DalmeDex.UI.Dialogs
{
    partial class PreferencesDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.updateRoomDisplayWorker = new System.ComponentModel.BackgroundWorker();
            this.cancelButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.accountsControl = new DalmeDex.UI.Controls.AccountsControl();
            this.pluginsPreferencesControl = new DalmeDex.UI.Controls.PluginsPreferencesControl();
            this.networkPreferencesControl = new DalmeDex.UI.Controls.NetworkPreferencesControl();
            this.labelNetworkSettings = new DalmeDex.UI.Controls.SettingTabLabel();
            this.labelPlugins = new DalmeDex.UI.Controls.SettingTabLabel();
            this.labelMyAccounts = new DalmeDex.UI.Controls.SettingTabLabel();
            this.labelWorkspaces = new DalmeDex.UI.Controls.SettingTabLabel();
            this.roomSelectionControl = new DalmeDex.UI.Controls.RoomSelectionControl();
            this.updateAllUsersWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = DalmeDex.UI.Properties.Resources.darkpixel;
            this.pictureBox1.Location = new System.Drawing.Point(0, 85);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(557, 1);
            this.pictureBox1.TabIndex = 8;
            this.pictureBox1.TabStop = false;
            // 
            // updateRoomDisplayWorker
            // 
            this.updateRoomDisplayWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.updateRoomDisplayWorker_DoWork);
            this.updateRoomDisplayWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(98, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(80, 27);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Enabled = false;
            this.applyButton.Location = new System.Drawing.Point(184, 8);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(80, 28);
            this.applyButton.TabIndex = 10;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPanel.Controls.Add(this.saveButton);
            this.buttonPanel.Controls.Add(this.applyButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Location = new System.Drawing.Point(276, 445);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(278, 46);
            this.buttonPanel.TabIndex = 11;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(12, 8);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(80, 27);
            this.saveButton.TabIndex = 11;
            this.saveButton.Text = "OK";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // accountsControl
            // 
            this.accountsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.accountsControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.accountsControl.Location = new System.Drawing.Point(0, 87);
            this.accountsControl.Name = "accountsControl";
            this.accountsControl.Size = new System.Drawing.Size(554, 330);
            this.accountsControl.TabIndex = 6;
            this.accountsControl.Visible = false;
            // 
            // pluginsPreferencesControl
            // 
            this.pluginsPreferencesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pluginsPreferencesControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pluginsPreferencesControl.DisableOutlookPlugin = false;
            this.pluginsPreferencesControl.DisablePDFPlugin = false;
            this.pluginsPreferencesControl.DisableWordExcelPowerPointPlugin = false;
            this.pluginsPreferencesControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pluginsPreferencesControl.Location = new System.Drawing.Point(0, 87);
            this.pluginsPreferencesControl.Name = "pluginsPreferencesControl";
            this.pluginsPreferencesControl.Size = new System.Drawing.Size(554, 404);
            this.pluginsPreferencesControl.TabIndex = 5;
            this.pluginsPreferencesControl.Visible = false;
            // 
            // networkPreferencesControl
            // 
            this.networkPreferencesControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.networkPreferencesControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.networkPreferencesControl.Location = new System.Drawing.Point(0, 87);
            this.networkPreferencesControl.Name = "networkPreferencesControl";
            this.networkPreferencesControl.Size = new System.Drawing.Size(554, 404);
            this.networkPreferencesControl.TabIndex = 4;
            this.networkPreferencesControl.Visible = false;
            // 
            // labelNetworkSettings
            // 
            this.labelNetworkSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.labelNetworkSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelNetworkSettings.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.labelNetworkSettings.DefaultImage = null;
            this.labelNetworkSettings.FlatAppearance.BorderSize = 0;
            this.labelNetworkSettings.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelNetworkSettings.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelNetworkSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelNetworkSettings.Font = new System.Drawing.Font("Arial", 11.25F);
            this.labelNetworkSettings.HoverImage = null;
            this.labelNetworkSettings.Location = new System.Drawing.Point(414, 0);
            this.labelNetworkSettings.Name = "labelProxySettings";
            this.labelNetworkSettings.SelectedImage = null;
            this.labelNetworkSettings.Size = new System.Drawing.Size(138, 86);
            this.labelNetworkSettings.TabIndex = 3;
            this.labelNetworkSettings.TabName = null;
            this.labelNetworkSettings.TabStop = true;
            this.labelNetworkSettings.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelNetworkSettings.UserControl = null;
            this.labelNetworkSettings.UseVisualStyleBackColor = false;
            // 
            // labelPlugins
            // 
            this.labelPlugins.Appearance = System.Windows.Forms.Appearance.Button;
            this.labelPlugins.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelPlugins.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.labelPlugins.DefaultImage = null;
            this.labelPlugins.FlatAppearance.BorderSize = 0;
            this.labelPlugins.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelPlugins.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelPlugins.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelPlugins.Font = new System.Drawing.Font("Arial", 11.25F);
            this.labelPlugins.HoverImage = null;
            this.labelPlugins.Location = new System.Drawing.Point(276, 0);
            this.labelPlugins.Name = "labelPlugins";
            this.labelPlugins.SelectedImage = null;
            this.labelPlugins.Size = new System.Drawing.Size(138, 86);
            this.labelPlugins.TabIndex = 2;
            this.labelPlugins.TabName = null;
            this.labelPlugins.TabStop = true;
            this.labelPlugins.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelPlugins.UserControl = null;
            this.labelPlugins.UseVisualStyleBackColor = false;
            // 
            // labelMyAccounts
            // 
            this.labelMyAccounts.Appearance = System.Windows.Forms.Appearance.Button;
            this.labelMyAccounts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelMyAccounts.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.labelMyAccounts.DefaultImage = null;
            this.labelMyAccounts.FlatAppearance.BorderSize = 0;
            this.labelMyAccounts.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelMyAccounts.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelMyAccounts.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelMyAccounts.Font = new System.Drawing.Font("Arial", 11.25F);
            this.labelMyAccounts.HoverImage = null;
            this.labelMyAccounts.Location = new System.Drawing.Point(138, 0);
            this.labelMyAccounts.Name = "labelMyAccounts";
            this.labelMyAccounts.SelectedImage = null;
            this.labelMyAccounts.Size = new System.Drawing.Size(138, 86);
            this.labelMyAccounts.TabIndex = 1;
            this.labelMyAccounts.TabName = null;
            this.labelMyAccounts.TabStop = true;
            this.labelMyAccounts.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelMyAccounts.UserControl = null;
            this.labelMyAccounts.UseVisualStyleBackColor = false;
            // 
            // labelWorkspaces
            // 
            this.labelWorkspaces.Appearance = System.Windows.Forms.Appearance.Button;
            this.labelWorkspaces.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.labelWorkspaces.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.labelWorkspaces.DefaultImage = null;
            this.labelWorkspaces.FlatAppearance.BorderSize = 0;
            this.labelWorkspaces.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelWorkspaces.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ButtonFace;
            this.labelWorkspaces.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelWorkspaces.Font = new System.Drawing.Font("Arial", 11.25F);
            this.labelWorkspaces.HoverImage = null;
            this.labelWorkspaces.Location = new System.Drawing.Point(0, 0);
            this.labelWorkspaces.Name = "labelWorkspaces";
            this.labelWorkspaces.SelectedImage = null;
            this.labelWorkspaces.Size = new System.Drawing.Size(138, 86);
            this.labelWorkspaces.TabIndex = 0;
            this.labelWorkspaces.TabName = null;
            this.labelWorkspaces.TabStop = true;
            this.labelWorkspaces.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelWorkspaces.UserControl = null;
            this.labelWorkspaces.UseVisualStyleBackColor = false;
            // 
            // roomSelectionControl
            // 
            this.roomSelectionControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.roomSelectionControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.roomSelectionControl.FirstTimeSignIn = false;
            this.roomSelectionControl.Location = new System.Drawing.Point(0, 87);
            this.roomSelectionControl.Margin = new System.Windows.Forms.Padding(4);
            this.roomSelectionControl.Name = "roomSelectionControl";
            this.roomSelectionControl.NewWSMode = false;
            this.roomSelectionControl.Size = new System.Drawing.Size(554, 404);
            this.roomSelectionControl.TabIndex = 7;
            this.roomSelectionControl.Visible = false;
            // 
            // updateAllUsersWorker
            // 
            this.updateAllUsersWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.updateAllUsersWorker_DoWork);
            this.updateAllUsersWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.updateAllUsersWorker_RunWorkerCompleted);
            // 
            // PreferencesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(554, 491);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.accountsControl);
            this.Controls.Add(this.pluginsPreferencesControl);
            this.Controls.Add(this.networkPreferencesControl);
            this.Controls.Add(this.labelNetworkSettings);
            this.Controls.Add(this.labelPlugins);
            this.Controls.Add(this.labelMyAccounts);
            this.Controls.Add(this.labelWorkspaces);
            this.Controls.Add(this.roomSelectionControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferencesDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NewPermissionsDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreferencesDialog_FormClosing);
            this.Load += new System.EventHandler(this.PreferencesDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DalmeDex.UI.Controls.SettingTabLabel labelWorkspaces;
        private DalmeDex.UI.Controls.SettingTabLabel labelMyAccounts;
        private DalmeDex.UI.Controls.SettingTabLabel labelPlugins;
        private DalmeDex.UI.Controls.SettingTabLabel labelNetworkSettings;
        private DalmeDex.UI.Controls.PluginsPreferencesControl pluginsPreferencesControl;
        private DalmeDex.UI.Controls.NetworkPreferencesControl networkPreferencesControl;
        private DalmeDex.UI.Controls.AccountsControl accountsControl;
        private DalmeDex.UI.Controls.RoomSelectionControl roomSelectionControl;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.BackgroundWorker updateRoomDisplayWorker;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button saveButton;
        private System.ComponentModel.BackgroundWorker updateAllUsersWorker;
    }
}
