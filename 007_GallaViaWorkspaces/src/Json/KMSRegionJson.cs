namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.GetBYOKAllRegionsV30 (GET /organizations/byok/regions).
    /// </summary>
    public class KMSRegionJson : BaseJson
    {
    }
}
