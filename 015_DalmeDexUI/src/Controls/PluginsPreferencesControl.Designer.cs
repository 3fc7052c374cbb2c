using System.Windows.Forms;
namespace DalmeDex.UI.Controls
{
    partial class PluginsPreferencesControl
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
            this.buttonSetDefault = new System.Windows.Forms.Button();
            this.chbEnablePDF = new System.Windows.Forms.CheckBox();
            this.labelWorkWithPDF = new System.Windows.Forms.Label();
            this.outlookPreferencesControl1 = new DalmeDex.UI.Controls.OutlookPreferencesControl();
            this.chbEnableOutlookPlugin = new System.Windows.Forms.CheckBox();
            this.chbEnableWIRM = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.buttonSetDefault);
            this.groupBox1.Controls.Add(this.chbEnablePDF);
            this.groupBox1.Controls.Add(this.labelWorkWithPDF);
            this.groupBox1.Controls.Add(this.outlookPreferencesControl1);
            this.groupBox1.Controls.Add(this.chbEnableOutlookPlugin);
            this.groupBox1.Controls.Add(this.chbEnableWIRM);
            this.groupBox1.Location = new System.Drawing.Point(15, 34);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(570, 323);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            // 
            // buttonSetDefault
            // 
            this.buttonSetDefault.AutoSize = true;
            this.buttonSetDefault.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.buttonSetDefault.Location = new System.Drawing.Point(39, 257);
            this.buttonSetDefault.Name = "buttonSetDefault";
            this.buttonSetDefault.Size = new System.Drawing.Size(249, 25);
            this.buttonSetDefault.TabIndex = 21;
            this.buttonSetDefault.Text = "Set [DalmeDex] PDF Viewer as default";
            this.buttonSetDefault.UseVisualStyleBackColor = true;
            this.buttonSetDefault.Click += new System.EventHandler(this.buttonSetDefault_Click);
            // 
            // chbEnablePDF
            // 
            this.chbEnablePDF.AutoSize = true;
            this.chbEnablePDF.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chbEnablePDF.Location = new System.Drawing.Point(42, 286);
            this.chbEnablePDF.Name = "chbEnablePDF";
            this.chbEnablePDF.Size = new System.Drawing.Size(259, 19);
            this.chbEnablePDF.TabIndex = 20;
            this.chbEnablePDF.Text = "Allow Adobe Acrobat to open protected files";
            this.chbEnablePDF.UseVisualStyleBackColor = true;
            this.chbEnablePDF.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // labelWorkWithPDF
            // 
            this.labelWorkWithPDF.AutoSize = true;
            this.labelWorkWithPDF.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelWorkWithPDF.Location = new System.Drawing.Point(39, 236);
            this.labelWorkWithPDF.Name = "labelWorkWithPDF";
            this.labelWorkWithPDF.Size = new System.Drawing.Size(271, 15);
            this.labelWorkWithPDF.TabIndex = 20;
            this.labelWorkWithPDF.Text = "Work with [DalmeDex]-protected PDF documents";
            // 
            // outlookPreferencesControl1
            // 
            this.outlookPreferencesControl1.BackColor = System.Drawing.Color.Transparent;
            this.outlookPreferencesControl1.Location = new System.Drawing.Point(39, 70);
            this.outlookPreferencesControl1.Name = "outlookPreferencesControl1";
            this.outlookPreferencesControl1.Size = new System.Drawing.Size(321, 159);
            this.outlookPreferencesControl1.TabIndex = 18;
            // 
            // chbEnableOutlookPlugin
            // 
            this.chbEnableOutlookPlugin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chbEnableOutlookPlugin.AutoSize = true;
            this.chbEnableOutlookPlugin.BackColor = System.Drawing.Color.Transparent;
            this.chbEnableOutlookPlugin.Checked = true;
            this.chbEnableOutlookPlugin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbEnableOutlookPlugin.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chbEnableOutlookPlugin.Location = new System.Drawing.Point(21, 45);
            this.chbEnableOutlookPlugin.Name = "chbEnableOutlookPlugin";
            this.chbEnableOutlookPlugin.Size = new System.Drawing.Size(172, 19);
            this.chbEnableOutlookPlugin.TabIndex = 14;
            this.chbEnableOutlookPlugin.Text = "Enable MS Outlook Plug-in";
            this.chbEnableOutlookPlugin.UseVisualStyleBackColor = false;
            this.chbEnableOutlookPlugin.CheckedChanged += new System.EventHandler(this.chbEnableOutlookPlugin_CheckedChanged);
            // 
            // chbEnableWIRM
            // 
            this.chbEnableWIRM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chbEnableWIRM.AutoSize = true;
            this.chbEnableWIRM.BackColor = System.Drawing.Color.Transparent;
            this.chbEnableWIRM.Checked = true;
            this.chbEnableWIRM.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbEnableWIRM.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.chbEnableWIRM.Location = new System.Drawing.Point(21, 20);
            this.chbEnableWIRM.Name = "chbEnableWIRM";
            this.chbEnableWIRM.Size = new System.Drawing.Size(305, 19);
            this.chbEnableWIRM.TabIndex = 15;
            this.chbEnableWIRM.Text = "Enable MS Office Plug-in (Word, Excel, PowerPoint)";
            this.chbEnableWIRM.UseVisualStyleBackColor = false;
            this.chbEnableWIRM.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(37)))), ((int)(((byte)(48)))));
            this.lblTitle.Location = new System.Drawing.Point(15, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(114, 17);
            this.lblTitle.TabIndex = 17;
            this.lblTitle.Text = "Manage plug-ins";
            // 
            // PluginsPreferencesControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblTitle);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PluginsPreferencesControl";
            this.Size = new System.Drawing.Size(600, 409);
            this.Load += new System.EventHandler(this.PluginsPreferencesControl_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.CheckBox chbEnableOutlookPlugin;
        private System.Windows.Forms.CheckBox chbEnableWIRM;
        private System.Windows.Forms.Label lblTitle;
        private OutlookPreferencesControl outlookPreferencesControl1;
        private GroupBox groupBox1;
        private Label labelWorkWithPDF;
        private CheckBox chbEnablePDF;
        private Button buttonSetDefault;

    }
}
