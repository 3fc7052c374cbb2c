namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.EditFoldersAndDocumentsSettingsBulkV30 (POST /imanage/workspace/folders/documents/settings/edit).
    /// </summary>
    public class IManageEditFoldersAndDocumentsSettingsBulkJson : BaseJson
    {
    }
}
