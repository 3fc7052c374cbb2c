/*
 * Shows the email security dialog modally, centred on screen, preset with all three permission
 * modes allowed, every permission enabled except spotlight and watermark, no expiry, forwarding by
 * no one and the secured-and-controlled send type.
 */
using System.Windows.Forms;
using GarbeVik.Forms;
using GarbeVik.Models;

namespace GarbeVik.Actions
{
    public class ShowEmailSecurityDialog : IShowEmailSecurityDialog
    {
        public void Show()
        {
            var dialog = new EmailSecurityDialog(PermissionMode.Allowed, PermissionMode.Allowed, PermissionMode.Allowed, true, true);
            var permission = new Permission();
            permission.Copy = true;
            permission.Edit = true;
            permission.Print = true;
            permission.DownloadProtected = true;
            permission.DownloadOriginal = true;
            permission.Spotlight = false;
            permission.Watermark = false;
            permission.NeverExpires = true;
            dialog.Init(permission, ForwardPermissionType.NoOne, 
                        DalmeDexSendType.SecuredAndControlled, 99);
            dialog.StartPosition = FormStartPosition.CenterScreen;
            // Blocks until the dialog closes; its result is ignored.
            dialog.ShowDialog();
        }
    }
}
