/*
 * Pairs a document UUID with its list of versions. The list has no initializer, so a body without
 * versions leaves it null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentUuidAndVersionJson : BaseJson
    {

        [JsonProperty(PropertyName = "versions")]
        public List<DocumentVersionJson> Versions { get; set; }

        [JsonProperty(PropertyName = "uuid")]
        public string Uuid { get; set; }
    }
}
