/*
 * Request body carrying an object URL and a workspace GUID, both set by the constructor and
 * serialized under those names.
 */
namespace WELSAVO.HTTP.JSON
{
    public class CmisDocumentInfoRequest : BaseJsonMessage
    {
        public string objectUrl { get; set; }

        public string workspaceGuid { get; set; }

        public CmisDocumentInfoRequest(string objectUrl, string workspaceGuid)
        {
            this.objectUrl = objectUrl;
            this.workspaceGuid = workspaceGuid;
        }
    }
}
