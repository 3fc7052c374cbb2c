using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.UI.Controls
{
    partial class OutlookPreferencesControl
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
            this.chbAlwaysAskBeforeSending = new System.Windows.Forms.CheckBox();
            this.reminderSettingsControl = new DalmeDex.UI.Controls.OutlookReminderSettingsControl();
            this.SuspendLayout();
            // 
            // chbAlwaysAskBeforeSending
            // 
            this.chbAlwaysAskBeforeSending.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chbAlwaysAskBeforeSending.BackColor = System.Drawing.Color.Transparent;
            this.chbAlwaysAskBeforeSending.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbAlwaysAskBeforeSending.Location = new System.Drawing.Point(6, 135);
            this.chbAlwaysAskBeforeSending.Name = "chbAlwaysAskBeforeSending";
            this.chbAlwaysAskBeforeSending.Size = new System.Drawing.Size(120, 17);
            this.chbAlwaysAskBeforeSending.TabIndex = 16;
            this.chbAlwaysAskBeforeSending.Text = "Ask before sending";
            this.chbAlwaysAskBeforeSending.UseVisualStyleBackColor = false;
            this.chbAlwaysAskBeforeSending.CheckedChanged += new System.EventHandler(this.chbAlwaysAskBeforeSending_CheckedChanged);
            // 
            // reminderSettingsControl
            // 
            this.reminderSettingsControl.AboveSizeInMB = 5;
            this.reminderSettingsControl.AutoSize = true;
            this.reminderSettingsControl.BackColor = System.Drawing.Color.Transparent;
            this.reminderSettingsControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.reminderSettingsControl.Location = new System.Drawing.Point(3, 0);
            this.reminderSettingsControl.Name = "reminderSettingsControl";
            this.reminderSettingsControl.Size = new System.Drawing.Size(243, 129);
            this.reminderSettingsControl.TabIndex = 15;
            this.reminderSettingsControl.WhenToSend = WhenToSendWithDalmeDex.ExternalRecipientsOnly;
            // 
            // OutlookPreferencesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chbAlwaysAskBeforeSending);
            this.Controls.Add(this.reminderSettingsControl);
            this.Name = "OutlookPreferencesControl";
            this.Size = new System.Drawing.Size(246, 158);
            this.Load += new System.EventHandler(this.OutlookPreferencesControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private OutlookReminderSettingsControl reminderSettingsControl;
        private System.Windows.Forms.CheckBox chbAlwaysAskBeforeSending;
    }
}
