using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Dialogs
{
    partial class UnsupportedFilesDialog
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox_filesFrame = new System.Windows.Forms.GroupBox();
            this.listBox_Files = new System.Windows.Forms.ListBox();
            this.label_WarningText = new System.Windows.Forms.Label();
            this.gb_Actions = new System.Windows.Forms.GroupBox();
            this.radioButton_Remove = new System.Windows.Forms.RadioButton();
            this.radioButton_Send = new System.Windows.Forms.RadioButton();
            this.button_Send = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.linkLabel_About = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.groupBox_filesFrame.SuspendLayout();
            this.gb_Actions.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.groupBox_filesFrame);
            this.panel1.Controls.Add(this.label_WarningText);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panel1.Location = new System.Drawing.Point(15, 15);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panel1.Size = new System.Drawing.Size(491, 55);
            this.panel1.TabIndex = 1;
            // 
            // groupBox_filesFrame
            // 
            this.groupBox_filesFrame.AutoSize = true;
            this.groupBox_filesFrame.Controls.Add(this.listBox_Files);
            this.groupBox_filesFrame.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_filesFrame.Font = new System.Drawing.Font("Arial", 1F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.groupBox_filesFrame.Location = new System.Drawing.Point(0, 20);
            this.groupBox_filesFrame.Name = "groupBox_filesFrame";
            this.groupBox_filesFrame.Padding = new System.Windows.Forms.Padding(9, 3, 3, 5);
            this.groupBox_filesFrame.Size = new System.Drawing.Size(491, 25);
            this.groupBox_filesFrame.TabIndex = 1;
            this.groupBox_filesFrame.TabStop = false;
            // 
            // listBox_Files
            // 
            this.listBox_Files.BackColor = System.Drawing.SystemColors.Control;
            this.listBox_Files.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox_Files.Dock = System.Windows.Forms.DockStyle.Top;
            this.listBox_Files.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.listBox_Files.FormattingEnabled = true;
            this.listBox_Files.ItemHeight = 15;
            this.listBox_Files.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.listBox_Files.Location = new System.Drawing.Point(9, 5);
            this.listBox_Files.Name = "listBox_Files";
            this.listBox_Files.Size = new System.Drawing.Size(479, 15);
            this.listBox_Files.TabIndex = 0;
            // 
            // label_WarningText
            // 
            this.label_WarningText.AutoSize = true;
            this.label_WarningText.BackColor = System.Drawing.Color.Transparent;
            this.label_WarningText.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_WarningText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_WarningText.Location = new System.Drawing.Point(0, 0);
            this.label_WarningText.Margin = new System.Windows.Forms.Padding(0);
            this.label_WarningText.Name = "label_WarningText";
            this.label_WarningText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.label_WarningText.Size = new System.Drawing.Size(375, 20);
            this.label_WarningText.TabIndex = 0;
            this.label_WarningText.Text = "File permissions for the following file type will be set to ‘full access’:";
            // 
            // gb_Actions
            // 
            this.gb_Actions.BackColor = System.Drawing.Color.Transparent;
            this.gb_Actions.Controls.Add(this.radioButton_Remove);
            this.gb_Actions.Controls.Add(this.radioButton_Send);
            this.gb_Actions.Dock = System.Windows.Forms.DockStyle.Top;
            this.gb_Actions.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.gb_Actions.Location = new System.Drawing.Point(15, 70);
            this.gb_Actions.Margin = new System.Windows.Forms.Padding(0);
            this.gb_Actions.Name = "gb_Actions";
            this.gb_Actions.Padding = new System.Windows.Forms.Padding(5);
            this.gb_Actions.Size = new System.Drawing.Size(491, 89);
            this.gb_Actions.TabIndex = 0;
            this.gb_Actions.TabStop = false;
            this.gb_Actions.Text = "What do you want to do?";
            // 
            // radioButton_Remove
            // 
            this.radioButton_Remove.AutoSize = true;
            this.radioButton_Remove.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButton_Remove.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioButton_Remove.Location = new System.Drawing.Point(5, 49);
            this.radioButton_Remove.Name = "radioButton_Remove";
            this.radioButton_Remove.Padding = new System.Windows.Forms.Padding(6, 5, 0, 6);
            this.radioButton_Remove.Size = new System.Drawing.Size(481, 30);
            this.radioButton_Remove.TabIndex = 2;
            this.radioButton_Remove.TabStop = true;
            this.radioButton_Remove.Text = "Remove these attachments and send the remaining files\u200B";
            this.radioButton_Remove.UseVisualStyleBackColor = true;
            // 
            // radioButton_Send
            // 
            this.radioButton_Send.AutoSize = true;
            this.radioButton_Send.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButton_Send.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioButton_Send.Location = new System.Drawing.Point(5, 19);
            this.radioButton_Send.Name = "radioButton_Send";
            this.radioButton_Send.Padding = new System.Windows.Forms.Padding(6, 5, 0, 6);
            this.radioButton_Send.Size = new System.Drawing.Size(481, 30);
            this.radioButton_Send.TabIndex = 1;
            this.radioButton_Send.TabStop = true;
            this.radioButton_Send.Text = "Send all my attachments";
            this.radioButton_Send.UseVisualStyleBackColor = true;
            // 
            // button_Send
            // 
            this.button_Send.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Send.BackColor = System.Drawing.Color.Transparent;
            this.button_Send.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_Send.Location = new System.Drawing.Point(310, 25);
            this.button_Send.Margin = new System.Windows.Forms.Padding(0);
            this.button_Send.Name = "button_Send";
            this.button_Send.Size = new System.Drawing.Size(83, 29);
            this.button_Send.TabIndex = 2;
            this.button_Send.Text = "&Send";
            this.button_Send.UseVisualStyleBackColor = false;
            this.button_Send.Click += new System.EventHandler(this.button_Send_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_Cancel.Location = new System.Drawing.Point(408, 25);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(0);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(83, 29);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "&Cancel";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // linkLabel_About
            // 
            this.linkLabel_About.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel_About.AutoSize = true;
            this.linkLabel_About.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_About.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkLabel_About.Location = new System.Drawing.Point(-1, 39);
            this.linkLabel_About.Margin = new System.Windows.Forms.Padding(3);
            this.linkLabel_About.Name = "linkLabel_About";
            this.linkLabel_About.Size = new System.Drawing.Size(111, 15);
            this.linkLabel_About.TabIndex = 4;
            this.linkLabel_About.TabStop = true;
            this.linkLabel_About.Text = "About permissions";
            this.linkLabel_About.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_About_LinkClicked);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button_Cancel);
            this.panel2.Controls.Add(this.button_Send);
            this.panel2.Controls.Add(this.linkLabel_About);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(15, 159);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(491, 54);
            this.panel2.TabIndex = 6;
            // 
            // UnsupportedFilesDialog
            // 
            this.AcceptButton = this.button_Send;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(521, 229);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.gb_Actions);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnsupportedFilesDialog";
            this.Padding = new System.Windows.Forms.Padding(15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DalmeDex Notification";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox_filesFrame.ResumeLayout(false);
            this.gb_Actions.ResumeLayout(false);
            this.gb_Actions.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gb_Actions;
        private System.Windows.Forms.Label label_WarningText;
        private System.Windows.Forms.Button button_Send;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.LinkLabel linkLabel_About;
        private System.Windows.Forms.RadioButton radioButton_Remove;
        private System.Windows.Forms.RadioButton radioButton_Send;
        private System.Windows.Forms.GroupBox groupBox_filesFrame;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ListBox listBox_Files;
    }
}
