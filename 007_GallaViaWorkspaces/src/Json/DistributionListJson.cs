namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.DistributionListsV30 (GET /organizations/distributionLists).
    /// </summary>
    public class DistributionListJson : BaseJson
    {
    }
}
