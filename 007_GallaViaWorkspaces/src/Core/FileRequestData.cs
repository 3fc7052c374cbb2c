/*
 * Holds the inputs of one file request: local path, target name and path, device type, and whether
 * to calculate a hash.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Core
{
    public class FileRequestData : IFileRequestData
    {
        public string LocalPath { get; set; }
        public string FileTargetName { get; set; }
        public string TargetPath { get; set; }
        public DeviceType DeviceType { get; set; }
        public bool CalcHash { get; set; }

        /// <summary>
        /// Target path defaults to an empty string and hashing is off unless the caller asks for
        /// it.
        /// </summary>
        public FileRequestData(
            string path,
            string targetName,
            DeviceType deviceType,
            string targetPath = "",
            bool calcHash = false)
        {
            LocalPath = path;
            FileTargetName = targetName;
            TargetPath = targetPath;
            DeviceType = deviceType;
            CalcHash = calcHash;
        }
    }
}
