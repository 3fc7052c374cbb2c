namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by BulkOperationResultJson.ProblematicItems.
    /// </summary>
    public class ItemErrorInfoJson : BaseJson
    {
    }
}
