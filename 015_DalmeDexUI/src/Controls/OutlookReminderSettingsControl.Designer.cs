namespace DalmeDex.UI.Controls
{
    partial class OutlookReminderSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.radioEveryMail = new System.Windows.Forms.RadioButton();
            this.radioWhenAttachments = new System.Windows.Forms.RadioButton();
            this.radioDontUse = new System.Windows.Forms.RadioButton();
            this.chbExternalRecipients = new System.Windows.Forms.CheckBox();
            this.chbFileSizeAbove = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.txtAboveMB = new DalmeDex.UI.Extra.NumericTextBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioEveryMail
            // 
            this.radioEveryMail.AutoSize = true;
            this.radioEveryMail.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.radioEveryMail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.radioEveryMail.Location = new System.Drawing.Point(3, 3);
            this.radioEveryMail.Name = "radioEveryMail";
            this.radioEveryMail.Size = new System.Drawing.Size(211, 19);
            this.radioEveryMail.TabIndex = 5;
            this.radioEveryMail.Text = "On every email with attachments";
            this.radioEveryMail.UseVisualStyleBackColor = true;
            this.radioEveryMail.CheckedChanged += new System.EventHandler(this.radioOption_CheckedChanged);
            // 
            // radioWhenAttachments
            // 
            this.radioWhenAttachments.AutoSize = true;
            this.radioWhenAttachments.Checked = true;
            this.radioWhenAttachments.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.radioWhenAttachments.Location = new System.Drawing.Point(3, 28);
            this.radioWhenAttachments.Name = "radioWhenAttachments";
            this.radioWhenAttachments.Size = new System.Drawing.Size(214, 19);
            this.radioWhenAttachments.TabIndex = 6;
            this.radioWhenAttachments.TabStop = true;
            this.radioWhenAttachments.Text = "On email with attachments when:";
            this.radioWhenAttachments.UseVisualStyleBackColor = true;
            this.radioWhenAttachments.CheckedChanged += new System.EventHandler(this.radioOption_CheckedChanged);
            // 
            // radioDontUse
            // 
            this.radioDontUse.AutoSize = true;
            this.radioDontUse.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.radioDontUse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.radioDontUse.Location = new System.Drawing.Point(3, 103);
            this.radioDontUse.Name = "radioDontUse";
            this.radioDontUse.Size = new System.Drawing.Size(228, 19);
            this.radioDontUse.TabIndex = 7;
            this.radioDontUse.Text = "Only when clicking 'Send Protected'";
            this.radioDontUse.UseVisualStyleBackColor = true;
            this.radioDontUse.CheckedChanged += new System.EventHandler(this.radioOption_CheckedChanged);
            // 
            // chbExternalRecipients
            // 
            this.chbExternalRecipients.AutoSize = true;
            this.chbExternalRecipients.Checked = true;
            this.chbExternalRecipients.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbExternalRecipients.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chbExternalRecipients.Location = new System.Drawing.Point(26, 53);
            this.chbExternalRecipients.Name = "chbExternalRecipients";
            this.chbExternalRecipients.Size = new System.Drawing.Size(188, 19);
            this.chbExternalRecipients.TabIndex = 8;
            this.chbExternalRecipients.Text = "Sending to external recipients";
            this.chbExternalRecipients.UseVisualStyleBackColor = true;
            this.chbExternalRecipients.CheckedChanged += new System.EventHandler(this.chbExternalRecipients_CheckedChanged);
            // 
            // chbFileSizeAbove
            // 
            this.chbFileSizeAbove.AutoSize = true;
            this.chbFileSizeAbove.Checked = true;
            this.chbFileSizeAbove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbFileSizeAbove.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chbFileSizeAbove.Location = new System.Drawing.Point(3, 3);
            this.chbFileSizeAbove.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.chbFileSizeAbove.Name = "chbFileSizeAbove";
            this.chbFileSizeAbove.Size = new System.Drawing.Size(125, 19);
            this.chbFileSizeAbove.TabIndex = 9;
            this.chbFileSizeAbove.Text = "Any file size above";
            this.chbFileSizeAbove.UseVisualStyleBackColor = true;
            this.chbFileSizeAbove.CheckedChanged += new System.EventHandler(this.chbFileSizeAbove_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.Location = new System.Drawing.Point(165, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 4, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 15);
            this.label1.TabIndex = 11;
            this.label1.Text = "MB";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.chbFileSizeAbove);
            this.flowLayoutPanel1.Controls.Add(this.txtAboveMB);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(23, 75);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(350, 29);
            this.flowLayoutPanel1.TabIndex = 12;
            // 
            // txtAboveMB
            // 
            this.txtAboveMB.AllowNegative = false;
            this.txtAboveMB.AllowSpace = false;
            this.txtAboveMB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtAboveMB.Location = new System.Drawing.Point(131, 1);
            this.txtAboveMB.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.txtAboveMB.MaxLength = 4;
            this.txtAboveMB.Name = "txtAboveMB";
            this.txtAboveMB.Size = new System.Drawing.Size(31, 21);
            this.txtAboveMB.TabIndex = 10;
            this.txtAboveMB.Text = "10";
            this.txtAboveMB.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAboveMB.TextChanged += new System.EventHandler(this.txtAboveMB_TextChanged);
            // 
            // OutlookReminderSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.chbExternalRecipients);
            this.Controls.Add(this.radioDontUse);
            this.Controls.Add(this.radioWhenAttachments);
            this.Controls.Add(this.radioEveryMail);
            this.Name = "OutlookReminderSettingsControl";
            this.Size = new System.Drawing.Size(376, 132);
            this.Load += new System.EventHandler(this.SettingsControl_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton radioEveryMail;
        private System.Windows.Forms.RadioButton radioWhenAttachments;
        private System.Windows.Forms.RadioButton radioDontUse;
        private System.Windows.Forms.CheckBox chbExternalRecipients;
        private System.Windows.Forms.CheckBox chbFileSizeAbove;
        private System.Windows.Forms.Label label1;
        private DalmeDex.UI.Extra.NumericTextBox txtAboveMB;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
