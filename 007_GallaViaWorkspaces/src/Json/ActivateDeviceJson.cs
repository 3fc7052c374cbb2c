namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Devices.ActivateDeviceV30 (POST /devices/activate).
    /// </summary>
    public class ActivateDeviceJson : BaseJson
    {
    }
}
