/*
 * Send types are given explicit numbers, so reordering the members keeps their values. SimpleShare
 * is 10.
 */
namespace GarbeVik.Models
{
    public enum DalmeDexSendType
    {
        SecuredAndControlled = 0,
        OnlySecured = 1,
        Normal = 2,
        SimpleShare = 10
    }
}
