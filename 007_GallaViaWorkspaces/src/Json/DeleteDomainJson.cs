namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.DeleteDomainV30 (POST /organizations/domains/delete).
    /// </summary>
    public class DeleteDomainJson : BaseJson
    {
    }
}
