namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by DocumentAnnotationsJson.DocumentPageAnnotations.
    /// </summary>
    public class DocumentPageAnnotationsJson : BaseJson
    {
    }
}
