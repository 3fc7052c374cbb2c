namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.GetStorageStatusV30 (POST /organizations/storage/status).
    /// </summary>
    public class StorageStatusJson : BaseJson
    {
    }
}
