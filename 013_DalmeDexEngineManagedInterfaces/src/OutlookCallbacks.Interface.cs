/*
 * Callbacks reporting an upload's completion with its URL, or an error with an int.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public interface IOutlookCallbacks
    {
        void FireEventUploadComplete(string DocId, string URL);

        void FireEventUnexpectedError(string DocId, int hr);
    }
}
