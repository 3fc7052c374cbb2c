/*
 * Request body carrying a single key; the parameterless constructor leaves it null, and ToString
 * then drops it.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class ProtectorUnSealGetRequest : BaseJsonMessage, IProtectorUnSealGetRequest
    {
        public string key { get; set; }

        public ProtectorUnSealGetRequest()
        {
        }

        public ProtectorUnSealGetRequest(string key)
        {
            this.key = key;
        }
    }
}
