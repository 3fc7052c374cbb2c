namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.DeleteClassificationV30 (POST /organizations/classifications/delete).
    /// </summary>
    public class ClassificationJson : BaseJson
    {
    }
}
