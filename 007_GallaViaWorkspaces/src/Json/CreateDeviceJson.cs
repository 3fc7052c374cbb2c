namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Devices.CreateDeviceNonAuthenticationV30 (POST /devices/external/create).
    /// </summary>
    public class CreateDeviceJson : BaseJson
    {
    }
}
