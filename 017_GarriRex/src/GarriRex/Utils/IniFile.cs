using System;
using System.IO;

namespace GarriRex.Utils
{
    /// <summary>
    /// Reads values from an .ini file such as a folder's desktop.ini ("[section]" lines followed by
    /// "key=value" lines). Section and key names compare without case, as Windows does.
    /// desktop.ini is often written as UTF-16; the byte-order mark decides the encoding.
    /// </summary>
    public class IniFile
    {
        private readonly string m_Path;

        public IniFile(string path)
        {
            m_Path = path;
        }

        /// <summary>
        /// Returns the value with surrounding blanks removed, or an empty string when the file,
        /// the section or the key is missing.
        /// </summary>
        public string ReadValue(string section, string key)
        {
            if (!File.Exists(m_Path))
            {
                return string.Empty;
            }

            bool inSection = false;
            foreach (string rawLine in File.ReadAllLines(m_Path))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }

                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }

                if (!inSection)
                {
                    continue;
                }

                int equals = line.IndexOf('=');
                if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(equals + 1).Trim();
                }
            }

            return string.Empty;
        }
    }
}
