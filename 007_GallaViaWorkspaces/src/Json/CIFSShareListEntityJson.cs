namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of CIFS.GetSharesV30 (POST /cifs/shares/list/get).
    /// </summary>
    public class CIFSShareListEntityJson : BaseJson
    {
    }
}
