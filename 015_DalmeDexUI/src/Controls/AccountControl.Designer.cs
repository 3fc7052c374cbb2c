namespace DalmeDex.UI.Controls
{
    partial class AccountControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountControl));
            this.primaryLabel = new System.Windows.Forms.LinkLabel();
            this.serverLabel = new System.Windows.Forms.Label();
            this.signOutLabel = new System.Windows.Forms.LinkLabel();
            this.separatorPictureBox = new System.Windows.Forms.PictureBox();
            this.emailLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.separatorPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // primaryLabel
            // 
            this.primaryLabel.AutoSize = true;
            this.primaryLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.primaryLabel.LinkColor = System.Drawing.Color.FromArgb(2, 105, 200);
            this.primaryLabel.Location = new System.Drawing.Point(326, 36);
            this.primaryLabel.Name = "primaryLabel";
            this.primaryLabel.Size = new System.Drawing.Size(79, 15);
            this.primaryLabel.TabIndex = 0;
            this.primaryLabel.TabStop = true;
            this.primaryLabel.Text = "Sync account";
            this.primaryLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.primaryLabel_LinkClicked);
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSize = true;
            this.serverLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.serverLabel.Location = new System.Drawing.Point(15, 36);
            this.serverLabel.Name = "serverLabel";
            this.serverLabel.Size = new System.Drawing.Size(41, 15);
            this.serverLabel.TabIndex = 1;
            this.serverLabel.Text = "label2";
            // 
            // signOutLabel
            // 
            this.signOutLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.signOutLabel.AutoSize = true;
            this.signOutLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.signOutLabel.LinkColor = System.Drawing.Color.FromArgb(3, 104, 198);
            this.signOutLabel.Location = new System.Drawing.Point(442, 36);
            this.signOutLabel.Name = "signOutLabel";
            this.signOutLabel.Size = new System.Drawing.Size(52, 15);
            this.signOutLabel.TabIndex = 0;
            this.signOutLabel.TabStop = true;
            this.signOutLabel.Text = "Sign out";
            this.signOutLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.signOutLabel_LinkClicked);
            // 
            // separatorPictureBox
            // 
            this.separatorPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("separatorPictureBox.BackgroundImage")));
            this.separatorPictureBox.Location = new System.Drawing.Point(18, 64);
            this.separatorPictureBox.Name = "separatorPictureBox";
            this.separatorPictureBox.Size = new System.Drawing.Size(475, 1);
            this.separatorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.separatorPictureBox.TabIndex = 3;
            this.separatorPictureBox.TabStop = false;
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.emailLabel.ForeColor = System.Drawing.Color.FromArgb(67, 67, 67);
            this.emailLabel.Location = new System.Drawing.Point(15, 12);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new System.Drawing.Size(41, 15);
            this.emailLabel.TabIndex = 4;
            this.emailLabel.Text = "label1";
            // 
            // AccountControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.emailLabel);
            this.Controls.Add(this.separatorPictureBox);
            this.Controls.Add(this.signOutLabel);
            this.Controls.Add(this.serverLabel);
            this.Controls.Add(this.primaryLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccountControl";
            this.Size = new System.Drawing.Size(495, 73);
            ((System.ComponentModel.ISupportInitialize)(this.separatorPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LinkLabel primaryLabel;
        private System.Windows.Forms.Label serverLabel;
        private System.Windows.Forms.LinkLabel signOutLabel;
        private System.Windows.Forms.PictureBox separatorPictureBox;
        private System.Windows.Forms.Label emailLabel;
    }
}
