namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.GetOrganizationActiveBYOKV30 (GET /organizations/byok/active).
    /// </summary>
    public class OrganizationActiveBYOKJson : BaseJson
    {
    }
}
