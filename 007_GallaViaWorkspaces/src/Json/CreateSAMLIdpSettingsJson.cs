namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.CreateSAMLIdpSettingsV30 (POST /iapp/saml/createSAMLIdpSettings/).
    /// </summary>
    public class CreateSAMLIdpSettingsJson : BaseJson
    {
    }
}
