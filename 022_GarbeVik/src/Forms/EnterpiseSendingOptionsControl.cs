/*
 * Turns a "require sign-in" checkbox and a nested recipient-permissions control into a send type,
 * and lays both out inside a group box. SendMode reads and writes the checkbox and the nested
 * permission option, while SimpleShareMode shows or hides the checkbox and moves the nested
 * control to match. Checking the box enables the nested control through the CheckedChanged
 * handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WELSAVO.Interfaces;
using GarbeVik.Models;
using GarbeVik.Properties;
using PermissionMode = GarbeVik.Models.PermissionMode;

namespace GarbeVik.Forms
{
  public partial class EnterpiseSendingOptionsControl : UserControl
  {
    private PermissionMode simpleShareMode = PermissionMode.Allowed;

    public EnterpiseSendingOptionsControl()
    {
      InitializeComponent();
      InitializeFields();
    }

    public DalmeDexSendType SendMode
    {
      get
      {
        // Unchecked means SimpleShare; checked with FullAccess means OnlySecured; any other option
        // means SecuredAndControlled.
        if (!this.requireSignInChk.Checked)
          return DalmeDexSendType.SimpleShare;

        if (recipientPermissionsControl.PermissionOption == UIPermissionValue.FullAccess)
          return DalmeDexSendType.OnlySecured;

        return DalmeDexSendType.SecuredAndControlled;
      }
      set
      {
        if (value == DalmeDexSendType.OnlySecured || value == DalmeDexSendType.SecuredAndControlled)
        {
          this.requireSignInChk.Checked = true;

          // For SecuredAndControlled the nested control keeps whatever permission option it
          // already has.
          if (value == DalmeDexSendType.OnlySecured)
          {
            recipientPermissionsControl.PermissionOption = UIPermissionValue.FullAccess;
          }
        }
        else
        {
          this.requireSignInChk.Checked = false;
        }
      }
    }

    public PermissionMode SimpleShareMode
    {
      get { return this.simpleShareMode; }

      set
      {
        this.simpleShareMode = value;

        EnableSimpleShare(simpleShareMode != PermissionMode.Disabled);
        // Setting Checked raises CheckedChanged, which enables or disables the nested control; for
        // Disabled the box was already checked by EnableSimpleShare.
        this.requireSignInChk.Checked = simpleShareMode != PermissionMode.Default;
      }
    }

    public bool ShowNormalSendOption
    {
      get { return groupSendUsingWD.Visible; }
      set { groupSendUsingWD.Visible = value; }
    }

    public void Init(Permission permissions, ForwardTypes forwardPermission,
      bool enableSendProtected, bool enableDownloadOriginal, int expiryOption, bool singleUnsupportedFile)
    {
      // The nested control is called with fixed values for its remaining parameters.
      recipientPermissionsControl.Init(permissions, forwardPermission, enableSendProtected,
        enableDownloadOriginal, expiryOption, -1, true, singleUnsupportedFile, UIPermissionValue.Empty);
    }

    public void GetPermissions(out Permission permissions, out ForwardTypes forwardPermission, out int permissionOption, out int expirationOption)
    {
      recipientPermissionsControl.GetPermissions(out permissions, out forwardPermission, out permissionOption, out expirationOption);
    }

    public int UpdateHeight()
    {
      // The height comes from the group box, which EnableSimpleShare resizes.
      this.Height = this.groupSendUsingWD.Height;
      return this.Height;
    }

    private void InitializeFields()
    {
      requireSignInChk.Text = Resources.FieldRadioSimpleShareText;
    }

    private void RequireSignInChk_CheckedChanged(object sender, EventArgs e)
    {
      recipientPermissionsControl.Enabled = this.requireSignInChk.Checked;
    }

    private void RecipientPermissionsControl_SizeChanged(object sender, EventArgs e)
    {
      // Keeps a 9-pixel margin to the right of the nested control.
      this.Width = this.recipientPermissionsControl.Right + 9;
    }

    private void EnableSimpleShare(bool enable)
    {
      if (enable)
      {
        requireSignInChk.Visible = true;
        // With the designer layout, the checkbox top is 47, so the control moves to 59.
        recipientPermissionsControl.Location = new Point(recipientPermissionsControl.Left, 
          requireSignInChk.Top + 12);
      }
      else
      {
        requireSignInChk.Checked = true;
        requireSignInChk.Visible = false;
        // Moves up 32 pixels into the checkbox's space, for example from 56 to 24.
        recipientPermissionsControl.Location = new Point(recipientPermissionsControl.Left,
          recipientPermissionsControl.Top - 32);
      }

      // For example, top 24 plus height 143 gives bottom 167, so the group box becomes 179 high.
      groupSendUsingWD.Height = recipientPermissionsControl.Bottom + 12;
    }
  }
}
