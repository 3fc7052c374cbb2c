/*
 * Names one entity permitted on a document: its address, name, type as a free string, and a
 * nullable integer id; IappUserSentDocumentJson keeps a list of these.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappPermittedEntityJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "entityAddress")]
        public string EntityAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "entityName")]
        public string EntityName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "entityType")]
        public string EntityType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "id")]
        public int? Id { get; set; }
    }
}
