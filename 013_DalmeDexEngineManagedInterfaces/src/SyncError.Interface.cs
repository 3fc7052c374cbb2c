/*
 * Read or unread flag shared by items such as ISyncError, which extends it.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IUnreadable
    {
        bool Unread { get; set; }
    }
}
