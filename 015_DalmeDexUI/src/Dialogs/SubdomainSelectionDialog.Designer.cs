namespace DalmeDex.UI.Dialogs
{
    partial class SubdomainSelectionDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonDone = new System.Windows.Forms.Button();
            this.gb_edit_flds = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblFooter = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblImportantTitle = new System.Windows.Forms.Label();
            this.lblAboutThisVersion = new System.Windows.Forms.Label();
            this.cmbSubdomain = new System.Windows.Forms.ComboBox();
            this.lblSubdomain = new System.Windows.Forms.Label();
            this.gb_edit_flds.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDone
            // 
            this.buttonDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDone.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonDone.BackColor = System.Drawing.Color.Transparent;
            this.buttonDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDone.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.buttonDone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonDone.Location = new System.Drawing.Point(433, 290);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Size = new System.Drawing.Size(73, 27);
            this.buttonDone.TabIndex = 21;
            this.buttonDone.Text = "Done";
            this.buttonDone.UseVisualStyleBackColor = false;
            this.buttonDone.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // gb_edit_flds
            // 
            this.gb_edit_flds.BackColor = System.Drawing.Color.Transparent;
            this.gb_edit_flds.Controls.Add(this.flowLayoutPanel1);
            this.gb_edit_flds.Controls.Add(this.lblFooter);
            this.gb_edit_flds.Controls.Add(this.lblDescription);
            this.gb_edit_flds.Controls.Add(this.lblImportantTitle);
            this.gb_edit_flds.Location = new System.Drawing.Point(16, 39);
            this.gb_edit_flds.Name = "gb_edit_flds";
            this.gb_edit_flds.Size = new System.Drawing.Size(490, 230);
            this.gb_edit_flds.TabIndex = 20;
            this.gb_edit_flds.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblSubdomain);
            this.flowLayoutPanel1.Controls.Add(this.cmbSubdomain);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(15, 109);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(455, 46);
            this.flowLayoutPanel1.TabIndex = 9;
            // 
            // lblFooter
            // 
            this.lblFooter.AutoSize = true;
            this.lblFooter.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFooter.Location = new System.Drawing.Point(18, 166);
            this.lblFooter.Name = "lblFooter";
            this.lblFooter.Size = new System.Drawing.Size(334, 17);
            this.lblFooter.TabIndex = 7;
            this.lblFooter.Text = "Manage your accounts in the Preferences window.";
            // 
            // lblDescription
            // 
            this.lblDescription.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.Location = new System.Drawing.Point(18, 67);
            this.lblDescription.MaximumSize = new System.Drawing.Size(452, 55);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(452, 46);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Workspaces are now visible per account only.";
            // 
            // lblImportantTitle
            // 
            this.lblImportantTitle.AutoSize = true;
            this.lblImportantTitle.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblImportantTitle.Location = new System.Drawing.Point(18, 28);
            this.lblImportantTitle.Name = "lblImportantTitle";
            this.lblImportantTitle.Size = new System.Drawing.Size(75, 18);
            this.lblImportantTitle.TabIndex = 5;
            this.lblImportantTitle.Text = "Important";
            // 
            // lblAboutThisVersion
            // 
            this.lblAboutThisVersion.AutoSize = true;
            this.lblAboutThisVersion.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAboutThisVersion.Location = new System.Drawing.Point(15, 14);
            this.lblAboutThisVersion.Name = "lblAboutThisVersion";
            this.lblAboutThisVersion.Size = new System.Drawing.Size(76, 17);
            this.lblAboutThisVersion.TabIndex = 8;
            this.lblAboutThisVersion.Text = "Select site";
            // 
            // cmbSubdomain
            // 
            this.cmbSubdomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubdomain.FormattingEnabled = true;
            this.cmbSubdomain.Location = new System.Drawing.Point(118, 3);
            this.cmbSubdomain.Name = "cmbSubdomain";
            this.cmbSubdomain.Size = new System.Drawing.Size(240, 21);
            this.cmbSubdomain.TabIndex = 4;
            // 
            // lblSubdomain
            // 
            this.lblSubdomain.AutoSize = true;
            this.lblSubdomain.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubdomain.ForeColor = System.Drawing.Color.Black;
            this.lblSubdomain.Location = new System.Drawing.Point(3, 5);
            this.lblSubdomain.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblSubdomain.Name = "lblSubdomain";
            this.lblSubdomain.Size = new System.Drawing.Size(109, 17);
            this.lblSubdomain.TabIndex = 3;
            this.lblSubdomain.Text = "Select account:";
            // 
            // SubdomainSelectionDialog
            // 
            this.AcceptButton = this.buttonDone;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 344);
            this.Controls.Add(this.lblAboutThisVersion);
            this.Controls.Add(this.buttonDone);
            this.Controls.Add(this.gb_edit_flds);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SubdomainSelectionDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DalmeDex for Windows";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SubdomainSelectionDialog_FormClosing);
            this.gb_edit_flds.ResumeLayout(false);
            this.gb_edit_flds.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonDone;
        private System.Windows.Forms.GroupBox gb_edit_flds;
        private System.Windows.Forms.Label lblFooter;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblImportantTitle;
        private System.Windows.Forms.Label lblAboutThisVersion;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblSubdomain;
        private System.Windows.Forms.ComboBox cmbSubdomain;
    }
}
