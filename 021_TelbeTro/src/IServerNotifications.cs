/*
 * COM-visible reporting of license-based actions to a server, in which OpenTrial and OpenFinished
 * share the same uint token.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [Guid("8FCB9AD7-4324-4DC9-A630-1878858146C3"), ComVisible(true)]
    public interface IServerNotifications
    {
        void OpenTrial(string license, string email, string server, uint token);
        void OpenFinished(uint token);
        void Save(string license, string email, string server);
        void Print(string license, string email, string server);
    }
}
