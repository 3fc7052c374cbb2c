/*
 * AuthEnvEx has sequential layout, so its four uint fields marshal in declared order as 16 bytes;
 * DRMEncodingType lists six kinds, from BASE64 at 0 to RAW at 5.
 */
using System.Runtime.InteropServices;

namespace DalmeDex.Engine.ManagedInterfaces
{
    [StructLayout(LayoutKind.Sequential)]
    public struct AuthEnvEx
    {
        public uint appType;
        public uint appVersion;
        public uint extractOnEdit;
        public uint alignment1;
    };

    [ComVisible(false)]
    public enum DRMEncodingType { BASE64, STRING, LONG, TIME, UINT, RAW };
}
