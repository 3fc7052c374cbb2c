/*
 * Request for the version history of one document, identified by guid.
 */
namespace WELSAVO.HTTP.JSON
{
	public class GetDocVersionsReqeust : BaseJsonMessage
	{
		public string documentGuid { get; set; }

		public GetDocVersionsReqeust(string docId)
		{
			documentGuid = docId;
		}
	}
}
