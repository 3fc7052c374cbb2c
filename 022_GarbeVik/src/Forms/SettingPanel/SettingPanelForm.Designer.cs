namespace GarbeVik.Forms.SettingPanel
{
    partial class SettingPanelForm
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
            if (disposing && (streamDisposable != null))
            {
                streamDisposable.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new System.Windows.Forms.Label();
            saveButton = new System.Windows.Forms.Button();
            closeButton = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(420, 2);
            label1.TabIndex = 9;
            // 
            // saveButton
            // 
            saveButton.AccessibleDescription = "Save Settings";
            saveButton.AccessibleName = "saveButton";
            saveButton.Enabled = false;
            saveButton.Location = new System.Drawing.Point(276, 38);
            saveButton.Name = "saveButton";
            saveButton.Size = new System.Drawing.Size(75, 23);
            saveButton.TabIndex = 10;
            saveButton.Text = "Save";
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += SaveButton_Click;
            // 
            // closeButton
            // 
            closeButton.AccessibleDescription = "Leave Setting Panel Without Saving";
            closeButton.AccessibleName = "closeButton";
            closeButton.Location = new System.Drawing.Point(357, 38);
            closeButton.Name = "closeButton";
            closeButton.Size = new System.Drawing.Size(75, 23);
            closeButton.TabIndex = 11;
            closeButton.Text = "Close";
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += CloseButton_Click;
            // 
            // SettingPanelForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(444, 73);
            Controls.Add(closeButton);
            Controls.Add(saveButton);
            Controls.Add(label1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "SettingPanelForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "DalmeDex Outlook Plugin";
            Load += SettingPanelForm_Load;
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button closeButton;

        public System.Windows.Forms.Button SaveButton
        {
            get { return saveButton; }
            set { saveButton = value; }
        }

        public System.Windows.Forms.Button CloseButton
        {
            get { return closeButton; }
            set { closeButton = value; }
        }
    }
}
