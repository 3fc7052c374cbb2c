using System.Drawing;
using System.Windows.Forms;

namespace GarbeVik.Forms.SendProtectedPrompt
{
    partial class SendProtectedPrompt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label protectAttachmentLabel;
        private System.Windows.Forms.LinkLabel managePermissionsLink;
        private System.Windows.Forms.Button protectButton;
        private System.Windows.Forms.Button unProtectButton;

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

        /// <summary>
        /// Initializes form components and layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.protectAttachmentLabel = new System.Windows.Forms.Label();
            this.managePermissionsLink = new System.Windows.Forms.LinkLabel();
            this.protectButton = new System.Windows.Forms.Button();
            this.unProtectButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // protectAttachmentLabel
            // 
            this.protectAttachmentLabel.AccessibleDescription = "Protect your attachments with DalmeDex?";
            this.protectAttachmentLabel.AccessibleName = "protectAttachmentLabel";
            this.protectAttachmentLabel.AutoSize = true;
            this.protectAttachmentLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular,
                                                                        System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.protectAttachmentLabel.Location = new System.Drawing.Point(22, 22);
            this.protectAttachmentLabel.Name = "protectAttachmentLabel";
            this.protectAttachmentLabel.Size = new System.Drawing.Size(232, 15);
            this.protectAttachmentLabel.TabIndex = 0;
            this.protectAttachmentLabel.Text = "Protect your attachments with DalmeDex?";
            // 
            // managePermissionsLink
            // 
            this.managePermissionsLink.AccessibleDescription = "Opens up a settings form to manage user permissions";
            this.managePermissionsLink.AccessibleName = "managePermissionsLink";
            this.managePermissionsLink.AutoSize = true;
            this.managePermissionsLink.Location = new System.Drawing.Point(22, 104);
            this.managePermissionsLink.Name = "managePermissionsLink";
            this.managePermissionsLink.Size = new System.Drawing.Size(103, 13);
            this.managePermissionsLink.TabIndex = 1;
            this.managePermissionsLink.TabStop = true;
            this.managePermissionsLink.Text = "Manage permissions";
            // 
            // protectButton
            // 
            this.protectButton.AccessibleDescription = "Button that when clicked, will send the email protected";
            this.protectButton.AccessibleName = "protectButton";
            this.protectButton.BackColor = System.Drawing.SystemColors.Control;
            this.protectButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.protectButton.FlatAppearance.BorderSize = 0;
            this.protectButton.Location = new System.Drawing.Point(272, 99);
            this.protectButton.Margin = new System.Windows.Forms.Padding(0);
            this.protectButton.Name = "protectButton";
            this.protectButton.Size = new System.Drawing.Size(96, 23);
            this.protectButton.TabIndex = 0;
            this.protectButton.Text = "Send Protected";
            this.protectButton.UseVisualStyleBackColor = false;
            // 
            // unProtectButton
            // 
            this.unProtectButton.AccessibleDescription = "Button that when clicked, will send the email unprotected";
            this.unProtectButton.AccessibleName = "unProtectButton";
            this.unProtectButton.BackColor = System.Drawing.SystemColors.Control;
            this.unProtectButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.unProtectButton.Location = new System.Drawing.Point(371, 99);
            this.unProtectButton.Name = "unProtectButton";
            this.unProtectButton.Size = new System.Drawing.Size(104, 23);
            this.unProtectButton.TabIndex = 3;
            this.unProtectButton.Text = "Send Unprotected";
            this.unProtectButton.UseVisualStyleBackColor = false;
            // 
            // SendProtectedPrompt
            // 
            this.AccessibleDescription = "A prompt asking if user wants to send protected or not";
            this.AccessibleName = "SendProtectedPrompt";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(493, 167);
            this.ControlBox = false;
            this.Controls.Add(this.unProtectButton);
            this.Controls.Add(this.protectButton);
            this.Controls.Add(this.managePermissionsLink);
            this.Controls.Add(this.protectAttachmentLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SendProtectedPrompt";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DalmeDex Outlook Plugin";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
