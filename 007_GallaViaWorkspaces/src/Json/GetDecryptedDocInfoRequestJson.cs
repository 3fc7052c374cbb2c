namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of onlineViewer.GetDecryptedDocInfoV30 (POST /onlineViewer/doc/decryptInfo).
    /// </summary>
    public class GetDecryptedDocInfoRequestJson : BaseJson
    {
    }
}
