namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// A record of the documents report (known type of JsonConversion).
    /// </summary>
    public class DocumentReportJson : BaseJson
    {
    }
}
