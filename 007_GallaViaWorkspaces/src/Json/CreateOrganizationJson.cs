namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.CreateOrganizationV30 (POST /iapp/organization/create).
    /// </summary>
    public class CreateOrganizationJson : BaseJson
    {
    }
}
