using Unity;
using Redemption;

namespace GarbeVik.Utils
{
    public class ExchangeAddressBook : IExchangeAddressBook
    {
        [Dependency]
        public RDOSession RDOSession { get; set; }

        /// <summary>
        /// Null when the address book has no entry of that name.
        /// </summary>
        public RDOAddressEntry ResolveExchangeAccount(string accountName)
        {
            return RDOSession.AddressBook.ResolveName(accountName);
        }
    }
}
