namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Devices.DeleteUserFromDeviceV30 (POST /devices/user/delete).
    /// </summary>
    public class DeleteUserFromDeviceJson : BaseJson
    {
    }
}
