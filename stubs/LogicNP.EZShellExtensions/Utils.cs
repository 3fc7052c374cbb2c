// Stand-in for LogicNP EZShellExtensions (not served by NuGet): the data object Explorer hands a
// context-menu extension and the PIDL helpers. There is no shell here: a "PIDL" is a key into a
// table of paths, filled when the host builds a data object from paths.
using System;
using System.Collections.Generic;

namespace LogicNP.EZShellExtensions.Interop
{
    /// <summary>The selection Explorer passes to OnInitializeEx.</summary>
    public interface IOleDataObject
    {
    }
}

namespace LogicNP.EZShellExtensions
{
    /// <summary>A selection of paths, as the host (the example or a test) plays Explorer.</summary>
    public class HostDataObject : Interop.IOleDataObject
    {
        public HostDataObject(params string[] paths)
        {
            Pidls = new IntPtr[paths.Length];
            for (int i = 0; i < paths.Length; i++)
            {
                Pidls[i] = Utils.AddPath(paths[i]);
            }
        }

        internal IntPtr[] Pidls { get; private set; }
    }

    public static class Utils
    {
        private static readonly Dictionary<IntPtr, string> s_Paths = new Dictionary<IntPtr, string>();
        private static long s_NextPidl = 1;

        internal static IntPtr AddPath(string path)
        {
            lock (s_Paths)
            {
                IntPtr pidl = new IntPtr(s_NextPidl++);
                s_Paths[pidl] = path;
                return pidl;
            }
        }

        public static IntPtr[] GetPIDLListFromDataObject(Interop.IOleDataObject dataObject)
        {
            HostDataObject data = dataObject as HostDataObject;
            return data == null ? new IntPtr[0] : (IntPtr[])data.Pidls.Clone();
        }

        /// <summary>The path of a PIDL; null for an unknown one.</summary>
        public static string PathFromPIDL(IntPtr pidl)
        {
            lock (s_Paths)
            {
                string path;
                return s_Paths.TryGetValue(pidl, out path) ? path : null;
            }
        }
    }
}
