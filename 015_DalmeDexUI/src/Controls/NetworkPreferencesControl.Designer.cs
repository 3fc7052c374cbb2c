namespace DalmeDex.UI.Controls
{
    partial class NetworkPreferencesControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txbox_download = new DalmeDex.UI.Extra.NumericTextBox();
            this.lblKB2 = new System.Windows.Forms.Label();
            this.chbox_upload = new System.Windows.Forms.CheckBox();
            this.lblKB1 = new System.Windows.Forms.Label();
            this.chbox_download = new System.Windows.Forms.CheckBox();
            this.txbox_upload = new DalmeDex.UI.Extra.NumericTextBox();
            this.lblBandwidthTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.GroupBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.textBox_Address = new System.Windows.Forms.TextBox();
            this.textBox_Port = new System.Windows.Forms.TextBox();
            this.rd_NoProxy = new System.Windows.Forms.RadioButton();
            this.rd_AutoProxy = new System.Windows.Forms.RadioButton();
            this.labelPort = new System.Windows.Forms.Label();
            this.rd_ExplicitProxy = new System.Windows.Forms.RadioButton();
            this.AuthenticationCheckBox = new System.Windows.Forms.CheckBox();
            this.proxyCredentialsControl = new DalmeDex.UI.Controls.ProxyCredentialsControl();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Location = new System.Drawing.Point(15, 284);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(19, 0, 2, 5);
            this.groupBox1.Size = new System.Drawing.Size(522, 66);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 126F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txbox_download, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblKB2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chbox_upload, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblKB1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chbox_download, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txbox_upload, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(19, 13);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 48.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 51.66667F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 48);
            this.tableLayoutPanel1.TabIndex = 20;
            // 
            // txbox_download
            // 
            this.txbox_download.AllowDecimal = false;
            this.txbox_download.AllowNegative = false;
            this.txbox_download.AllowSpace = false;
            this.txbox_download.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txbox_download.Location = new System.Drawing.Point(164, 3);
            this.txbox_download.MaxLength = 7;
            this.txbox_download.MaxValue = new System.Nullable<int>(2097151);
            this.txbox_download.Name = "txbox_download";
            this.txbox_download.Size = new System.Drawing.Size(120, 20);
            this.txbox_download.TabIndex = 22;
            this.txbox_download.TextChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // lblKB2
            // 
            this.lblKB2.AutoSize = true;
            this.lblKB2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKB2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKB2.Location = new System.Drawing.Point(287, 26);
            this.lblKB2.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblKB2.Name = "lblKB2";
            this.lblKB2.Size = new System.Drawing.Size(38, 15);
            this.lblKB2.TabIndex = 21;
            this.lblKB2.Text = "KB/s*";
            // 
            // chbox_upload
            // 
            this.chbox_upload.AutoSize = true;
            this.chbox_upload.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chbox_upload.Location = new System.Drawing.Point(3, 26);
            this.chbox_upload.Name = "chbox_upload";
            this.chbox_upload.Size = new System.Drawing.Size(139, 19);
            this.chbox_upload.TabIndex = 19;
            this.chbox_upload.Text = "Limit upload rate to:*";
            this.chbox_upload.UseVisualStyleBackColor = true;
            this.chbox_upload.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // lblKB1
            // 
            this.lblKB1.AutoSize = true;
            this.lblKB1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblKB1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKB1.Location = new System.Drawing.Point(287, 3);
            this.lblKB1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblKB1.Name = "lblKB1";
            this.lblKB1.Size = new System.Drawing.Size(38, 15);
            this.lblKB1.TabIndex = 18;
            this.lblKB1.Text = "KB/s*";
            // 
            // chbox_download
            // 
            this.chbox_download.AutoSize = true;
            this.chbox_download.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chbox_download.Location = new System.Drawing.Point(3, 3);
            this.chbox_download.Name = "chbox_download";
            this.chbox_download.Size = new System.Drawing.Size(155, 17);
            this.chbox_download.TabIndex = 0;
            this.chbox_download.Text = "Limit download rate to:*";
            this.chbox_download.UseVisualStyleBackColor = true;
            this.chbox_download.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // txbox_upload
            // 
            this.txbox_upload.AllowDecimal = false;
            this.txbox_upload.AllowNegative = false;
            this.txbox_upload.AllowSpace = false;
            this.txbox_upload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txbox_upload.Location = new System.Drawing.Point(164, 26);
            this.txbox_upload.MaxLength = 7;
            this.txbox_upload.MaxValue = new System.Nullable<int>(2097151);
            this.txbox_upload.Name = "txbox_upload";
            this.txbox_upload.Size = new System.Drawing.Size(120, 20);
            this.txbox_upload.TabIndex = 23;
            this.txbox_upload.TextChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // lblBandwidthTitle
            // 
            this.lblBandwidthTitle.AutoSize = true;
            this.lblBandwidthTitle.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBandwidthTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(37)))), ((int)(((byte)(48)))));
            this.lblBandwidthTitle.Location = new System.Drawing.Point(15, 267);
            this.lblBandwidthTitle.Name = "lblBandwidthTitle";
            this.lblBandwidthTitle.Size = new System.Drawing.Size(202, 17);
            this.lblBandwidthTitle.TabIndex = 14;
            this.lblBandwidthTitle.Text = "Configure bandwidth settings*";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(37)))), ((int)(((byte)(48)))));
            this.lblTitle.Location = new System.Drawing.Point(15, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(165, 17);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Configure proxy settings";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.labelAddress);
            this.panel1.Controls.Add(this.textBox_Address);
            this.panel1.Controls.Add(this.textBox_Port);
            this.panel1.Controls.Add(this.rd_NoProxy);
            this.panel1.Controls.Add(this.rd_AutoProxy);
            this.panel1.Controls.Add(this.labelPort);
            this.panel1.Controls.Add(this.rd_ExplicitProxy);
            this.panel1.Controls.Add(this.AuthenticationCheckBox);
            this.panel1.Controls.Add(this.proxyCredentialsControl);
            this.panel1.ForeColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(15, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(522, 225);
            this.panel1.TabIndex = 13;
            this.panel1.TabStop = false;
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAddress.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAddress.Location = new System.Drawing.Point(41, 93);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(56, 15);
            this.labelAddress.TabIndex = 4;
            this.labelAddress.Text = "Address:";
            // 
            // textBox_Address
            // 
            this.textBox_Address.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Address.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textBox_Address.Location = new System.Drawing.Point(103, 91);
            this.textBox_Address.Name = "textBox_Address";
            this.textBox_Address.Size = new System.Drawing.Size(245, 21);
            this.textBox_Address.TabIndex = 5;
            this.textBox_Address.TextChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // textBox_Port
            // 
            this.textBox_Port.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Port.Enabled = false;
            this.textBox_Port.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.textBox_Port.Location = new System.Drawing.Point(392, 91);
            this.textBox_Port.Name = "textBox_Port";
            this.textBox_Port.Size = new System.Drawing.Size(50, 21);
            this.textBox_Port.TabIndex = 7;
            this.textBox_Port.TextChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // rd_NoProxy
            // 
            this.rd_NoProxy.AutoSize = true;
            this.rd_NoProxy.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rd_NoProxy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rd_NoProxy.Location = new System.Drawing.Point(22, 16);
            this.rd_NoProxy.Name = "rd_NoProxy";
            this.rd_NoProxy.Size = new System.Drawing.Size(72, 19);
            this.rd_NoProxy.TabIndex = 17;
            this.rd_NoProxy.TabStop = true;
            this.rd_NoProxy.Text = "No proxy";
            this.rd_NoProxy.UseVisualStyleBackColor = true;
            this.rd_NoProxy.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // rd_AutoProxy
            // 
            this.rd_AutoProxy.AutoSize = true;
            this.rd_AutoProxy.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rd_AutoProxy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rd_AutoProxy.Location = new System.Drawing.Point(22, 41);
            this.rd_AutoProxy.Name = "rd_AutoProxy";
            this.rd_AutoProxy.Size = new System.Drawing.Size(86, 19);
            this.rd_AutoProxy.TabIndex = 16;
            this.rd_AutoProxy.TabStop = true;
            this.rd_AutoProxy.Text = "Auto-detect";
            this.rd_AutoProxy.UseVisualStyleBackColor = true;
            this.rd_AutoProxy.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // labelPort
            // 
            this.labelPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPort.AutoSize = true;
            this.labelPort.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPort.Location = new System.Drawing.Point(354, 93);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(32, 15);
            this.labelPort.TabIndex = 6;
            this.labelPort.Text = "Port:";
            // 
            // rd_ExplicitProxy
            // 
            this.rd_ExplicitProxy.AutoSize = true;
            this.rd_ExplicitProxy.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rd_ExplicitProxy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rd_ExplicitProxy.Location = new System.Drawing.Point(22, 66);
            this.rd_ExplicitProxy.Name = "rd_ExplicitProxy";
            this.rd_ExplicitProxy.Size = new System.Drawing.Size(201, 19);
            this.rd_ExplicitProxy.TabIndex = 15;
            this.rd_ExplicitProxy.TabStop = true;
            this.rd_ExplicitProxy.Text = "Use the following proxy settings:";
            this.rd_ExplicitProxy.UseVisualStyleBackColor = true;
            this.rd_ExplicitProxy.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // AuthenticationCheckBox
            // 
            this.AuthenticationCheckBox.AutoSize = true;
            this.AuthenticationCheckBox.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.AuthenticationCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.AuthenticationCheckBox.Location = new System.Drawing.Point(22, 123);
            this.AuthenticationCheckBox.Name = "AuthenticationCheckBox";
            this.AuthenticationCheckBox.Size = new System.Drawing.Size(184, 19);
            this.AuthenticationCheckBox.TabIndex = 14;
            this.AuthenticationCheckBox.Text = "Proxy requires authentication";
            this.AuthenticationCheckBox.UseVisualStyleBackColor = true;
            this.AuthenticationCheckBox.CheckedChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // proxyCredentialsControl
            // 
            this.proxyCredentialsControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.proxyCredentialsControl.Location = new System.Drawing.Point(22, 140);
            this.proxyCredentialsControl.Name = "proxyCredentialsControl";
            this.proxyCredentialsControl.Password = "";
            this.proxyCredentialsControl.ShowErrorLabel = false;
            this.proxyCredentialsControl.Size = new System.Drawing.Size(449, 75);
            this.proxyCredentialsControl.TabIndex = 0;
            this.proxyCredentialsControl.Username = "";
            this.proxyCredentialsControl.UserTextChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            this.proxyCredentialsControl.PasswordTextChanged += new System.EventHandler(this.AuthenticationCheckBox_CheckedChanged);
            // 
            // NetworkPreferencesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblBandwidthTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panel1);
            this.Name = "NetworkPreferencesControl";
            this.Size = new System.Drawing.Size(552, 361);
            this.Load += new System.EventHandler(this.ConfigureProxyControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ProxyCredentialsControl proxyCredentialsControl;
        private System.Windows.Forms.CheckBox AuthenticationCheckBox;
        private System.Windows.Forms.RadioButton rd_ExplicitProxy;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.RadioButton rd_AutoProxy;
        private System.Windows.Forms.RadioButton rd_NoProxy;
        private System.Windows.Forms.TextBox textBox_Port;
        private System.Windows.Forms.TextBox textBox_Address;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.GroupBox panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblBandwidthTitle;
        private System.Windows.Forms.Label lblKB1;
        private System.Windows.Forms.CheckBox chbox_upload;
        private System.Windows.Forms.Label lblKB2;
        private System.Windows.Forms.CheckBox chbox_download;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DalmeDex.UI.Extra.NumericTextBox txbox_download;
        private DalmeDex.UI.Extra.NumericTextBox txbox_upload;
    }
}
