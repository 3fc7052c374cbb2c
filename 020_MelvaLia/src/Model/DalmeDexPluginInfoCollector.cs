/*
 * Builds one line of text about the installed plug-in: it finds the install folder, checks that
 * SollaNo.exe is there, and reports that file's FileVersion and ProductVersion with the folder
 * path; at each failed check it returns a message naming the missing path instead.
 */
using System.IO;
using System.Text;

namespace MelvaLia.Model
{
    class DalmeDexPluginInfoCollector : IInfoCollector<string>
    {
        public string CollectInfo()
        {
            StringBuilder info = new StringBuilder();
            string path = LeanManagedUtils.InstallInfo.InstallLocation();
            if(path == null || !Directory.Exists(path))
            {
                // A null path is formatted as empty text here.
                info.AppendFormat("Couldn't find installation folder: {0}", path);
                return info.ToString();
            }

            string sollaNoFileName = "SollaNo.exe";
            string sollaNo = Path.Combine(path, sollaNoFileName);
            if (!File.Exists(sollaNo))
            {
                info.AppendFormat("Couldn't find engine at path: {0}", sollaNo);
                return info.ToString();
            }

            // Version fields may be null if the executable carries no version resource; they then
            // print as empty.
            var version = System.Diagnostics.FileVersionInfo.GetVersionInfo(sollaNo);
            info.AppendFormat("Installed plug-in version FileVersion: {0} ProductVersion: {1} at path {2}",
                version.FileVersion, version.ProductVersion, path);

            return info.ToString();
        }
    }
}
