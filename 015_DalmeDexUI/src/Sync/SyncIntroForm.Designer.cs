namespace DalmeDex.UI.Sync
{
  partial class SyncIntroForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncIntroForm));
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.btn_start_syncing = new System.Windows.Forms.Button();
      this.buttonSkip = new System.Windows.Forms.Button();
      this.tbl_bullets = new System.Windows.Forms.TableLayoutPanel();
      this.pb_bullet_1 = new System.Windows.Forms.PictureBox();
      this.pb_bullet_3 = new System.Windows.Forms.PictureBox();
      this.pb_bullet_4 = new System.Windows.Forms.PictureBox();
      this.pb_bullet_2 = new System.Windows.Forms.PictureBox();
      this.buttonNext = new System.Windows.Forms.Button();
      this.labelTitle = new System.Windows.Forms.Label();
      this.labelSubtitle = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.panel2.SuspendLayout();
      this.tbl_bullets.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_2)).BeginInit();
      this.SuspendLayout();
      // 
      // pictureBox1
      // 
      this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.pictureBox1.Image = global::DalmeDex.UI.Properties.Resources.IntroScreenImage1;
      this.pictureBox1.Location = new System.Drawing.Point(-3, 1);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(550, 441);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureBox1.TabIndex = 0;
      this.pictureBox1.TabStop = false;
      // 
      // panel2
      // 
      this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.panel2.BackColor = System.Drawing.Color.White;
      this.panel2.Controls.Add(this.btn_start_syncing);
      this.panel2.Controls.Add(this.buttonSkip);
      this.panel2.Controls.Add(this.tbl_bullets);
      this.panel2.Controls.Add(this.buttonNext);
      this.panel2.Location = new System.Drawing.Point(0, 445);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(550, 65);
      this.panel2.TabIndex = 2;
      // 
      // btn_start_syncing
      // 
      this.btn_start_syncing.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.btn_start_syncing.Location = new System.Drawing.Point(318, 15);
      this.btn_start_syncing.Name = "btn_start_syncing";
      this.btn_start_syncing.Size = new System.Drawing.Size(209, 31);
      this.btn_start_syncing.TabIndex = 3;
      this.btn_start_syncing.Text = "Start Syncing";
      this.btn_start_syncing.UseVisualStyleBackColor = true;
      this.btn_start_syncing.Visible = false;
      this.btn_start_syncing.Click += new System.EventHandler(this.btn_start_syncing_Click);
      // 
      // buttonSkip
      // 
      this.buttonSkip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.buttonSkip.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonSkip.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.buttonSkip.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonSkip.Location = new System.Drawing.Point(318, 15);
      this.buttonSkip.Name = "buttonSkip";
      this.buttonSkip.Size = new System.Drawing.Size(113, 31);
      this.buttonSkip.TabIndex = 4;
      this.buttonSkip.TabStop = false;
      this.buttonSkip.Text = "Skip Intro";
      this.buttonSkip.UseVisualStyleBackColor = true;
      this.buttonSkip.Click += new System.EventHandler(this.buttonSkip_Click);
      // 
      // tbl_bullets
      // 
      this.tbl_bullets.ColumnCount = 4;
      this.tbl_bullets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tbl_bullets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tbl_bullets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tbl_bullets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.tbl_bullets.Controls.Add(this.pb_bullet_1, 0, 0);
      this.tbl_bullets.Controls.Add(this.pb_bullet_3, 2, 0);
      this.tbl_bullets.Controls.Add(this.pb_bullet_4, 3, 0);
      this.tbl_bullets.Controls.Add(this.pb_bullet_2, 1, 0);
      this.tbl_bullets.Location = new System.Drawing.Point(13, 15);
      this.tbl_bullets.Name = "tbl_bullets";
      this.tbl_bullets.RowCount = 1;
      this.tbl_bullets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tbl_bullets.Size = new System.Drawing.Size(76, 31);
      this.tbl_bullets.TabIndex = 2;
      // 
      // pb_bullet_1
      // 
      this.pb_bullet_1.Image = global::DalmeDex.UI.Properties.Resources.bullet_on;
      this.pb_bullet_1.Location = new System.Drawing.Point(3, 3);
      this.pb_bullet_1.Name = "pb_bullet_1";
      this.pb_bullet_1.Size = new System.Drawing.Size(13, 25);
      this.pb_bullet_1.TabIndex = 0;
      this.pb_bullet_1.TabStop = false;
      this.pb_bullet_1.Click += new System.EventHandler(this.pb_bullet_Click);
      // 
      // pb_bullet_3
      // 
      this.pb_bullet_3.Image = global::DalmeDex.UI.Properties.Resources.bullet_off;
      this.pb_bullet_3.Location = new System.Drawing.Point(41, 3);
      this.pb_bullet_3.Name = "pb_bullet_3";
      this.pb_bullet_3.Size = new System.Drawing.Size(13, 25);
      this.pb_bullet_3.TabIndex = 2;
      this.pb_bullet_3.TabStop = false;
      this.pb_bullet_3.Click += new System.EventHandler(this.pb_bullet_Click);
      // 
      // pb_bullet_4
      // 
      this.pb_bullet_4.Image = global::DalmeDex.UI.Properties.Resources.bullet_off;
      this.pb_bullet_4.Location = new System.Drawing.Point(60, 3);
      this.pb_bullet_4.Name = "pb_bullet_4";
      this.pb_bullet_4.Size = new System.Drawing.Size(13, 25);
      this.pb_bullet_4.TabIndex = 3;
      this.pb_bullet_4.TabStop = false;
      this.pb_bullet_4.Click += new System.EventHandler(this.pb_bullet_Click);
      // 
      // pb_bullet_2
      // 
      this.pb_bullet_2.Image = global::DalmeDex.UI.Properties.Resources.bullet_off;
      this.pb_bullet_2.Location = new System.Drawing.Point(22, 3);
      this.pb_bullet_2.Name = "pb_bullet_2";
      this.pb_bullet_2.Size = new System.Drawing.Size(13, 25);
      this.pb_bullet_2.TabIndex = 4;
      this.pb_bullet_2.TabStop = false;
      this.pb_bullet_2.Click += new System.EventHandler(this.pb_bullet_Click);
      // 
      // buttonNext
      // 
      this.buttonNext.BackColor = System.Drawing.Color.White;
      this.buttonNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.buttonNext.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
      this.buttonNext.FlatAppearance.BorderSize = 0;
      this.buttonNext.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.buttonNext.ForeColor = System.Drawing.SystemColors.ControlText;
      this.buttonNext.Location = new System.Drawing.Point(439, 15);
      this.buttonNext.Name = "buttonNext";
      this.buttonNext.Size = new System.Drawing.Size(88, 31);
      this.buttonNext.TabIndex = 1;
      this.buttonNext.Text = "Next";
      this.buttonNext.UseVisualStyleBackColor = false;
      this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
      // 
      // labelTitle
      // 
      this.labelTitle.BackColor = System.Drawing.Color.Transparent;
      this.labelTitle.Font = new System.Drawing.Font("Arial", 25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
      this.labelTitle.Location = new System.Drawing.Point(13, 23);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(514, 27);
      this.labelTitle.TabIndex = 3;
      this.labelTitle.Text = "Welcome to DalmeDex!";
      this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // labelSubtitle
      // 
      this.labelSubtitle.BackColor = System.Drawing.Color.Transparent;
      this.labelSubtitle.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.labelSubtitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
      this.labelSubtitle.Location = new System.Drawing.Point(17, 64);
      this.labelSubtitle.Name = "labelSubtitle";
      this.labelSubtitle.Size = new System.Drawing.Size(510, 63);
      this.labelSubtitle.TabIndex = 4;
      this.labelSubtitle.Text = "With DalmeDex, you can access, download, edit, and sync your files from any comp" +
    "uter, the web, and iOS and Android devices.";
      this.labelSubtitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // SyncIntroForm
      // 
      this.AcceptButton = this.buttonNext;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.buttonSkip;
      this.ClientSize = new System.Drawing.Size(549, 503);
      this.Controls.Add(this.labelSubtitle);
      this.Controls.Add(this.labelTitle);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.pictureBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.Name = "SyncIntroForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "DalmeDex";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SyncIntroForm_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.panel2.ResumeLayout(false);
      this.tbl_bullets.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pb_bullet_2)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button buttonNext;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.Label labelSubtitle;
    private System.Windows.Forms.TableLayoutPanel tbl_bullets;
    private System.Windows.Forms.PictureBox pb_bullet_1;
    private System.Windows.Forms.PictureBox pb_bullet_3;
    private System.Windows.Forms.PictureBox pb_bullet_4;
    private System.Windows.Forms.PictureBox pb_bullet_2;
    private System.Windows.Forms.Button btn_start_syncing;
    private System.Windows.Forms.Button buttonSkip;
  }
}
