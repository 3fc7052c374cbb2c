/*
 * Carries a single user address for a recycle-bin download check, under the key "userAddress".
 */
using System;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class ValidateDownloadSentItemsDocumentsWithRecycleBinJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public String UserAddress { get; set; }
    }
}
