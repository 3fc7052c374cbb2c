/*
 * Carries a device identifier and a user's email and name as one request body derived from
 * BaseJsonMessage.
 */
namespace WELSAVO.HTTP.JSON
{
    public class DeviceOperationRequest : BaseJsonMessage
    {
        public DeviceOperationRequest(string deviceId, string usermail, string username)
        {
            device = deviceId;
            email = usermail;
            name = username;
        }

        public string device { get; set; }
        public string email { get; set; }
        public string name { get; set; }
    }
}
