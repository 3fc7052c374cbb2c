namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of TransientWorkspaces.GetPathInfoV30 (POST /transient/workspace/path/info/list).
    /// </summary>
    public class GetPathInfoJson : BaseJson
    {
    }
}
