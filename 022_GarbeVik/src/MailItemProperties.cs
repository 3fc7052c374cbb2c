using Microsoft.Office.Interop.Outlook;

namespace GarbeVik
{
    /// <summary>
    /// Marks on an Outlook mail item, kept as user properties of the item.
    /// </summary>
    public static class MailItemProperties
    {
        public const string WDProtectProperty = "WDProtect";

        /// <summary>
        /// Records whether the mail is sent protected.
        /// </summary>
        public static void SetWDProtect(MailItem mailItem, bool protect)
        {
            var property = mailItem.UserProperties.Find(WDProtectProperty)
                           ?? mailItem.UserProperties.Add(WDProtectProperty, OlUserPropertyType.olYesNo);
            property.Value = protect;
        }
    }
}
