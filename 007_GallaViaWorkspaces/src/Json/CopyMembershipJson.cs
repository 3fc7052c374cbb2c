namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.CopyMembershipV30 (POST /organizations/users/memberships/copy).
    /// </summary>
    public class CopyMembershipJson : BaseJson
    {
    }
}
