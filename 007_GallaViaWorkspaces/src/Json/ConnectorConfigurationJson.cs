namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.GemsServerUrlV30 (GET /organizations/gems/url).
    /// </summary>
    public class ConnectorConfigurationJson : BaseJson
    {
    }
}
