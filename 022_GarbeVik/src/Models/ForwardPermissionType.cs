/*
 * NoOne is 0, so it is the default value. The other two members follow as 1 and 2.
 */
namespace GarbeVik.Models
{
    public enum ForwardPermissionType
    {
        NoOne = 0,
        AnyoneWithinDomain,
        Everyone
    }
}
