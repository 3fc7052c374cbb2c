using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Threading;
using GarriRex.Utils;
using DalmeDex.Engine.ServerInterop;
using SQLiteDal;
using System.Globalization;
using GarriRex.Properties;
using WELSAVO.Interfaces;

namespace GarriRex
{
    public class VersionUpdater
    {
        private const string HKEY_OFFICE_PLUGIN_KEY = @"SOFTWARE\DalmeDex\OfficePlugIn";
        private const string HKEY_LANNETO_VERSIONMANIFEST_VALUE = "VersionManifest_Hidden";

        private static VersionUpdater m_Instance = new VersionUpdater();
        private static object m_TempMsiLaunchLock = new object();

        private VersionManifestFile m_VerManFile;

        private const string MSI_EXTENSION = ".msi";

        private VersionUpdater() { }

        public static VersionUpdater Instance { get { return m_Instance; } }

        public bool IsNewVersionAvailable()
        {
            m_VerManFile = GetLastestVMFile();
            if (m_VerManFile == null)
            {
                return false;
            }

            if ( IfBeforePublishedDate (m_VerManFile))
            {
                return false;
            }

            string latestVersion = m_VerManFile.GetVersion(),
                maxVersionToUpgrade = m_VerManFile.GetMaximumVersionToUpgrade(),
                minVersionToUpgrade = m_VerManFile.GetMinimumVersionToUpgrade(),
                installedVersion = Sessions.Instance.Version;

            Version latest = ParseVersion(latestVersion);
            Version installed = ParseVersion(installedVersion);

            if (latest == null
                || latest.CompareTo(installed) <= 0)
            {
                if (latest == null)
                {
                    Logger.Log.Info("Couldn't parse latestVersion field ({0}).", latestVersion);
                }
                else
                {
                    Logger.Log.Info("The latest version is installed ({0}).", latestVersion);
                }

                return false;
            }

             Version max = ParseVersion(maxVersionToUpgrade);
            if (max!= null && max.CompareTo(installed) < 0)
            {
                Logger.Log.Info("There is a newer version on the server but the maximum version to upgrade is lower than the current installed version.");
                return false;
            }

            Version min = ParseVersion(minVersionToUpgrade);
            if (min != null && min.CompareTo(installed) > 0)
            {
                Logger.Log.Info("There is a newer version on the server but the minimum version to upgrade is higher than the current installed version.");
                return false;
            }
                

            Logger.Log.Info("Newer version is now available!");
            return true;
        }

