/*
 * Lists the tag names to delete in a list that is null until assigned and may hold duplicates.
 * ForceAction defaults to true.
 */
namespace GallaVia.Workspaces.Json
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class DeleteTagsJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.TAG_NAMES)]
        public List<string> TagNames { get; set; }
        [JsonProperty(PropertyName = WorkspacesSdkHelper.FORCE_ACTION)]
        public bool? ForceAction { get; set; } = true;
    }
}
