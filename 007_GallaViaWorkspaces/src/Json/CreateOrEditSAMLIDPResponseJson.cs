namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.CreateOrEditSAMLIDPV30 (POST /organizations/rules/authentication/saml/set).
    /// </summary>
    public class CreateOrEditSAMLIDPResponseJson : BaseJson
    {
    }
}