        public void DownloadAndRunNewVersionSetup(bool showFullUIIfRequired)
        {
            string setupTempPath;//Currently only enabled for .msi upgrade. setupTempPath is used to delete the downloaded installation location after upgrading

            string url = m_VerManFile.GetSetupFileURL();
            if (string.IsNullOrEmpty(url))
            {
                return;
            }

            bool isExtUpgrade = false;

            if (url.EndsWith(MSI_EXTENSION, StringComparison.InvariantCultureIgnoreCase))
            {
                isExtUpgrade = true;
            }

            bool isFullUIUpgradeRequired = true;

            // Check if FullUIUpgradeStartDate is set to date that has passed
            string fullUIUpgradeStartDate = m_VerManFile.GetFullUIUpgradeStartDate();
            if (string.IsNullOrEmpty(fullUIUpgradeStartDate))
            {
                isFullUIUpgradeRequired = true;
            }
            else
            {
                try
                {
                    DateTime startDate = DateTime.ParseExact(fullUIUpgradeStartDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    if (DateTime.UtcNow > startDate)
                    {
                        isFullUIUpgradeRequired = true;
                    }
                    else
                    {
                        isFullUIUpgradeRequired = false;
                    }
                }
                catch(Exception e)
                {
                    Logger.Log.ErrorException("Caught exception trying to parse date: " + fullUIUpgradeStartDate, e);
                    isFullUIUpgradeRequired = true;
                }
            }
             
            string appDataPath = SysFolders.GetAppDataFolder();

            string setupParams = m_VerManFile.GetSetupParams();

            bool isAllUsersSetup = LeanManagedUtils.InstallInfo.AllUsersSetup();
            bool silentMode = !isFullUIUpgradeRequired || !showFullUIIfRequired;

            if (isAllUsersSetup && silentMode)
            {
                Logger.Log.Warn("Stop silent update - this is ALLUSERS setup.");
                return;
            }

            if (silentMode)
            {
                if (isExtUpgrade)
                {
                    setupParams += " /qn /norestart";
                }
                else
                {
                    setupParams += " /S /v/qn /v/norestart";
                }
            }

            if (isExtUpgrade)
            {
                setupParams += " REINSTALL=ALL REINSTALLMODE=vomus IS_MINOR_UPGRADE=1" + " /L*V+X \"" + appDataPath + "\\DalmeDexSetup.log\"";
            }
            else
            {
                setupParams += " /v\"/L*V+X \\\"" + appDataPath + "\\DalmeDexSetup.log\\\"\" /L" + System.Globalization.CultureInfo.CurrentUICulture.LCID;
            }

            string downloadedSetupPath = DownloadNewVersionSetup(url, isExtUpgrade, out setupTempPath);
            if ( string.IsNullOrEmpty(downloadedSetupPath))
            {
                Logger.Log.Error("Could not download new version setup file from url = " + url);
                return;
            }           

            if (silentMode)
            {
                try
                {
                    if (isExtUpgrade)
                    {
                        if ( string.IsNullOrEmpty(setupTempPath) || !File.Exists(setupTempPath))
                        {
                            string tempFolder = FileSysUtils.GetDownloadedInstallationTempPath(null);
                            if (!string.IsNullOrEmpty(tempFolder))
                            {
                                string tempFileName = Path.GetFileName(downloadedSetupPath);
                                setupTempPath = Path.Combine(tempFolder, tempFileName);

                                try
                                {
                                    Logger.Log.Debug(string.Format("About to copy upgrade msi {0} to temp location {1}", downloadedSetupPath, setupTempPath));
                                    File.Copy(downloadedSetupPath, setupTempPath, true);
                                }
                                catch (Exception e)
                                {
                                    Logger.Log.ErrorException(string.Format("Failed to copy file '{0}' to temp location '{1}'.", downloadedSetupPath, setupTempPath), e);
                                    setupTempPath = string.Empty;
                                }
                            }
                        }
                            
                        if (!string.IsNullOrEmpty(setupTempPath))
                        {
                            Sessions.Instance.SystemTrayIconForm.SetUpgradeParams(null, downloadedSetupPath, setupTempPath, setupParams);

                            // run the msi install process in a background thread
                            lock (m_TempMsiLaunchLock)
                            {
                                Thread thread = new Thread(() =>
                                {
                                    try
                                    {
                                        Logger.Log.Debug(string.Format("About to launch '{0}' with params '{1}'", setupTempPath, setupParams));
                                        Process msiProcess = Process.Start(setupTempPath, setupParams);
                                        msiProcess.WaitForExit();

                                        string exitCode = msiProcess.ExitCode.ToString();
                                        Logger.Log.Debug(string.Format("process '{0}' exited with code '{1}'", setupTempPath, exitCode));
                                    }
                                    catch (Exception e)
                                    {
                                        Logger.Log.ErrorException(string.Format("Failed to launch .msi upgrade from {0}", setupTempPath), e);
                                    }


                                    // now delete the file if it's still there and the directory
                                    try
                                    {
                                        FileInfo file = new FileInfo(setupTempPath);
                                        DirectoryInfo parentDir = file.Directory;

                                        Logger.Log.Debug(string.Format("About to delete '{0}' and parent folder '{1}'.", file.FullName, parentDir.FullName));

                                        file.Delete();
                                        parentDir.Delete();
                                    }
                                    catch (Exception e)
                                    {
                                        // doesn't matter if we couldn't delete
                                        Logger.Log.ErrorException(string.Format("Failed to delete {0}", setupTempPath), e);
                                    }

                                });

                                thread.Start();
                            }
                        }
                    }
                    else
                    {
                        Sessions.Instance.SystemTrayIconForm.SetUpgradeParams(null, downloadedSetupPath, setupTempPath, setupParams);
                        Process.Start(downloadedSetupPath, setupParams);
                    }

                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException("Error upgrading engine - Exception caught:", e);
                }
            }
            else
            {
                Sessions.Instance.SystemTrayIconForm.AskUserToUpgradeVersion(Resources.DalmeDexUpgradeText, downloadedSetupPath, setupTempPath, setupParams);
            }

        }

        public bool DownloadFile(string url, string destinationPath, bool forceNoCache)
        {
            const string HTTPS_PROTOCOL = "://";

            if (string.IsNullOrEmpty(Sessions.Instance.PrimaryServer))
            {
                Logger.Log.Error("Primary server is empty or null!");
                return false;
            }

            try
            {
                string urlWithoutProtocol;
                if (url.IndexOf(HTTPS_PROTOCOL) == -1)
                {
                    urlWithoutProtocol = url;
                }
                else
                {
                    urlWithoutProtocol = url.Substring(url.IndexOf(HTTPS_PROTOCOL) + HTTPS_PROTOCOL.Length);
                }

                string[] protoParts = urlWithoutProtocol.Split('/');
                int len = protoParts.Length;
                if (len <= 1)
                {
                    Logger.Log.Error("File path missing or empty");
                    return false;
                }
                string fileRelative = len == 2 ? protoParts[protoParts.Length - 1] : string.Join("/", protoParts, 1, len - 1);

                // A URL that names its scheme is reached with that scheme (the session adds https
                // to a bare host).
                string server = url.IndexOf(HTTPS_PROTOCOL) == -1 ? protoParts[0] : url.Substring(0, url.IndexOf(HTTPS_PROTOCOL) + HTTPS_PROTOCOL.Length) + protoParts[0];

                WELSAVO.SrvCalls.Logic.ApiSession session;
                Sessions.Instance.CreateSession(server, out session);

                // When forcing no cache we bypass the cache, otherwise revalidate
                var requestCachePolicy = forceNoCache
                    ? System.Net.Cache.RequestCacheLevel.BypassCache
                    : System.Net.Cache.RequestCacheLevel.Revalidate;

                session.DownloadFile(fileRelative, destinationPath, requestCachePolicy);

                return true;
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException(string.Format("Failed to download/write destination file {0}, url {1}, exception caught:", destinationPath, url), e);
                return false;
            }
        }


        private VersionManifestFile GetLastestVMFile()
        {
            string primaryServer = Sessions.Instance.PrimaryServer;
            string versionManifest;
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                 versionManifest = dal.Settings.GetStringSysParam("VersionManifestURL");
            }
           
            if ( string.IsNullOrEmpty(primaryServer) || string.IsNullOrEmpty(versionManifest))
            {
                Logger.Log.Error("VersionUpdater: Failed to get the version manifest URL parameter or the primary server parameter from the configuration manager. Check DB!");
                return null;
            }

            string url = Sessions.ServerBaseUrl(primaryServer) + versionManifest;

            string overrideVM = GetVersionManifest();
            if ( !string.IsNullOrEmpty(overrideVM))
            {
                url = url.Replace("VersionManifest.xml", overrideVM);
            }

            VersionManifestFile vmFile = new VersionManifestFile(primaryServer, url);  
               
            if ( vmFile.DocumentLoaded)
            {
                return vmFile;
            }
            else
            {
                return null;
            }
        }

