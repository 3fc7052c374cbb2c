namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Iapp.GetIOSExceptionByDeviceV30 (POST /iapp/reports/support/exception/ios/device/list).
    /// </summary>
    public class GetExceptionByDeviceLimitIappJson : BaseJson
    {
    }
}
