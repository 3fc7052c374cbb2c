namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ChangeDocumentsPermissionsSharePointJson.AddedRecipients.
    /// </summary>
    public class SharePointRecipientsJson : BaseJson
    {
    }
}
