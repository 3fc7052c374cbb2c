/*
 * Request to store login credentials (user name, password and domain) for the transient workspace
 * with the given GUID. Every value is a string, including the workspace GUID.
 */
namespace GallaVia.Workspaces.Json
{
    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class SaveTransientWorkspaceCredentialsJson : BaseJson
    {
        [JsonProperty(PropertyName = "password")]
    public string Password
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "domain")]
    public string Domain
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "workspaceGuid")]
    public string WorkspaceGuid
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "userName")]
    public string UserName
    {
        get;
        set;
    }
    }
}
