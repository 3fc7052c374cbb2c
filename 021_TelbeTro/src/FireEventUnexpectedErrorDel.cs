/*
 * Handler with the same parameters as IRegEvents.OnUnexpectedError.
 */
namespace TelbeTro
{
    public delegate void FireEventUnexpectedErrorDel(string DocId, int hr);
}
