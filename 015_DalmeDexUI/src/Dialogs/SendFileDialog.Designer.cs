using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DalmeDex.UI.Common;
using DalmeDex.UI.Controls;

namespace DalmeDex.UI.Dialogs
{
    partial class SendFileDialog
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toLabel = new System.Windows.Forms.Label();
            this.recipientsBox = new DalmeDex.UI.Controls.RecipientsBox();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.subjectBox = new System.Windows.Forms.TextBox();
            this.imgFileIcon = new System.Windows.Forms.PictureBox();
            this.lblFilename = new System.Windows.Forms.Label();
            this.messageTextBox = new DalmeDex.UI.Controls.AdvancedTextbox();
            this.buttonManageRecipientsPermissions = new System.Windows.Forms.Button();
            this.RequireSignInBox = new System.Windows.Forms.CheckBox();
            this.frame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFileIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // startButton
            // 
            this.startButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.startButton.Location = new System.Drawing.Point(442, 428);
            this.startButton.Size = new System.Drawing.Size(76, 23);
            this.startButton.Text = "Send";
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cancelButton.Location = new System.Drawing.Point(351, 428);
            this.cancelButton.Size = new System.Drawing.Size(76, 23);
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click_1);
            // 
            // frame
            // 
            this.frame.Controls.Add(this.RequireSignInBox);
            this.frame.Controls.Add(this.buttonManageRecipientsPermissions);
            this.frame.Controls.Add(this.messageTextBox);
            this.frame.Controls.Add(this.lblFilename);
            this.frame.Controls.Add(this.imgFileIcon);
            this.frame.Controls.Add(this.subjectBox);
            this.frame.Controls.Add(this.subjectLabel);
            this.frame.Controls.Add(this.recipientsBox);
            this.frame.Controls.Add(this.toLabel);
            this.frame.Location = new System.Drawing.Point(0, -6);
            this.frame.Size = new System.Drawing.Size(540, 422);
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.toLabel.Location = new System.Drawing.Point(20, 75);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(23, 16);
            this.toLabel.TabIndex = 16;
            this.toLabel.Text = "To";
            // 
            // recipientsBox
            // 
            this.recipientsBox.BackColor = System.Drawing.Color.White;
            this.recipientsBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.recipientsBox.CanUseAutoComplete = false;
            this.recipientsBox.DefaultText = "Enter email addresses";
            this.recipientsBox.Location = new System.Drawing.Point(22, 93);
            this.recipientsBox.Margin = new System.Windows.Forms.Padding(0);
            this.recipientsBox.Name = "recipientsBox";
            this.recipientsBox.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.recipientsBox.ShowAdGroups = false;
            this.recipientsBox.Size = new System.Drawing.Size(496, 74);
            this.recipientsBox.TabIndex = 17;
            // 
            // subjectLabel
            // 
            this.subjectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.subjectLabel.Location = new System.Drawing.Point(20, 182);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(125, 16);
            this.subjectLabel.TabIndex = 18;
            this.subjectLabel.Text = "Personal message";
            // 
            // subjectBox
            // 
            this.subjectBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.subjectBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.subjectBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.subjectBox.Location = new System.Drawing.Point(22, 200);
            this.subjectBox.Name = "subjectBox";
            this.subjectBox.Size = new System.Drawing.Size(496, 21);
            this.subjectBox.TabIndex = 19;
            // 
            // imgFileIcon
            // 
            this.imgFileIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.imgFileIcon.Location = new System.Drawing.Point(22, 36);
            this.imgFileIcon.Name = "imgFileIcon";
            this.imgFileIcon.Size = new System.Drawing.Size(16, 16);
            this.imgFileIcon.TabIndex = 22;
            this.imgFileIcon.TabStop = false;
            // 
            // lblFilename
            // 
            this.lblFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFilename.AutoEllipsis = true;
            this.lblFilename.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFilename.Location = new System.Drawing.Point(40, 36);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(303, 16);
            this.lblFilename.TabIndex = 23;
            this.lblFilename.Text = "filename";
            // 
            // messageTextBox
            // 
            this.messageTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.messageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.messageTextBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.messageTextBox.Location = new System.Drawing.Point(22, 232);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.Size = new System.Drawing.Size(496, 126);
            this.messageTextBox.TabIndex = 24;
            this.messageTextBox.VScrollbarDisplayThreshold = 10;
            // 
            // buttonManageRecipientsPermissions
            // 
            this.buttonManageRecipientsPermissions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonManageRecipientsPermissions.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonManageRecipientsPermissions.Location = new System.Drawing.Point(312, 367);
            this.buttonManageRecipientsPermissions.Name = "buttonManageRecipientsPermissions";
            this.buttonManageRecipientsPermissions.Size = new System.Drawing.Size(206, 23);
            this.buttonManageRecipientsPermissions.TabIndex = 26;
            this.buttonManageRecipientsPermissions.Text = "Manage recipients permissions";
            this.buttonManageRecipientsPermissions.UseVisualStyleBackColor = true;
            this.buttonManageRecipientsPermissions.Click += new System.EventHandler(this.buttonManageRecipientsPermissions_Click);
            // 
            // RequireSignInBox
            // 
            this.RequireSignInBox.AutoSize = true;
            this.RequireSignInBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.RequireSignInBox.Location = new System.Drawing.Point(23, 370);
            this.RequireSignInBox.Name = "RequireSignInBox";
            this.RequireSignInBox.Size = new System.Drawing.Size(180, 19);
            this.RequireSignInBox.TabIndex = 27;
            this.RequireSignInBox.Text = "Require recipients to sign in";
            this.RequireSignInBox.UseVisualStyleBackColor = true;
            this.RequireSignInBox.CheckedChanged += new System.EventHandler(this.requireSignInBox_CheckedChanged);
            // 
            // SendFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 461);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "SendFileDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Send a Protected File";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SendFileDialog_FormClosed);
            this.Load += new System.EventHandler(this.SendFileDialog_Load);
            this.frame.ResumeLayout(false);
            this.frame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgFileIcon)).EndInit();
            this.ResumeLayout(false);

        }

        private Label toLabel;
        private RecipientsBox recipientsBox;
        private Label subjectLabel;
        private TextBox subjectBox;
        private Label lblFilename;
        private PictureBox imgFileIcon;
        private AdvancedTextbox messageTextBox;
        private Button buttonManageRecipientsPermissions;
        private CheckBox RequireSignInBox;
    }
}
