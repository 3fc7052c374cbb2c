/*
 * Lists three outcome levels; FULL is 0, so default(SuccessLevel) reads as FULL.
 */
namespace WELSAVO.Interfaces
{
    public enum SuccessLevel
    {
        FULL,
        NONE,
        PARTIAL
    }
}
