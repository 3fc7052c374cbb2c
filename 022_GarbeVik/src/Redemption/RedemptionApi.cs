using Microsoft.Office.Interop.Outlook;

namespace Redemption
{
    /// <summary>
    /// Opens the Redemption objects behind Outlook's own objects.
    /// </summary>
    public static class RedemptionApi
    {
        /// <summary>
        /// A Redemption session logged on to the same MAPI session as Outlook.
        /// </summary>
        public static RDOSession CreateRDOSession(object mapiSession)
        {
            return new RDOSession { MAPIOBJECT = mapiSession };
        }

        public static SafeExplorer AsSafeItem(Explorer explorer)
        {
            return new SafeExplorer { Item = explorer };
        }

        public static SafeInspector AsSafeItem(Inspector inspector)
        {
            return new SafeInspector { Item = inspector };
        }

        public static SafeMailItem AsSafeItem(MailItem mailItem)
        {
            return new SafeMailItem { Item = mailItem };
        }
    }
}
