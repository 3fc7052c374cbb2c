/*
 * Holds a set of DocumentUuidAndVersionJson entries, each listing one document's versions; the set
 * is null when absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DocumentsVersionsJson : BaseJson
    {
        [JsonProperty(PropertyName = "uuidsToVersions")]
        public HashSet<DocumentUuidAndVersionJson> UuidsToVersions { get; set; }
    }
}
