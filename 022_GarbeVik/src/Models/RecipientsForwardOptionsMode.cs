/*
 * Forward-options modes SecureTransfer (0) and Controlled (1).
 */
namespace GarbeVik.Models
{
    public enum RecipientsForwardOptionsMode
    {
        SecureTransfer,
        Controlled
    }
}
