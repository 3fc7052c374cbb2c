/*
 * Four 32-bit fields in fixed sequential order, passed by value to IRightsManagement license
 * calls.
 */
using System.Runtime.InteropServices;

namespace TelbeTro
{
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=8), ComVisible(true)]
    public struct AuthEnvEx
    {
	    public uint appType;
	    public uint appVersion; 
	    public uint extractOnEdit;
        public uint alignment1;
    }

}
