/*
 * Registers paths by kind of change (create, delete, rename); each Check method queries its
 * matching Add.
 */
namespace GallaVia.Workspaces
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
