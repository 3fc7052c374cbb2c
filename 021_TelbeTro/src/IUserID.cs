/*
 * Read-only COM-visible record of a user's email, server and integer type.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("50242B39-E8AB-41CD-9C38-BD2A482FA408"), ComVisible(true)]
    public interface IUserID
    {
        string UserEmail { get; }
    
        string UserServer { get; }

        int Type { get; }

 }
}
