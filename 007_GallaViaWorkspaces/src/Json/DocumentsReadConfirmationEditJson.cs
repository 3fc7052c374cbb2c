namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Documents.DocumentsReadConfirmationEditV30 (POST /documents/read/confirmation/edit).
    /// </summary>
    public class DocumentsReadConfirmationEditJson : BaseJson
    {
    }
}
