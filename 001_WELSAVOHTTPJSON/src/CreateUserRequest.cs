/*
 * Request body for creating a user, holding the email and name given to the constructor.
 */
namespace WELSAVO.HTTP.JSON
{
	public class CreateUserRequest : BaseJsonMessage
	{
		public string userEmail { get; set; }
		public string userName { get; set; }

		public CreateUserRequest (string mail, string name)
            : base()
		{
			userEmail = mail;
			userName = name;
		}
	}
}
