namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by IappUserSentDocumentJson.ExternalRepositoryData.
    /// </summary>
    public class DocumentExternalRepositoryDataJson : BaseJson
    {
    }
}
