/*
 * Wraps a password in a message object; the constructor replaces the empty default.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class LoginRequest : BaseJsonMessage
  {
    public string password = "";
    public LoginRequest(string Pass)
    {
      password = Pass;
    }
  }
}
