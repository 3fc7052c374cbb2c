namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.AddOrganizationDocumentStorageLocationV30 (POST /iapp/organization/document/storage/location/add).
    /// </summary>
    public class AddOrganizationDocumentStorageLocationRequestJson : BaseJson
    {
    }
}
