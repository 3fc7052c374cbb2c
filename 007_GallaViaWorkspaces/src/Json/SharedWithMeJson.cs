namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Items.GetSharedWithMeV30 (POST /items/sharedWithMe).
    /// </summary>
    public class SharedWithMeJson : BaseJson
    {
    }
}
