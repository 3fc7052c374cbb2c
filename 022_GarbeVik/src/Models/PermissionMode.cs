/*
 * Three-state permission with explicit values. Disabled is 0 and therefore the default value.
 */
namespace GarbeVik.Models
{
    public enum PermissionMode
    {
        Disabled = 0,
        Allowed = 1,
        Default = 2
    }
}
