/*
 * Request body that names a workspace by GUID, which is the only member it sends.
 */
namespace WELSAVO.HTTP.JSON
{
    public class GetOrganizationPolicyByWorkspace : BaseJsonMessage
    {
        public string workspaceGuid { get; set; }
        public GetOrganizationPolicyByWorkspace(string workspaceGuid)
        {
            this.workspaceGuid = workspaceGuid;   
        }
    }
}
