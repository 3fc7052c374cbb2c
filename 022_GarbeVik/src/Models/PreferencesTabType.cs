/*
 * Preferences tabs Outlook, Plugins and Server, numbered 0 to 2.
 */
namespace GarbeVik.Models
{
    public enum PreferencesTabType
    {
        Outlook,
        Plugins,
        Server
    }
}
