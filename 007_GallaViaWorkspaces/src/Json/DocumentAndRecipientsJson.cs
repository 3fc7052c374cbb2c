namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by RoomEmailDataJson.DocumentsToUsers.
    /// </summary>
    public class DocumentAndRecipientsJson : BaseJson
    {
    }
}
