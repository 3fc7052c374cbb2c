/*
 * Request body naming a storage location by nullable numeric ID.
 */
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class SetDefaultDocumentStorageLocationJson : BaseJson
    {
        [JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }
    }
}
