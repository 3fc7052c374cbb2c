/*
 * Mail policy checks on Outlook MailItem objects: whether protection applies and whether it is
 * automatic. A separate always-prompt flag takes no mail item.
 */
using Microsoft.Office.Interop.Outlook;
using GarbeVik.Api;
using GarbeVik.Forms.LargeFileChooser;
using GarbeVik.Models;
using GarbeVik.Settings;

namespace GarbeVik.Policies
{
    public interface IMailFilter
    {
        bool CanProtect(MailItem mailItem);
        bool IsAutoProtectEnabled(MailItem mailItem);
        bool IsAlwaysPromptSendProtected();
    }
}
