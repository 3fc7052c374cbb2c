namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Documents.AcquireLicenseDeprecatedV30 (GET /documents/{guid}/{version}/license).
    /// </summary>
    public class DocumentLicenseJson : BaseJson
    {
    }
}