        private string GetVersionManifest()
        {
            string overrideValue = LeanManagedUtils.RegUtils.GetUserSpecificRegValue(HKEY_OFFICE_PLUGIN_KEY, HKEY_LANNETO_VERSIONMANIFEST_VALUE, null) as string;
            if ( string.IsNullOrEmpty(overrideValue))
            {
                Logger.Log.Error("Failed to find registry value {0} under HKCU(HKLM)\\{1}", HKEY_LANNETO_VERSIONMANIFEST_VALUE, HKEY_OFFICE_PLUGIN_KEY);
            }
            return overrideValue; // must be treated as nullable
        }

        private string DownloadNewVersionSetup(string url, bool isExtMsi, out string setupTempPath)
        {
            setupTempPath = string.Empty;
            Logger.Log.Info("Starting to download setup file from URL: " + url);

            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
              
            string fileName = url.Substring(url.LastIndexOf('/') + 1);
            string newDownloadedSetupFile = Path.Combine(Sessions.Instance.UserDataUpdatesPath, fileName);

            // Check if the downloaded setup file is updated, if it is return its path - we don't need to download it again.
            if (this.IsDownloadedSetupFileUpdated(newDownloadedSetupFile, isExtMsi))
            {
                return newDownloadedSetupFile;
            }

            string downloadedSetupFile = string.Empty;

            if (isExtMsi)
            {
                // use a dedicated temp folder for the installer

                string msiFileName = fileName; // change name just to indicate meaning
                string tmpFolder = FileSysUtils.GetDownloadedInstallationTempPath(msiFileName);
                if ( string.IsNullOrEmpty(tmpFolder))
                {
                    Logger.Log.Warn("Failed to create temp folder.");
                    return string.Empty;
                }

                downloadedSetupFile = Path.Combine(tmpFolder, msiFileName);
            }
            else
            {
                downloadedSetupFile = Path.GetTempFileName();
            }        

            if (!DownloadFile(url, downloadedSetupFile, false))
            {
                if (File.Exists(downloadedSetupFile))
                {
                    File.Delete(downloadedSetupFile);
                }
                return string.Empty;
            }

            try
            {
                File.Copy(downloadedSetupFile, newDownloadedSetupFile, true);
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException(string.Format("Failed to copy temp file '{0}' to destination '{1}'.", downloadedSetupFile, newDownloadedSetupFile), e);
                return string.Empty;
            }

            // Only return the .msi temp file if it exists
            if (isExtMsi && File.Exists(downloadedSetupFile))
            {
                setupTempPath = downloadedSetupFile;
            }

            return newDownloadedSetupFile;
        }

