using DalmeDex.UI.Dialogs;

namespace DalmeDex.UI.Common
{
    /// <summary>
    /// Raised by ShareWorkspaceDialog for its Share button and its advanced link.
    /// </summary>
    public delegate void WSShareActionEventHandler(ShareWorkspaceDialog sender);
}
