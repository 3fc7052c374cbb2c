namespace ZetaLongPaths
{
    // useful helper, which allow using long paths like ordinary path (e.g. with System.IO.Path.GetFileName)
    static public class ZlpExt
    {
        /// <summary>
        /// Wraps the long-path helper so callers get an ordinary path without the long-path prefix.
        /// </summary>
        static public class ZlpPathHelper
        {
            static public string GetDirectoryName(string filePath)
            {
                return ZlpIOHelper.ForceRemoveLongPathPrefix(ZetaLongPaths.ZlpPathHelper.GetDirectoryPathNameFromFilePath(filePath));
            }
        }
    }
}
