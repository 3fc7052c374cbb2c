using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DalmeDex.RMS.LicenseCache.Storage
{
    /// <summary>
    /// The files of the RMS licence cache: one folder per server and user (named by a hash of
    /// the lower-cased names, which may hold characters a file name can't), one
    /// "&lt;docId&gt;.xml" file per document. A file's last write time is when its licence was
    /// last saved.
    /// </summary>
    public class LicenseStore
    {
        private const string LICENSE_FILE_EXTENSION = ".xml";

        private readonly string m_Root;

        public LicenseStore(string root)
        {
            m_Root = root;
        }

        public string Root
        {
            get { return m_Root; }
        }

        public void Save(string email, string server, string docId, string licenseXml)
        {
            string folder = Path.Combine(ServerFolder(server), Hash(email));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, FileName(docId)), licenseXml, Encoding.UTF8);
        }

        /// <summary>
        /// Ids of the user's licences saved before the given time, the oldest first, at most max
        /// (no limit when max is negative).
        /// </summary>
        public IEnumerable<string> GetDocIdsSavedBefore(string email, string server, DateTime savedBeforeUtc, int max)
        {
            string folder = Path.Combine(ServerFolder(server), Hash(email));
            if (!Directory.Exists(folder))
            {
                return new List<string>();
            }

            var ids = new DirectoryInfo(folder).GetFiles("*" + LICENSE_FILE_EXTENSION)
                .Where(f => f.LastWriteTimeUtc < savedBeforeUtc)
                .OrderBy(f => f.LastWriteTimeUtc)
                .Select(f => Path.GetFileNameWithoutExtension(f.Name));

            return (max < 0 ? ids : ids.Take(max)).ToList();
        }

        /// <summary>
        /// Deletes the document's licence of every user; returns how many files went.
        /// </summary>
        public int DeleteDocument(string docId)
        {
            if (!Directory.Exists(m_Root))
            {
                return 0;
            }

            int count = 0;
            foreach (string file in Directory.GetFiles(m_Root, FileName(docId), SearchOption.AllDirectories))
            {
                File.Delete(file);
                count++;
            }
            return count;
        }

        public void DeleteUser(string email, string server)
        {
            DeleteFolder(Path.Combine(ServerFolder(server), Hash(email)));
        }

        public void DeleteServer(string server)
        {
            DeleteFolder(ServerFolder(server));
        }

        public void DeleteAll()
        {
            DeleteFolder(m_Root);
        }

        private static void DeleteFolder(string folder)
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        private string ServerFolder(string server)
        {
            return Path.Combine(m_Root, Hash(server));
        }

        private static string FileName(string docId)
        {
            // Document ids are GUIDs; anything that can't be in a file name is replaced.
            string name = new string(docId.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
            return name + LICENSE_FILE_EXTENSION;
        }

        private static string Hash(string name)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes((name ?? string.Empty).ToLowerInvariant()));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
