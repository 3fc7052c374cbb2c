// Stand-in for ZetaLongPaths (ZlpPathHelper), which NuGet does not serve: the path helpers the
// product calls (011, 012, 015, 017), over System.IO.Path. Paths carrying the Windows long-path
// prefix keep it.
using System.IO;

namespace ZetaLongPaths
{
    public static class ZlpPathHelper
    {
        public static char DirectorySeparatorChar
        {
            get { return Path.DirectorySeparatorChar; }
        }

        public static string Combine(params string[] paths)
        {
            return Path.Combine(paths);
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static string GetDirectoryPathNameFromFilePath(string filePath)
        {
            return Path.GetDirectoryName(filePath);
        }

        public static string GetExtension(string path)
        {
            return Path.GetExtension(path);
        }

        public static string GetFileName(string path)
        {
            return Path.GetFileName(path);
        }

        public static string GetRandomFileName()
        {
            return Path.GetRandomFileName();
        }
    }
}
