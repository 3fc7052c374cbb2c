using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     Add entities to a whitelist Json object
    /// </summary>
    public class AddEmailProtectorWhitelistEntitiesJson : BaseJson
    {
        /// <summary>
        /// There is no initializer, so this is null until assigned, unlike most collections in
        /// these request types.
        /// </summary>
        [JsonProperty(PropertyName = "permittedEntitiesToWhitelist")]
        public HashSet<PermittedEntityFromUserJson> PermittedEntitiesToWhitelist { get; set; }
    }
}
