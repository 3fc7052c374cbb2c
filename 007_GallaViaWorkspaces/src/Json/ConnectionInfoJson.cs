namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ProvisionServiceRequestJson.Connectinfo.
    /// </summary>
    public class ConnectionInfoJson : BaseJson
    {
    }
}
