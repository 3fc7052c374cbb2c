/*
 * Request body with an external UUID, a version UUID and a user email. The second constructor sets
 * all three, while the parameterless one leaves them null, so ToString omits them.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ProtectorSealRequest : BaseJsonMessage, IProtectorSealRequest
    {
        public string externalUUID { get; set; }

        public string versionUuid { get; set; }

        public string userEmailAddress { get; set; }

        public ProtectorSealRequest()
        {
        }

        public ProtectorSealRequest(string externalUUID, string version, string userEmailAddress)
        {
            this.externalUUID = externalUUID;
            versionUuid = version;
            this.userEmailAddress = userEmailAddress;
        }
    }
}
