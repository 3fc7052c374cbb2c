using System;
using System.IO;

namespace GarbeVik.Utils
{
    public class TemporaryFileFactory : ITemporaryFileFactory
    {
        /// <summary>
        /// Creates the file in a new folder of its own under the temp folder, so callers may delete
        /// the whole folder with it. Without contents the file is created empty.
        /// </summary>
        public string Create(string filename, string contents = null)
        {
            var folder = Path.Combine(Path.GetTempPath(), "GarbeVik", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, filename);
            File.WriteAllText(path, contents ?? string.Empty);
            return path;
        }
    }
}
