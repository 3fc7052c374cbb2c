namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.CreateOrEditSAMLIDPV30 (POST /organizations/rules/authentication/saml/set).
    /// </summary>
    public class CreateOrEditSAMLIDPJson : BaseJson
    {
    }
}
