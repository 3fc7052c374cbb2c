/*
 * Carries only the address of the user whose sent items are downloaded.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DownloadSentItemsDocumentsWithRecycleBinJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }
    }
}
