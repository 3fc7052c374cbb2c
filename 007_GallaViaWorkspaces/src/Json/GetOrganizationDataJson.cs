namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetOrganizationDataV30 (POST /iapp/organization/getData).
    /// </summary>
    public class GetOrganizationDataJson : BaseJson
    {
    }
}
