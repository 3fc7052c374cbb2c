namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of CIFS.ClearCredentialsV30 (POST /cifs/credentials/clear).
    /// </summary>
    public class ClearCIFSCredentialsJson : BaseJson
    {
    }
}
