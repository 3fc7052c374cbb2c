/*
 * Request body that opens a session, carrying the device id, email and password exactly as passed
 * to the constructor.
 */
namespace WELSAVO.HTTP.JSON
{
	public class CreateSessionRequest : BaseJsonMessage
	{
		public string device { get; set; }
		public string email { get; set; }
		public string password { get; set; }

		public CreateSessionRequest (string deviceId, string mail, string pass)
            : base()
		{
			device = deviceId;
			email = mail;
			password = pass;
		}
	}
}
