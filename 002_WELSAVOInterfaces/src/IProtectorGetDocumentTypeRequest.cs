/*
 * Asks for a document's download type by its external UUID, version and user email.
 */
namespace WELSAVO.Interfaces
{
    public interface IProtectorGetDocumentTypeRequest
    {
        string externalUUID { get; set; }
        string userEmailAddress { get; set; }
        string versionUuid { get; set; }
    }
}
