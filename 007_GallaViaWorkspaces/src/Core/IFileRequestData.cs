/*
 * Describes one file request: its local path, target name and path, the sending device type, and
 * whether to compute a hash.
 */
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Core
{
    public interface IFileRequestData
    {
        string LocalPath { get; set; }

        string FileTargetName { get; set; }

        string TargetPath { get; set; }

        DeviceType DeviceType { get; set; }

        bool CalcHash { get; set; }
    }
}
