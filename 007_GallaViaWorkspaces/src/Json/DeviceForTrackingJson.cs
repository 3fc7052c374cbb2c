namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ListDevicesJson.Devices.
    /// </summary>
    public class DeviceForTrackingJson : BaseJson
    {
    }
}
