namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Devices.AuthenticateDeviceAndUserByUrlV30 (POST /devices/).
    /// </summary>
    public class IosAuthJson : BaseJson
    {
    }
}
