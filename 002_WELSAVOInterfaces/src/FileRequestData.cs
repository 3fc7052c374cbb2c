/*
 * Carries one file request: the local path, upload key, target name, device type, target path and
 * whether to compute a hash. The constructor fills every property, and unless told otherwise it
 * uses an empty target path and no hashing.
 */
namespace WELSAVO.Interfaces
{
    public class FileRequestData : IFileRequestData
    {
        public string LocalPath { get; set; }
        public IUploadKey FileKey { get; set; }
        public string FileTargetName { get; set; }
        public DeviceType DeviceType { get; set; }
        public string TargetPath { get; set; }
        public bool CalcHash { get; set; }

        public FileRequestData(string path, IUploadKey key, string targetName, DeviceType deviceType, string targetPath = "", bool calcHash = false)
        {
            LocalPath = path;
            FileKey = key;
            FileTargetName = targetName;
            DeviceType = deviceType;
            TargetPath = targetPath;
            CalcHash = calcHash;
        }
    }
}
