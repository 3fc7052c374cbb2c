/*
 * Pairs an Add method and a Check method for each of three path kinds (creation, deletion and
 * rename); each Check returns a bool for one path.
 */
namespace WELSAVO.Interfaces
{
    public interface IIgnoreOnceQueue
    {
        void AddCreationIgnore(string path);
        void AddDeletionIgnore(string path);
        void AddRenameIgnore(string path);
        bool CheckCreatedPath(string path);
        bool CheckDeletedPath(string path);
        bool CheckRenamedPath(string path);
    }
}
