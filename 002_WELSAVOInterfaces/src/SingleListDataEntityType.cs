/*
 * Marks a single list entry as a Document (0) or a Folder (1).
 */
namespace WELSAVO.Interfaces
{
    public enum SingleListDataEntityType
    {
        Document,
        Folder
    }
}
