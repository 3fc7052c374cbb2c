namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.GetInfoUnauthV30 (POST /documents/unauth).
    /// </summary>
    public class GetInfoUnauthDocumentResultJson : BaseJson
    {
    }
}