        private bool IsDownloadedSetupFileUpdated(string downloadedSetupPath, bool isExtMsi)
        {
            string downloadedSetupVersion = null;
            if (File.Exists(downloadedSetupPath))
            {
                try
                {
                    if (isExtMsi)
                    {
                        downloadedSetupVersion = LeanManagedUtils.InstallInfo.GetVersionInfo(downloadedSetupPath);
                    }
                    else
                    {
                        downloadedSetupVersion = FileVersionInfo.GetVersionInfo(downloadedSetupPath).FileVersion;
                    }
                }
                catch (Exception e)
                {
                    Logger.Log.ErrorException(string.Format("Failed fetching downloadedSetupVersion. downloadedSetupPath={0} - Exception caught:", downloadedSetupPath), e);
                }

                if (!string.IsNullOrEmpty(downloadedSetupVersion))
                {
                    downloadedSetupVersion = downloadedSetupVersion.Replace(',', '.').Replace(" ", "");
                }
            }

            if (string.IsNullOrEmpty(downloadedSetupVersion))
            {
                return false;
            }

            Version manifestVersion = ParseVersion(m_VerManFile.GetVersion());
            Version downloadedVersion = ParseVersion(downloadedSetupVersion);

            return (manifestVersion != null && manifestVersion.Equals(downloadedVersion));
        }

        private Version ParseVersion(string versionStr)
        {
            if ( string.IsNullOrEmpty(versionStr))
            {
                return null;
            }

            try
            {
                return new Version(versionStr);
            }
            catch(Exception)
            {
                Logger.Log.Warn("Failed parsing version. versionStr={0}", versionStr);
                return null;
            }
        }

        private bool IfBeforePublishedDate(VersionManifestFile verManFile)
        {
            string publishedDate = string.Empty;
            try
            {
                if (verManFile != null)
                {
                    publishedDate = verManFile.GetPublishedDate();

                    if (!string.IsNullOrEmpty(publishedDate))
                    {
                        DateTime pDate = DateTime.ParseExact(publishedDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                        if (DateTime.UtcNow < pDate)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorException("Caught exception trying to parse published date: " + publishedDate, e);
            }
            return false;
        }

    }
}
