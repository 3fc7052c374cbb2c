namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by MessagesJson.Messages.
    /// </summary>
    public class MessageJson : BaseJson
    {
    }
}
