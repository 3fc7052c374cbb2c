namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of IManageWorkspaces.InitiateConversionV30 (POST /imanage/workspace/conversion/initiate).
    /// </summary>
    public class IManageInitiateConversionJson : BaseJson
    {
    }
}
