namespace GallaVia.Workspaces.Json
{
    using Newtonsoft.Json;

    /// <summary>
    /// Json for organization password update request
    /// </summary>
    public class OrganizationPasswordPolicyInputJson : BaseJson
    {
    }
}
