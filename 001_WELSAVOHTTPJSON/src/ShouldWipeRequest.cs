/*
 * Asks whether a device must be wiped for one user address, and decodes the answer as the list of
 * addresses to wipe on that device.
 */
using WELSAVO.Interfaces;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
  public class ShouldWipeRequest : BaseJsonMessage
  {
    public string deviceId;
    public List<string> userAddressesToCheckForWipe = new List<string>();
    public ShouldWipeRequest(string device, string address)
    {
      this.deviceId = device;
      this.userAddressesToCheckForWipe.Add(address);
    }
  }

  public class ShouldWipeResponse
  {
    public List<string> userAddressesToWipeOnDevice;
    public static ShouldWipeResponse CreateFromJson(string json) {
      JavaScriptSerializer serializer = new JavaScriptSerializer();
      // A response without userAddressesToWipeOnDevice leaves the list null rather than empty.
      return serializer.Deserialize<ShouldWipeResponse>(json);
    }
  }
}
