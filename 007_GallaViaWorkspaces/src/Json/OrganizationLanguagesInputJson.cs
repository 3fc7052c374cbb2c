namespace GallaVia.Workspaces.Json
{
    using Newtonsoft.Json;

    /// <summary>
    /// Input Json for update organization Languages
    /// </summary>
    public class OrganizationLanguagesInputJson : BaseJson
    {
    }
}
