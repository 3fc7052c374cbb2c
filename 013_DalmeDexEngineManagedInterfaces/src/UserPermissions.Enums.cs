using System.Runtime.InteropServices;

namespace DalmeDex.Engine.ManagedInterfaces
{
    /// <summary>
    /// Values written to Permissions.permission; Administer is the owner bit, the same value the
    /// user list writes as PermType.ptOwn.
    /// </summary>
    [ComVisible(false)]
    public enum UserPermissions
    {
        Administer = 1
    }
}
