// Stand-in for ZetaLongPaths (ZlpIOHelper), which NuGet does not serve: the file-system helpers the
// product calls (011, 012, 017), over System.IO.
using System.IO;
using System.Linq;

namespace ZetaLongPaths
{
    public static class ZlpIOHelper
    {
        private const string LongPathPrefix = @"\\?\";
        private const string LongPathUncPrefix = @"\\?\UNC\";

        public static string ForceRemoveLongPathPrefix(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            if (path.StartsWith(LongPathUncPrefix))
                return @"\\" + path.Substring(LongPathUncPrefix.Length);
            if (path.StartsWith(LongPathPrefix))
                return path.Substring(LongPathPrefix.Length);
            return path;
        }

        public static bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public static bool DirectoryExists(string folderPath)
        {
            return Directory.Exists(folderPath);
        }

        public static bool IsDirectoryEmpty(string folderPath)
        {
            return !Directory.EnumerateFileSystemEntries(folderPath).Any();
        }

        public static void DeleteDirectory(string folderPath, bool recursive)
        {
            Directory.Delete(folderPath, recursive);
        }

        public static void MoveDirectory(string sourceFolderPath, string destinationFolderPath)
        {
            Directory.Move(sourceFolderPath, destinationFolderPath);
        }

        public static ZlpFileInfo[] GetFiles(string folderPath)
        {
            return Directory.GetFiles(folderPath).Select(f => new ZlpFileInfo(f)).ToArray();
        }
    }
}
