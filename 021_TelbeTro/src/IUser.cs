/*
 * COM-visible recipient entry. Name is write-only, and email and username are set together from
 * .NET only.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("224F9DBD-E8D6-4161-AD93-60C6575DE427"), ComVisible(true)]
    public interface IUser
    {
        string Name { set; }

        string UserEmail { get; }

        int UserPermSet { get; }

        [ComVisible(false)]
        void SetEmailAndUsername(string email, string userName);
    }

}
