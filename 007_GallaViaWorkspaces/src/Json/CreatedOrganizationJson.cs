namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Iapp.CreateOrganizationV30 (POST /iapp/organization/create).
    /// </summary>
    public class CreatedOrganizationJson : BaseJson
    {
    }
}
