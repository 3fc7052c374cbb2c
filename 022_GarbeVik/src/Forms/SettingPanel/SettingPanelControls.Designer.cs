namespace GarbeVik.Forms.SettingPanel
{
    partial class SettingPanelControls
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            emailsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            syncEmailLabel = new System.Windows.Forms.Label();
            alwaysSendProtectedCheckBox = new System.Windows.Forms.CheckBox();
            protectFilesLabel = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // emailsCheckedListBox
            // 
            emailsCheckedListBox.AccessibleDescription = global::GarbeVik.Properties.Resources.SelectAccounts;
            emailsCheckedListBox.AccessibleName = "emailsCheckedListBox";
            emailsCheckedListBox.BackColor = System.Drawing.SystemColors.Control;
            emailsCheckedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            emailsCheckedListBox.CheckOnClick = true;
            emailsCheckedListBox.FormattingEnabled = true;
            emailsCheckedListBox.Location = new System.Drawing.Point(16, 140);
            emailsCheckedListBox.Name = "emailsCheckedListBox";
            emailsCheckedListBox.Size = new System.Drawing.Size(230, 60);
            emailsCheckedListBox.TabIndex = 4;
            // 
            // syncEmailLabel
            // 
            syncEmailLabel.AccessibleDescription = global::GarbeVik.Properties.Resources.SelectAccounts;
            syncEmailLabel.AccessibleName = "syncEmailLabel";
            syncEmailLabel.AutoSize = true;
            syncEmailLabel.Location = new System.Drawing.Point(13, 115);
            syncEmailLabel.Name = "syncEmailLabel";
            syncEmailLabel.Size = new System.Drawing.Size(199, 13);
            syncEmailLabel.TabIndex = 5;
            syncEmailLabel.Text = global::GarbeVik.Properties.Resources.SelectAccounts;
            // 
            // alwaysSendProtectedCheckBox
            // 
            alwaysSendProtectedCheckBox.AccessibleDescription = global::GarbeVik.Properties.Resources.AlwaysPromptToProtect;
            alwaysSendProtectedCheckBox.AccessibleName = "alwaysSendProtectedCheckBox";
            alwaysSendProtectedCheckBox.AutoSize = true;
            alwaysSendProtectedCheckBox.Location = new System.Drawing.Point(16, 55);
            alwaysSendProtectedCheckBox.Name = "alwaysSendProtectedCheckBox";
            alwaysSendProtectedCheckBox.Size = new System.Drawing.Size(230, 17);
            alwaysSendProtectedCheckBox.TabIndex = 6;
            alwaysSendProtectedCheckBox.Text = global::GarbeVik.Properties.Resources.AlwaysPromptToProtect;
            alwaysSendProtectedCheckBox.UseVisualStyleBackColor = true;
            // 
            // protectFilesLabel
            // 
            protectFilesLabel.AccessibleName = "protectFilesLabel";
            protectFilesLabel.AutoSize = true;
            protectFilesLabel.Location = new System.Drawing.Point(13, 29);
            protectFilesLabel.Name = "protectFilesLabel";
            protectFilesLabel.Size = new System.Drawing.Size(293, 13);
            protectFilesLabel.TabIndex = 7;
            // 
            // SettingPanelControls
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(protectFilesLabel);
            Controls.Add(alwaysSendProtectedCheckBox);
            Controls.Add(syncEmailLabel);
            Controls.Add(emailsCheckedListBox);
            Name = "SettingPanelControls";
            Size = new System.Drawing.Size(352, 222);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckedListBox emailsCheckedListBox;
        private System.Windows.Forms.Label syncEmailLabel;
        private System.Windows.Forms.CheckBox alwaysSendProtectedCheckBox;
        private System.Windows.Forms.Label protectFilesLabel;

        public System.Windows.Forms.CheckBox AlwaysSendProtectedCheckBox
        {
            get { return alwaysSendProtectedCheckBox; }
            set { alwaysSendProtectedCheckBox = value; }
        }

        public
        System.Windows.Forms.CheckedListBox EmailsCheckedListBox
        {
            get { return emailsCheckedListBox; }
            set { emailsCheckedListBox = value; }
        }
    }
}
