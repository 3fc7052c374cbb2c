/*
 * Describes one file transfer: local and target path, target name, upload key, device type, and
 * whether to compute a hash.
 */
namespace WELSAVO.Interfaces
{
    public interface IFileRequestData
    {
        string LocalPath { get; set; }
        IUploadKey FileKey { get; set; }
        string FileTargetName { get; set; }
        DeviceType DeviceType { get; set; }
        string TargetPath { get; set; }
        bool CalcHash { get; set; }
    }
}
