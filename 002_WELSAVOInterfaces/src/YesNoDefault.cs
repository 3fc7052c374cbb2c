/*
 * Describes a three-state choice; DEFAULT is 0, so an unset field reads as DEFAULT.
 */
namespace WELSAVO.Interfaces
{
    public enum YesNoDefault
    {
        DEFAULT,
        NO,
        YES
    }
}
