/*
 * Pairs a repository item's URL with its id, both strings;
 * IappListExternalRepositorySettingsResultJson holds these in its SubItems set.
 */
namespace GallaVia.Workspaces.Json
{
    public class IappExternalRepositorySubItemJson : BaseJson 
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryItemUrl")]
        public string RepositoryItemUrl { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "repositoryItemId")]
        public string RepositoryItemId { get; set; }

    }
}
