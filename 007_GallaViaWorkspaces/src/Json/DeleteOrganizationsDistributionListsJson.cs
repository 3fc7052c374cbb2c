/*
 * Lists the names of the distribution lists to delete. The set is null until assigned.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class DeleteOrganizationsDistributionListsJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.LIST_NAMES)]
        public HashSet<string> ListNames { get; set; }
        /// <summary>
        /// Defaults to true, so a new request sends ForceAction set unless the caller clears it.
        /// </summary>
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FORCE_ACTION)]
        public bool? ForceAction { get; set; } = true;
    }
}
