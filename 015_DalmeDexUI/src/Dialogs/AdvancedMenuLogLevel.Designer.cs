namespace DalmeDex.UI.Dialogs
{
    partial class AdvancedMenuLogLevel
    {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #region Windows Form Designer generated code

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name = "disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.rdDefault = new System.Windows.Forms.RadioButton();
            this.rdVerbose = new System.Windows.Forms.RadioButton();
            this.chkDebugOutput = new System.Windows.Forms.CheckBox();
            this.headerLabel = new System.Windows.Forms.Label();
            this.frame.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.cancelButton.BackColor = System.Drawing.Color.Transparent;
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cancelButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cancelButton.Location = new System.Drawing.Point(408, 177);
            this.cancelButton.Size = new System.Drawing.Size(74, 29);
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click_1);
            // 
            // startButton
            // 
            this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.FlatAppearance.BorderSize = 0;
            this.startButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.startButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.startButton.Location = new System.Drawing.Point(329, 177);
            this.startButton.Size = new System.Drawing.Size(76, 28);
            this.startButton.Text = "Save";
            this.startButton.UseVisualStyleBackColor = false;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            //
            // frame
            //
            this.frame.Controls.Add(this.rdDefault);
            this.frame.Controls.Add(this.rdVerbose);
            this.frame.Controls.Add(this.chkDebugOutput);
            this.frame.Location = new System.Drawing.Point(15, 46);
            this.frame.Size = new System.Drawing.Size(467, 111);
            // 
            // rdDefault
            // 
            this.rdDefault.AutoSize = true;
            this.rdDefault.Location = new System.Drawing.Point(15, 15);
            this.rdDefault.Name = "rdDefault";
            this.rdDefault.Size = new System.Drawing.Size(58, 17);
            this.rdDefault.TabIndex = 16;
            this.rdDefault.TabStop = true;
            this.rdDefault.Text = "Normal";
            this.rdDefault.UseVisualStyleBackColor = true;
            this.rdDefault.CheckedChanged += new System.EventHandler(this.rdDefault_CheckedChanged);
            // 
            // rdVerbose
            // 
            this.rdVerbose.AutoSize = true;
            this.rdVerbose.Location = new System.Drawing.Point(15, 47);
            this.rdVerbose.Name = "rdVerbose";
            this.rdVerbose.Size = new System.Drawing.Size(64, 17);
            this.rdVerbose.TabIndex = 17;
            this.rdVerbose.TabStop = true;
            this.rdVerbose.Text = "Verbose";
            this.rdVerbose.UseVisualStyleBackColor = true;
            this.rdVerbose.CheckedChanged += new System.EventHandler(this.rdVerbose_CheckedChanged);
            // 
            // chkDebugOutput
            // 
            this.chkDebugOutput.AutoSize = true;
            this.chkDebugOutput.Location = new System.Drawing.Point(15, 80);
            this.chkDebugOutput.Name = "chkDebugOutput";
            this.chkDebugOutput.Size = new System.Drawing.Size(162, 17);
            this.chkDebugOutput.TabIndex = 18;
            this.chkDebugOutput.Text = "Allow real time display of logs";
            this.chkDebugOutput.UseVisualStyleBackColor = true;
            // 
            // headerLabel
            // 
            this.headerLabel.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.headerLabel.Location = new System.Drawing.Point(15, 20);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(133, 16);
            this.headerLabel.TabIndex = 19;
            this.headerLabel.Text = "Log level control";
            // 
            // AdvancedMenuLogLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 224);
            this.Controls.Add(this.headerLabel);
            this.Name = "AdvancedMenuLogLevel";
            this.Text = "DalmeDex Log Level Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdvancedMenuLogLevel_FormClosing);
            this.Load += new System.EventHandler(this.AdvancedMenuLogLevel_Load);
            this.Controls.SetChildIndex(this.headerLabel, 0);
            this.Controls.SetChildIndex(this.frame, 0);
            this.Controls.SetChildIndex(this.cancelButton, 0);
            this.Controls.SetChildIndex(this.startButton, 0);
            this.frame.ResumeLayout(false);
            this.frame.PerformLayout();
            this.ResumeLayout(false);
    
        }

        #endregion

        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.RadioButton rdDefault;
        private System.Windows.Forms.RadioButton rdVerbose;
        private System.Windows.Forms.CheckBox chkDebugOutput;
    }
}
