namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.EditTierV30 (POST /iapp/tiers/edit).
    /// </summary>
    public class EditTierJson : BaseJson
    {
    }
}
