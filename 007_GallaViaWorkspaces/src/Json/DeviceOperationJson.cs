namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Devices.SwitchUserV30 (POST /devices/).
    /// </summary>
    public class DeviceOperationJson : BaseJson
    {
    }
}
