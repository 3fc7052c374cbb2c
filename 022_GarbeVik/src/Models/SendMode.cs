/*
 * Four send modes. FullOptions is 0 and therefore the default value.
 */
namespace GarbeVik.Models
{
    public enum SendMode
    {
        FullOptions,
        OnlyNormal,
        SecureTransferOnly,
        NormalOrSecureTransfer
    }
}
