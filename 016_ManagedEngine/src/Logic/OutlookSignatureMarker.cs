using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ManagedEngine.Logic
{
    /// <summary>
    /// Puts a hidden marker at the start of every Outlook HTML signature and keeps watching the
    /// folder so that new or edited signatures are marked too.
    /// </summary>
    internal class OutlookSignatureMarker
    {
        // This marker is composed of the UTF8 character 0x200b (ZWSP) at the start of the signature so it will be easy for the engine/addins to identify
        // a signature's beginning when trying to insert an attachment's link to it.
        // 0x200B will appear identical as 0x20 (Space), more info here: http://en.wikipedia.org/wiki/Zero-width_space
        private const string SD_STR_DALMEDEX_SIGNATURE_MARKER_ASCI_HEX = "&#x200b;&#x200b;&#x200b;&#x200b;&#x200b;";
        /// <summary>
        /// The same marker written as decimal entities; both forms count as already marked, but new
        /// marks are always written in the hex form.
        /// </summary>
        private const string SD_STR_DALMEDEX_SIGNATURE_MARKER_ASCI_DEC = "&#8203;&#8203;&#8203;&#8203;&#8203;";
        private FileSystemWatcher m_Watcher;

        /// <summary>
        /// Detaches only the parent-folder handlers; the watcher object is then replaced, not
        /// disposed.
        /// </summary>
        public void StopMonitoringParent()
        {
            if (m_Watcher != null)
            {
                m_Watcher.EnableRaisingEvents = false;
                m_Watcher.Created -= SignatureFolderChanged;
                m_Watcher.Error -= WatcherError;
            }
        }

        /// <summary>
        /// If the Signatures folder exists, it is marked and watched. If not, the parent folder is
        /// watched until the Signatures folder is created.
        /// </summary>
        public void MonitorOutlookSignaturesDirecotry()
        {
            if (Directory.Exists(SignaturesPath))
            {
                MarkAllSignatures();

                m_Watcher = new FileSystemWatcher(SignaturesPath);
                m_Watcher.Created += SignatureFileChanged;
                m_Watcher.Changed += SignatureFileChanged;
                m_Watcher.Deleted += SignatureFileChanged;
                m_Watcher.Renamed += SignatureFileChanged;
                m_Watcher.Error += WatcherError;
                m_Watcher.EnableRaisingEvents = true;
                return;
            }

            // When neither folder exists, no watcher is created.
            if (Directory.Exists(Path.GetDirectoryName(SignaturesPath)))
            {
                m_Watcher = new FileSystemWatcher(Path.GetDirectoryName(SignaturesPath));
                m_Watcher.Created += SignatureFolderChanged;
                m_Watcher.Error += WatcherError;
                m_Watcher.EnableRaisingEvents = true;
            }
        }

        public string SignaturesPath
        {
            get
            {
                return Path.Combine(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "Microsoft"), "Signatures");
            }
        }

        private void WatcherError(object sender, ErrorEventArgs e)
        {
            Logger.Log.ErrorException("Failed monitoring Outlook Signatures dir", e.GetException());
        }

        /// <summary>
        /// Writing the marker raises a Changed event of its own; the second pass finds the marker
        /// and does not write again.
        /// </summary>
        private void SignatureFileChanged(object sender, FileSystemEventArgs e)
        {
            MarkAllSignatures();
        }

        private void SignatureFolderChanged(object sender, FileSystemEventArgs e)
        {
            if (Directory.Exists(SignaturesPath))
            {
                StopMonitoringParent();
                MonitorOutlookSignaturesDirecotry();
            }
        }

        private void MarkAllSignatures()
        {
            List<string> signaturesPaths = GetAllHtmlSignaturesFiles();

            if (signaturesPaths.Count == 0)
            {
                Logger.Log.Info("The user has no Outlook signatures.");
                return;
            }

            int writeSuccessfullCounter = 0;
            foreach (string filePath in signaturesPaths)
            {
                bool writeSucceeded = MarkHTMLSignatureFile(filePath);

                if (writeSucceeded)
                {
                    writeSuccessfullCounter++;
                }
            }

            // A file that was already marked also counts as a success.
            if (writeSuccessfullCounter == signaturesPaths.Count)
            {
                Logger.Log.Info("All Outlook signatures are marked with DalmeDex hidden HTML paragraph.");
                return;
            }

            Logger.Log.Warn(string.Format("Only {0} of {1} Outlook signatures are marked with DalmeDex hidden HTML paragraph.", writeSuccessfullCounter, signaturesPaths.Count));
        }

        private List<string> GetAllHtmlSignaturesFiles()
        {
            List<string> result = new List<string>();

            try
            {
                DirectoryInfo di = new DirectoryInfo(SignaturesPath);
                if (di.Exists)
                {
                    // New Outlook does not directly save the files with a .htm extension. Instead, it saves files
                    // without an extension and having a size of 0. Later, when the user resizes the signature
                    // window for instance, the original file is BAK-ed and replaced by files of the same name
                    // but with .htm* extensions. As these .htm* files can not be edited, only their .bak sibling.
                    // To handle this, we only work with files that both:
                    // *) Are not hidden.
                    // *) Have a name longer than 3 characters (i.e. no extension or a three chracter extension)
                    foreach (FileInfo fi in di.GetFiles("*.htm*", SearchOption.TopDirectoryOnly))
                    {
                        // "*.htm*" also matches names with longer extensions; this keeps only
                        // non-hidden names longer than 3 characters.
                        if (fi.Name.Length > 3 && (fi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                        {
                            result.Add(fi.FullName);
                        } 
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log.ErrorException("Exception thrown when searching for Outlook signature HTML files.", ex);
            }

            return result;
        }

        private bool MarkHTMLSignatureFile(string path)
        {
            try
            {
                // Read with the system default encoding unless a byte-order mark says otherwise, and
                // written back with the encoding that was read, so text outside the
                // marker is written back as it was read.
                string content;
                Encoding encoding;
                using (StreamReader reader = new StreamReader(path, Encoding.Default, true))
                {
                    content = reader.ReadToEnd();
                    encoding = reader.CurrentEncoding;
                }

                // Check if the file has already been marked
                if (content.IndexOf(SD_STR_DALMEDEX_SIGNATURE_MARKER_ASCI_HEX) != -1 ||  content.IndexOf(SD_STR_DALMEDEX_SIGNATURE_MARKER_ASCI_DEC) != -1)
                    return true;

                // Try to modify it and detect if modification actually took place
                string markedContent = MarkHTMLSignatureContent(content);
                // A null result means no table, paragraph or body tag was found; the file is left
                // as it is and reported as not marked.
                if (!string.IsNullOrEmpty(markedContent))
                {
                    File.WriteAllText(path, markedContent, encoding);
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log.ErrorException("Failed to mark signature file " + path, ex);
            }

            return false;
        }

        /// <summary>
        /// Inserts the marker before the first table, or failing that before the first "&lt;p ", or
        /// failing that just after "&lt;body&gt;". The search for "&lt;body&gt;" is exact, so a
        /// body tag with attributes is not matched. Returns null when none of these is found.
        /// </summary>
        private string MarkHTMLSignatureContent(string html)
        {
            string markedHTML = null;

            //Assumption: we won't add mesage in the middle of the table
            int tableOpeningIndex = html.IndexOf("<table", System.StringComparison.InvariantCultureIgnoreCase);
            if (tableOpeningIndex != -1)
            {
                markedHTML = html.Substring(0, tableOpeningIndex) + "<P class=MsoNormal>" + SD_STR_DALMEDEX_SIGNATURE_MARKER_ASCI_HEX + "</P>" + html.Substring(tableOpeningIndex);
                return markedHTML;
            }

            int pOpeningIndex = html.IndexOf("<p ", System.StringComparison.InvariantCultureIgnoreCase);
            if (pOpeningIndex != -1)
            {
                markedHTML = html.Substring(0, pOpeningIndex) + "<p class=MsoNormal>" + SD_STR_DALMEDEX_SIGNATURE_MARKER_ASCI_HEX + "</p>" + html.Substring(pOpeningIndex);
                return markedHTML;
            }

            const string bodyTag = "<body>";
            int bodyStartIndex = html.IndexOf(bodyTag, System.StringComparison.InvariantCultureIgnoreCase);
            if (bodyStartIndex != -1)
            {
                bodyStartIndex += bodyTag.Length;
                markedHTML = html.Substring(0, bodyStartIndex) + "<P class=MsoNormal>" + SD_STR_DALMEDEX_SIGNATURE_MARKER_ASCI_HEX + "</P>" + html.Substring(bodyStartIndex);
                return markedHTML;
            }

            return markedHTML;
        }
    }
}
