/*
 * Asks to remove one user address from a group; userMembers holds just that address, and
 * distributionListMembers stays null.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  using System.Collections.Generic;

  public class RemoveUserFromGroupRequest : BaseJsonMessage
  {
    public List<string> distributionListMembers { get; set; }
    public List<string> userMembers { get; set; }

    public RemoveUserFromGroupRequest(string userAddress)
    {
      this.userMembers = new List<string>();
      this.userMembers.Add(userAddress);
    }
  }
}
