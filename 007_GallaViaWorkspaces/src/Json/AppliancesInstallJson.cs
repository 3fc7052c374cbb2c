/*
 * A batch of appliance installs; the set starts empty, so callers can add to it without a null
 * check.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class AppliancesInstallJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "appliances")]
        public HashSet<ApplianceInstallJson> Appliances { get; set; } = new HashSet<ApplianceInstallJson>();
    }
}
