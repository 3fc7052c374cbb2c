namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Devices.CreateDeviceNonAuthenticationV30 (POST /devices/external/create).
    /// </summary>
    public class CreateDeviceResponseJson : BaseJson
    {
    }
}
