/*
 * Works out which email address should view rights-protected Office content served by a given
 * host. It reads the user/server pairs stored in the local license files, keeps the emails whose
 * server matches, and, if several remain, narrows them to the one with an open API session on that
 * host. Parsed file results are cached per path in a static dictionary, and the file scan runs
 * under a shared lock. Separately, IsDRMServerAlive tests a connection to a host.
 * GetDomainAdRmsScp looks up an Active Directory service connection point and caches the answer
 * for up to a day.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using OpenMcdf;
using WELSAVO.Interfaces;
using DalmeDex.Engine.ManagedInterfaces;
using System.Linq;
using DalmeDex.Engine.ServerInterop;
using static DalmeDex.Engine.ServerInterop.Logger;
using GarriRex.Utils;
using DalmeDex.RMS.LicenseCache;
using LeanManagedUtils;
using System.DirectoryServices;

namespace GarriRex
{
    /// <summary>
    /// Email/server pair read from one license file; the copy constructor lets the cache hold its
    /// own instance, separate from the object handed back to the caller.
    /// </summary>
    public class DRMViewingUser
    {
        public string Email { get; set; }

        public string Server { get; set; }

        public DRMViewingUser()
        {
        }

        public DRMViewingUser(string email, string server)
        {
            Email = email;
            Server = server;
        }

        public DRMViewingUser(DRMViewingUser viewingUser)
        {
            Email = viewingUser.Email;
            Server = viewingUser.Server;
        }
    }

    public class DRMUtils
    {
        /// <summary>
        /// Keyed by the full license file path; holds the parsed pair so a file is only parsed
        /// again after a failed parse, and is read and written only while lockObject is held.
        /// </summary>
        private static CacheItemDictionary<string, DRMViewingUser> cacheItemDictionary = new CacheItemDictionary<string, DRMViewingUser>();
        /// <summary>
        /// Serializes the scan of license files and all access to cacheItemDictionary between
        /// concurrent callers.
        /// </summary>
        private static object lockObject = new object();

        /// <summary>
        /// Cache state for GetDomainAdRmsScp: null means nothing cached yet, empty string means the
        /// search found no object.
        /// </summary>
        private static DateTime lastScpCheck = DateTime.Now;
        private static String CachedAdRmsScp = null;

        /// <summary>
        /// Returns an empty string whenever no single user can be settled: unknown app, no
        /// candidates, or several candidates without exactly one session match.
        /// </summary>
        public static string GetDRMViewingUser(OfficeApplicationType app, int version, string plServer)
        {
            string drmViewingUser = string.Empty;

            if (app == OfficeApplicationType.None)
            {
                Log.Info("Unknown Office App, returning empty string.");
                return string.Empty;
            }

            // The Office version decides which license folder is scanned; only candidates whose
            // stored server equals plServer come back.
            List<string> viewingUserCandidates = GetDRMViewingUserCandidates(version, plServer);

            if (viewingUserCandidates.Count == 0)
            {
                Log.Info(string.Format("No viewingUserCandidates found. app = '{0}'. version = '{1}'. plServer = '{2}'.", app, version, plServer));
                return string.Empty;
            }
            if (viewingUserCandidates.Count == 1)
            {
                drmViewingUser = viewingUserCandidates.First();
                Log.Info(string.Format("Exactly single viewingUserCandidate found. userCandidate = '{0}'. app = '{1}'. version = '{2}'. plServer = '{3}'.", drmViewingUser, app, version, plServer));
            }

            if (viewingUserCandidates.Count > 1)
            {
                //Go through all open sessions
                List<WELSAVO.SrvCalls.Logic.ApiSession> apiSessions = Sessions.Instance.GetAllOpenSessions();
                List<string> emailsWithSessions = new List<string>();

                foreach (WELSAVO.SrvCalls.Logic.ApiSession session in apiSessions)
                {
                    //Check for the same host
                    if (string.Equals(session.Connection.ServerHostName, plServer, StringComparison.InvariantCultureIgnoreCase))
                    {
                        //Try to get the same email address

                        string sessionEmail = session.ActiveEmail;
                        // If two license files name the same email, the candidate list holds it
                        // twice, this count is 2, and that email is never chosen.
                        List<string> possibleSessionMatches = viewingUserCandidates.FindAll(s => string.Equals(s, sessionEmail, StringComparison.InvariantCultureIgnoreCase));

                        if (possibleSessionMatches.Count == 1)
                        {
                            emailsWithSessions.Add(possibleSessionMatches.First());
                        }
                    }
                }

                // Zero or several session matches leave the result empty; the log line below runs
                // either way and may report an empty candidate.
                if (emailsWithSessions.Count == 1)
                {
                    drmViewingUser = emailsWithSessions.First();
                }

                Log.Info(string.Format("Found one viewingUserCandidate with active session. userCandidate = '{0}'. app = '{1}'. version = '{2}'. plServer = '{3}'.", drmViewingUser, app, version, plServer));
            }

            return drmViewingUser;
        }

        /// <summary>
        /// Builds a throwaway session against host + "/wdidsrv", applies the saved proxy settings,
        /// and returns true only when the connection test reports ConnectionError.None; any
        /// exception also yields false.
        /// </summary>
        public static bool IsDRMServerAlive(string host)
        {
            try
            {
                WELSAVO.SrvCalls.Logic.ApiSession temp = new WELSAVO.SrvCalls.Logic.ApiSession(String.Format("{0}/wdidsrv", host), null);
                Sessions.Instance.SaveProxySettings(temp);
                if (temp.Connection.TestConnectionSettings() != ConnectionError.None)
                {
                    //Couldn't find WDRM server on given host
                    Log.Info("Failed to find WDRM server on host {0}", host);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.InfoException(String.Format("Failed to find WDRM server on host {0}", host), ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A cached non-null value younger than one day is returned without touching the directory.
        /// Lookup errors and a missing or empty attribute return null without changing the cache,
        /// while "not found" caches an empty string.
        /// </summary>
        public static string GetDomainAdRmsScp()
        {
            if (CachedAdRmsScp != null)
            {
                if (DateTime.Now.Subtract(lastScpCheck).TotalDays < 1)
                {
                    return CachedAdRmsScp;
                }
            }
            // Reset before the search, so even a failed search restarts the window: if a value is
            // cached, is two days old, and the new search throws, null is returned now, but the
            // old value is served again for the next day.
            lastScpCheck = DateTime.Now;

            SearchResult res = null;
            try
            {
                // configurationNamingContext names the configuration partition, which becomes the
                // base of the search.
                var directoryEntry = new DirectoryEntry("LDAP://RootDse");

                var context = directoryEntry.Properties["configurationNamingContext"].Value.ToString();

                var ldapEntry = String.Format("LDAP://{0}", context);

                var searchEntry = new DirectoryEntry(ldapEntry);

                var de = new DirectorySearcher(searchEntry);
                de.PropertiesToLoad.Add("serviceBindingInformation");

                // Matches only service connection point objects that carry both keywords.
                de.Filter = @"(&(objectClass=serviceConnectionPoint)(keywords=MSRMRootCluster)(keywords=1.0))";

                res = de.FindOne();
            }
            catch (Exception)
            {
                return null;
            }
            if (res == null)
            {
                CachedAdRmsScp = string.Empty;
                return CachedAdRmsScp;
            }

            if (res.Properties.Contains("serviceBindingInformation"))
            {
                var foundRes = res.Properties["serviceBindingInformation"];
                if (foundRes.Count > 0)
                {
                    // Only the first value of the multi-valued attribute is kept.
                    CachedAdRmsScp = (string)foundRes[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

            return CachedAdRmsScp;
        }

        /// <summary>
        /// Versions 11 to 15 are accepted: 15 reads the MSIPCLicenses folder, and every other
        /// accepted value, including 13, reads the DRMLicenses folder. Any other version, or a
        /// missing folder, gives an empty list.
        /// </summary>
        private static List<string> GetDRMViewingUserCandidates(int version, string plServer)
        {
            //Only support Office applications up to 15 == Office 2013. Relevant values = 11,12,14,15.
            if (version >= 11 && version <= 15)
            {
                string gicsPath = string.Empty;
                FileInfo[] gics = new FileInfo[0];
                bool issuccess = false;
                if (version == 15)
                {
                    //Office 2013
                    issuccess = GetOffice2013DRMViewingUserCandidates(ref gicsPath, ref gics);
                }
                else
                {
                    //Assume Office 2003-2010
                    issuccess = GetOffice2003To2010DRMViewingUserCandidates(ref gicsPath, ref gics);
                }

                if (issuccess)
                {
                    return GetDRMViewingUserCandidatesCommon(plServer, gicsPath, gics);
                }
            }
            return new List<string>();
        }

        /// <summary>
        /// On success, sets gicsPath to the folder and gics to the files matching the search
        /// pattern. If the folder is missing or anything throws, gics stays the empty array the
        /// caller passed in.
        /// </summary>
        private static bool GetOffice2013DRMViewingUserCandidates(ref string gicsPath, ref FileInfo[] gics)
        {
            try
            {
                gicsPath = MSIPCLicenses.GetEULFolder();
                DirectoryInfo directory = new DirectoryInfo(gicsPath);

                if (!directory.Exists)
                {
                    return false;
                }

                string searchString = MSIPCLicenses.GetGicSearchCard();
                gics = directory.GetFiles(searchString);

                return true;
            }
            catch (Exception ex)
            {
                Log.WarnException("Exception thrown in GetOffice2013DRMViewingUserCandidates.", ex);
                return false;
            }
        }

        /// <summary>
        /// Each file is handled on its own: an exception is logged and the file skipped, and a null
        /// or empty email is not added, so one bad file does not hide the others.
        /// </summary>
        private static List<string> GetDRMViewingUserCandidatesCommon(string plServer, string gicsPath, FileInfo[] gics)
        {
            List<string> drmViewingUserCandidates = new List<string>();

            try
            {
                //Added lock because Word and Excel were share resources.
                lock (lockObject)
                {
                    foreach (FileInfo fi in gics)
                    {
                        string fullPath = gicsPath + Path.DirectorySeparatorChar + fi.Name;
                        string drmViewingUser = null;
                        try
                        {
                            drmViewingUser = GetUserAndHostFromCacheOrFile(fullPath, plServer);
                        }
                        catch (Exception ex)
                        {
                            Log.InfoException(String.Format("Exception in GetUserAndHostFromCacheOrFile. fullPath = '{0}'. plServer = '{1}'.", fullPath, plServer), ex);
                        }
                        if (!string.IsNullOrEmpty(drmViewingUser))
                        {
                            drmViewingUserCandidates.Add(drmViewingUser);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WarnException(String.Format("Exception thrown in GetOffice2013DRMViewingUserCandidates. plServer = '{0}'.", plServer), ex);
            }

            return drmViewingUserCandidates;
        }

        private static bool GetOffice2003To2010DRMViewingUserCandidates(ref string gicsPath, ref FileInfo[] gics)
        {
            try
            {
                gicsPath = DRMLicenses.GetEULFolder();
                DirectoryInfo directory = new DirectoryInfo(gicsPath);

                if (!directory.Exists)
                {
                    return false;
                }

                string searchString = DRMLicenses.GetGicSearchCard();
                gics = directory.GetFiles(searchString);

                return true;
            }
            catch (Exception ex)
            {
                Log.WarnException("Exception thrown in GetOffice2003To2010DRMViewingUserCandidates.", ex);
                return false;
            }
        }

        /// <summary>
        /// A cache hit skips parsing; on a miss, a successful parse is cached as a copy and a
        /// failed one leaves no entry, so failing files are parsed again on every call. A cached
        /// result is not refreshed while the dictionary keeps it, even if the file changes.
        /// </summary>
        private static string GetUserAndHostFromCacheOrFile(string filename, string plServer)
        {
            DRMViewingUser viewingUser = null;

            if (!cacheItemDictionary.TryGetValue(filename, out viewingUser))
            {
                if (GetUserAndHostFromFile(filename, out viewingUser))
                {
                    cacheItemDictionary[filename] = new DRMViewingUser(viewingUser);
                }
                else
                {
                    //Remove in case of failure.
                    cacheItemDictionary.Remove(filename);
                }
            }

            // Both a failed parse and a server that differs from plServer, compared
            // case-insensitively, give null.
            if (viewingUser == null || !string.Equals(viewingUser.Server, plServer, StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }

            return viewingUser.Email;
        }

        /// <summary>
        /// Succeeds only when both the email and the host came out non-empty; parse exceptions are
        /// logged and turned into false.
        /// </summary>
        private static bool GetUserAndHostFromFile(string filename, out DRMViewingUser viewingUserCandidate)
        {
            viewingUserCandidate = null;

            string viewerEmailAddress = null;
            string MSDRMServerHost = null;

            try
            {
                GetGicFileBasicInfo(filename, out viewerEmailAddress, out MSDRMServerHost);

                if (string.IsNullOrEmpty(viewerEmailAddress) || string.IsNullOrEmpty(MSDRMServerHost))
                {
                    Log.Info(String.Format("Detected Empty Field. filename = '{0}'. user = '{1}'. host = '{2}'.", filename, viewerEmailAddress, MSDRMServerHost));
                    return false;
                }

                viewingUserCandidate = new DRMViewingUser(viewerEmailAddress, MSDRMServerHost);
            }
            catch (Exception ex)
            {
                Log.InfoException(String.Format("Error getting info from Gic file '{0}'.", filename), ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Works on a temporary copy made by CompoundFileUtils. Read or parse errors are logged and
        /// leave both outputs null. The copy is removed in the finally block, and a
        /// FileFormatException from the copy step is rethrown as FormatException.
        /// </summary>
        private static void GetGicFileBasicInfo(string filename, out string user, out string host)
        {
            user = null;
            host = null;

            try
            {
                //Work on a temporary copy of the file.
                string tempFileNameCopy = CompoundFileUtils.CopyToTempFileName(filename);
                Log.Info(String.Format("Attempting using temp file copied '{0}'.\n", tempFileNameCopy));

                //Clean up after. 
                try
                {
                    try
                    {
                        string strFile = String.Empty;
                        // The file is read as UTF-16 little-endian text.
                        using (StreamReader sr = new StreamReader(tempFileNameCopy, Encoding.Unicode))
                        {
                            strFile = sr.ReadToEnd();
                        }

                        GetGicFileBasicInfoInternal(strFile, out user, out host);
                    }
                    catch (Exception ex)
                    {
                        Log.InfoException(String.Format("failed to GetGicFileBasicInfoInternal from temp file '{0}'.\n", tempFileNameCopy), ex);
                    }
                }
                finally
                {
                    try
                    {
                        // Clearing attributes first lets the delete succeed when the copy is
                        // read-only.
                        File.SetAttributes(tempFileNameCopy, System.IO.FileAttributes.Normal);
                        if (File.Exists(tempFileNameCopy))
                        {
                            File.Delete(tempFileNameCopy);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.InfoException(String.Format("failed to remove temp file '{0}'.\n", tempFileNameCopy), ex);
                    }
                }
            }
            catch (FileFormatException cfException)
            {
                throw new FormatException(cfException.Message, cfException);
            }
        }


        /// <summary>
        /// The file text has no single root element, so it is wrapped in &lt;root&gt; before
        /// loading; an empty string would make Substring throw.
        /// </summary>
        private static void GetGicFileBasicInfoInternal(string str, out string viewerEmailAddress, out string MSDRMServerHost)
        {
            viewerEmailAddress = null;
            MSDRMServerHost = null;

            // remove the last character
            str = str.Substring(0, str.Length - 1);
            str = "<root>" + str + "</root>";

            XmlDocument xml = new XmlDocument();
            xml.LoadXml(str);

            // If no Group-Identity OBJECT exists, the first SelectSingleNode returns null and the
            // chained call throws; GetGicFileBasicInfo catches and logs that.
            XmlNode userNameNode = xml.SelectSingleNode("//XrML/BODY/ISSUEDPRINCIPALS/PRINCIPAL/OBJECT[@type='Group-Identity']").
                SelectSingleNode(".//NAME");
            viewerEmailAddress = (userNameNode != null) ? userNameNode.InnerText : viewerEmailAddress;

            XmlNode drmServerNode = xml.SelectSingleNode("//XrML/BODY/ISSUEDPRINCIPALS/PRINCIPAL/OBJECT[@type='MS-DRM-Server']").
                SelectSingleNode(".//ADDRESS");
            if (drmServerNode != null)
            {
                string addr = drmServerNode.InnerText;
                if (!addr.Contains(Uri.SchemeDelimiter))
                {
                    addr = Uri.UriSchemeHttp + Uri.SchemeDelimiter + addr;
                }
                try
                {
                    Uri drmServer = new Uri(addr);
                    MSDRMServerHost = drmServer.Host;
                }
                catch (UriFormatException ex)
                {
                    // A parse failure leaves the host null, so GetUserAndHostFromFile rejects the
                    // file.
                    Log.InfoException(String.Format("failed to parse URL '{0}'.", addr), ex);
                }
            }
        }
    }
}
