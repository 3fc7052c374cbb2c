using System;

namespace DalmeDex.UI.Dialogs
{
    /// <summary>
    /// A signed-in account as the tray menu lists it (AccountRenderer draws the two lines).
    /// </summary>
    public class ServerEmailPair
    {
        public ServerEmailPair(string server, string email)
        {
            Server = server;
            Email = email;
        }

        public string Server { get; private set; }

        public string Email { get; private set; }
    }

    /// <summary>
    /// The user's answer in UnsupportedFilesDialog.
    /// </summary>
    public enum ECONF_UNSUPPORT_TYPES
    {
        ECONF_DONT_SEND,
        ECONF_REMOVE_UNSUPPORTED,
        ECONF_SEND_BY_SECURED_TRANSFER,
        ECONF_SEND_AS_REGULAR
    }

    /// <summary>
    /// Raised by GenerateLogDialog when it closes, so the tray re-enables its menu item.
    /// </summary>
    public delegate void EnableGenerateLogsMenuItemDel(object sender, EventArgs e);
}
