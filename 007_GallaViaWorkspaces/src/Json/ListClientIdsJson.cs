namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list client IDs
    /// </summary>
    public class ListClientIdsJson : BaseJson
    {
        // Empty
    }
}
