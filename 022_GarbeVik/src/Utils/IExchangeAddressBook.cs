using Redemption;
using Microsoft.Office.Interop.Outlook;
using GarbeVik.Api;

namespace GarbeVik.Utils
{
    public interface IExchangeAddressBook
    {
        /// <summary>
        /// Resolves an account name to an Exchange address book entry.
        /// </summary>
        RDOAddressEntry ResolveExchangeAccount(string accountName);
    }
}
