namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.GetOrganizationSAMLUuidV30 (POST /organizations/rules/authentication/saml/get).
    /// </summary>
    public class GetOrganizationSamlUuidResponseJson : BaseJson
    {
    }
}
