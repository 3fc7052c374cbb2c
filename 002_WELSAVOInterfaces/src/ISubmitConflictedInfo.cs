/*
 * Adds a document name to the version submit data.
 */
namespace WELSAVO.Interfaces
{
    public interface ISubmitConflictedInfo : ISubmitVersionInfo
    {
        string DocumentName { get; set; }
    }
}
