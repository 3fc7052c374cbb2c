/*
 * Parses a JSON object with activeUser and availableUsers straight into UsersInfoJson; the
 * constructor replaces the preset empty instance, and unparseable input throws.
 */
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class UsersInfoJson
    {
        public string activeUser;
        public string[] availableUsers;
    }

    public class ForDeviceResponse
    {
        public UsersInfoJson usersInfo = new UsersInfoJson();

        public ForDeviceResponse(string json)
        {
            var serializer = new JavaScriptSerializer();
            usersInfo = serializer.Deserialize<UsersInfoJson>(json);
        }
    }
}
