/*
 * Handler with the same parameters as IRegEvents.OnUploadComplete.
 */
namespace TelbeTro
{
    public delegate void FireEventUploadCompleteDel(string DocId, string URL);
}
