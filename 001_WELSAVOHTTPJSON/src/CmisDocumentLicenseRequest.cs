/*
 * Request body pairing a document path with a workspace UUID, both set once in the constructor.
 */
namespace WELSAVO.HTTP.JSON
{
    public class CmisDocumentLicenseRequest : BaseJsonMessage
    {
        public string path { get; set; }

        public string workspaceUuid { get; set; }

        public CmisDocumentLicenseRequest(string path, string workspaceUuid)
        {
            this.path = path;
            this.workspaceUuid = workspaceUuid;
        }
    }
}
