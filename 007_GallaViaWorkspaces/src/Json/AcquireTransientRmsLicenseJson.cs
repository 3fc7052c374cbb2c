namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.AcquireLicenseRmsV30 (POST /transient/workspace/license/rms).
    /// </summary>
    public class AcquireTransientRmsLicenseJson : BaseJson
    {
    }
}
