namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Organizations.GetOrganizationSAMLUuidV30 (POST /organizations/rules/authentication/saml/get).
    /// </summary>
    public class GetOrganizationSamlUuidJson : BaseJson
    {
    }
}
