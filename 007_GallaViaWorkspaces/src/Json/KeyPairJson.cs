namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by UserKeysJson.EveryoneKeys.
    /// </summary>
    public class KeyPairJson : BaseJson
    {
    }
}
