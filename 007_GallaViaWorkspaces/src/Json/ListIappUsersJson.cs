namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to the list of Iapp users in the tenant.
    /// </summary>
    public class ListIappUsersJson : BaseJson
    {
        // Empty
    }
}
