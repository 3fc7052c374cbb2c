/*
 * Lists the available email accounts as AccountInfo values and picks out the default account.
 */
using System.Collections.Generic;
using ExchangeAPI;
using GarbeVik.Models;
using Microsoft.Office.Interop.Outlook;

namespace GarbeVik.Forms
{
    public interface IOutlookAccountsManager
    {
        IEnumerable<AccountInfo> GetEmailAccounts();
        AccountInfo GetDefaultAccount();
    }
}
