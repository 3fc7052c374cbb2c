namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of onlineViewer.GetDecryptedDocInfoV30 (POST /onlineViewer/doc/decryptInfo).
    /// </summary>
    public class DecryptedDocInfoResultJson : BaseJson
    {
    }
}
