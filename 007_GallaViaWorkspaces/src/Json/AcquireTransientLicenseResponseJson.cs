namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.AcquireLicenseV30 (POST /transient/workspace/license).
    /// </summary>
    public class AcquireTransientLicenseResponseJson : BaseJson
    {
    }
}
