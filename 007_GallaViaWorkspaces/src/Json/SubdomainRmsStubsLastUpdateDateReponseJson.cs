namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.GetSubdomainRmsStubsLastUpdateDateV30 (POST /organizations/subdomain/rms/enrollment/lastUpdateDate).
    /// </summary>
    public class SubdomainRmsStubsLastUpdateDateReponseJson : BaseJson
    {
    }
}
