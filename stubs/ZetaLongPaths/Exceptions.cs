// Stand-in for ZetaLongPaths, which NuGet does not serve. The namespace ZetaLongPaths.Exceptions
// is imported by 012 DownloadWorker; here it holds the errors this stand-in raises.
using System;

namespace ZetaLongPaths.Exceptions
{
    internal static class ZlpErrors
    {
        /// <summary>A native flag or mode this stand-in does not map to System.IO.</summary>
        public static ArgumentOutOfRangeException Unsupported(string paramName, object value)
        {
            return new ArgumentOutOfRangeException(paramName, value, "Not supported by this stand-in of ZetaLongPaths.");
        }
    }
}
