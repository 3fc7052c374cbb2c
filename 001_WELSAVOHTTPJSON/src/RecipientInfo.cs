/*
 * Pairs a user address with a PermissionInfo that starts at its print-only defaults.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class RecipientInfo
  {
    public string user = "";
    public PermissionInfo permission = new PermissionInfo();
    public RecipientInfo(string email){
      user = email;
    }
  }
}
