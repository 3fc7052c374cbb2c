using System.Linq;
using Unity;
using Microsoft.Office.Interop.Outlook;
using Redemption;
using GarbeVik.Settings;

namespace GarbeVik.Policies {
  public class MailFilter : IMailFilter {

    [Dependency]
    public RDOSession RDOSession { get; set; }

    [Dependency]
    public ISettingsController SettingsController { get; set; }

    /// <summary>
    /// Is the email eligible for protection?
    /// </summary>
    /// <param name="mailItem">Mail item</param>
    /// <returns>True if email is elegible for DalmeDex protection</returns>
    public bool CanProtect(MailItem mailItem) {
      bool hasAttachments = mailItem.Attachments.Count > 0;
      // The && short-circuits, so the account lookup runs only when there is at least one
      // attachment.
      return hasAttachments && IsAutoProtectEnabled(mailItem);
    }

    /// <summary>
    /// Check if the SendUsing account has auto protect enabled
    /// </summary>
    /// <param name="mailItem"></param>
    /// <returns></returns>
    public bool IsAutoProtectEnabled(MailItem mailItem) {
      Account account = mailItem.SendUsingAccount;
      // Matches RDO account names against the Outlook display name, and the first match wins. No
      // match yields 0, which is then looked up like any other id. A null SendUsingAccount throws.
      int accountId = RDOSession.Accounts.Cast<RDOAccount>().Where(
        (rdoAccount) => rdoAccount.Name == account.DisplayName).Select(
        (rdoAccount) => rdoAccount.Index).FirstOrDefault();
      return SettingsController.DalmeDexOutlookEmails.ContainsKey(accountId);
    }

    /// <summary>
    /// Always prompt user to protect attachments
    /// </summary>
    /// <returns>True if always prompt is enabled</returns>
    public bool IsAlwaysPromptSendProtected() {
      return SettingsController.PromptToProtectAttachments;
    }
  }
}
