/*
 * Request for the organization policy that applies to one document guid.
 */
namespace WELSAVO.HTTP.JSON
{
	public class GetOrganizationPolicyByDocumentRequest : BaseJsonMessage
	{
		public string documentGuid { get; set; }

		public GetOrganizationPolicyByDocumentRequest(string docId)
		{
			this.documentGuid = docId;
		}
	}
}
