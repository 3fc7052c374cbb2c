/*
 * Pairs a workspace id with an IServerFolder whose Children form a folder tree.
 */
namespace WELSAVO.Interfaces
{
    public interface IRoomFolder
    {
        int WorkspaceId { get; }
        IServerFolder Folders { get; }
    }
}
