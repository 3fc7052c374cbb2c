namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetOrganizationDataByUuidV30 (POST /iapp/organization/getDataByBesUuid).
    /// </summary>
    public class GetOrganizationDataByUuidJson : BaseJson
    {
    }
}
