/*
 * Zero is Disabled, so an unset PermissionMode value reads as Disabled.
 */
namespace GallaVia.Workspaces
{
    public enum PermissionMode
    {
        Disabled = 0,
        Allowed = 1,
        Default = 2
    }
}
