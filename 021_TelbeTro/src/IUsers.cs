/*
 * COM-visible builder of a document's user list covering an owner, recipients, domains or
 * everyone.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("3890A7E0-821E-4973-815A-AEF6E0B32FC2"), ComVisible(true)]
    public interface IUsers
    {
        void AddOwnerUser(string email);
        /// <summary>
        /// Emails arrive from COM as a SAFEARRAY of BSTR strings.
        /// </summary>
        void BuildRecipientsUsers(int permset, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] emails);
        void BuildDomainsUsers(int permset, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] emails);
        void BuildAuthAllUser(int permset);
    }

}
