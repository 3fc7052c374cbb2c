namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.GetLastDocsWithActivityV30 (POST /documents/last/list).
    /// </summary>
    public class LastDocsWithActivityJson : BaseJson
    {
    }
}
