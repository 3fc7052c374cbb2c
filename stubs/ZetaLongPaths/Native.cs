// Stand-in for ZetaLongPaths (ZetaLongPaths.Native), which NuGet does not serve: the enum members
// the product uses (017 FileSysUtils, 012 SyncMonitor, 015 ShareWorkspaceDialog), with the Win32
// values their names stand for.
using System;

namespace ZetaLongPaths.Native
{
    [Flags]
    public enum FileAttributes
    {
        ReadOnly = 0x1,
        Hidden = 0x2,
        Normal = 0x80
    }

    public enum CreationDisposition : uint
    {
        OpenExisting = 3
    }

    [Flags]
    public enum FileAccess : uint
    {
        GenericRead = 0x80000000
    }

    [Flags]
    public enum FileShare : uint
    {
        Read = 0x1
    }
}
