namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ListIdpSettingsResultItemJson.ClientsTTLConfig.
    /// </summary>
    public class ClientTokenTTLConfigJson : BaseJson
    {
    }
}
