namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Iapp.CreateSAMLIdpSettingsV30 (POST /iapp/saml/createSAMLIdpSettings/).
    /// </summary>
    public class CreateSAMLIDPSettingsResultJson : BaseJson
    {
    }
}
