namespace GarbeVik.Forms
{
  partial class EnterpiseSendingOptionsControl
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
      this.groupSendUsingWD = new System.Windows.Forms.GroupBox();
      this.managePermissionsLbl = new System.Windows.Forms.Label();
      this.requireSignInChk = new System.Windows.Forms.CheckBox();
      this.recipientPermissionsControl = new GarbeVik.Forms.RecipientPermissionsControl();
      this.groupSendUsingWD.SuspendLayout();
      this.SuspendLayout();

      this.groupSendUsingWD.Controls.Add(this.managePermissionsLbl);
      this.groupSendUsingWD.Controls.Add(this.requireSignInChk);
      this.groupSendUsingWD.Controls.Add(this.recipientPermissionsControl);
      this.groupSendUsingWD.Dock = System.Windows.Forms.DockStyle.Top;

      this.groupSendUsingWD.Location = new System.Drawing.Point(0, 0);
      this.groupSendUsingWD.Name = "groupSendUsingWD";
      this.groupSendUsingWD.Size = new System.Drawing.Size(500, 205);
      this.groupSendUsingWD.TabIndex = 8;
      this.groupSendUsingWD.TabStop = false;
      // 
      // managePermissionsLbl
      // 
      this.managePermissionsLbl.AutoSize = true;

      this.managePermissionsLbl.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.managePermissionsLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(37)))), ((int)(((byte)(48)))));
      this.managePermissionsLbl.Location = new System.Drawing.Point(32, 20);
      this.managePermissionsLbl.Name = "managePermissionsLbl";
      this.managePermissionsLbl.Size = new System.Drawing.Size(166, 16);
      this.managePermissionsLbl.TabIndex = 50;
      this.managePermissionsLbl.Text = "Manage Permissions";

      // 
      // requireSignInChk
      // 
      this.requireSignInChk.AutoSize = true;
      this.requireSignInChk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
      this.requireSignInChk.Location = new System.Drawing.Point(37, 47);
      this.requireSignInChk.Name = "requireSignInChk";
      this.requireSignInChk.Size = new System.Drawing.Size(251, 19);
      this.requireSignInChk.TabIndex = 12;
      this.requireSignInChk.Text = "Require recipients to sign in to DalmeDex";

      this.requireSignInChk.UseVisualStyleBackColor = true;
      this.requireSignInChk.CheckedChanged += new System.EventHandler(this.RequireSignInChk_CheckedChanged);
      // 
      // recipientPermissionsControl
      // 
      this.recipientPermissionsControl.BackColor = System.Drawing.Color.Transparent;
      this.recipientPermissionsControl.Location = new System.Drawing.Point(40, 56);
      this.recipientPermissionsControl.Name = "recipientPermissionsControl";
      this.recipientPermissionsControl.PermissionOption = UIPermissionValue.Default;
      this.recipientPermissionsControl.Size = new System.Drawing.Size(350, 143);
      this.recipientPermissionsControl.TabIndex = 11;
      this.recipientPermissionsControl.SizeChanged += new System.EventHandler(this.RecipientPermissionsControl_SizeChanged);
      // 
      // EnterpiseSendingOptionsControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.AutoSize = true;
      this.Controls.Add(this.groupSendUsingWD);
      this.Name = "EnterpiseSendingOptionsControl";
      this.Size = new System.Drawing.Size(500, 210);
      this.groupSendUsingWD.ResumeLayout(false);
      this.groupSendUsingWD.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion
    
    private System.Windows.Forms.Label managePermissionsLbl;
    private RecipientPermissionsControl recipientPermissionsControl;
    private System.Windows.Forms.GroupBox groupSendUsingWD;
    private System.Windows.Forms.CheckBox requireSignInChk;

  }
}
