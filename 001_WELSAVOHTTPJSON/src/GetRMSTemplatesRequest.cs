/*
 * Request for RMS templates of the subdomain given to the constructor.
 */
namespace WELSAVO.HTTP.JSON
{
	public class GetRMSTemplatesRequest : BaseJsonMessage
	{
		public string subdomain { get; set; }

		public GetRMSTemplatesRequest(string sub)
		{
			subdomain = sub;
		}
	}
}
