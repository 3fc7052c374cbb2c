/*
 * Reads the mail accounts of an injected Redemption session, in the session's mail order, as
 * AccountInfo values; the first is the default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Redemption;
using GarbeVik.Models;

namespace GarbeVik.Forms
{
    public class OutlookAccountsManager : IOutlookAccountsManager
    {
        /// <summary>
        /// Unity injects this, and it must be set before either method runs.
        /// </summary>
        [Dependency]
        public RDOSession RDOSession { get; set; }

        public AccountInfo GetDefaultAccount()
        {
            return GetEmailAccounts().FirstOrDefault();
        }

        public IEnumerable<AccountInfo> GetEmailAccounts()
        {
            return RDOSession
                .Accounts
                .GetOrder(rdoAccountCategory.acMail)
                .Cast<RDOAccount>()
                .Select(accountInfo =>
                {
                    // Address takes the SMTP address, else the user name, else the display name,
                    // whichever is first non-null.
                    return new AccountInfo { ID = accountInfo.Index, Address = accountInfo.SMTPAddress ?? accountInfo.UserName ?? accountInfo.Name };
                })
                .Where(addressInfo => addressInfo != null)
                ;
        }
    }
}
