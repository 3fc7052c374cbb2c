/*
 * Two expiration modes, SecureTransfer and Controlled, numbered 0 and 1 by declaration order.
 */
namespace GarbeVik.Models
{
    public enum DocumentExpirationMode
    {
        SecureTransfer,
        Controlled
    }
}
