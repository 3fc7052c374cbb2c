/*
 * Keeps per-user Office add-in, RMS and browser settings in the registry in a fixed shape, and
 * tells the caller how long to wait before the next poll. RegRepair is the main cycle. It first
 * writes the DisableCreation flags and the Outlook default RMS server, and deletes cached license
 * servers. On every twelfth call it refreshes the trusted-sites entries. It then runs the
 * detectors, which collect WrongItem records for disabled items, LoadBehavior,
 * DoNotDisableAddinList and the DRM Disable value, and hands each list to its matching fixer. The
 * static updateTrustedSitesCycle counter is the only state kept between calls, and nothing locks
 * it. CheckAndDisableBlackListPlugin, CheckIfOutlookIsDefualtMailClient and FixBrowserEmulation
 * are stand-alone entry points.
 */
using Microsoft.Win32;
using DalmeDex.Engine.ServerInterop;
using LeanManagedUtils;
using System.Windows;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GarriRex
{
    public class RegistryUtils
    {
        /// <summary>
        /// Number of RegRepair calls per trusted-sites refresh: with 12, the refresh runs on the
        /// 1st, 13th, 25th call and so on.
        /// </summary>
        private const int UPDATE_TRUSTED_SITES_SKIP_CYCLE = 12;
        /// <summary>
        /// Under this HKCU key each domain is a subkey, and each value names a scheme whose number
        /// gives the zone.
        /// </summary>
        private const string TRUSTED_SITES_REGISTRY_PATH = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings\ZoneMap\Domains";
        /// <summary>
        /// Value deleted from each installed Office version's Common\DRM key by
        /// RepairOfficeRMSRegistry.
        /// </summary>
        private const string REGISTRY_DRM_CACHED_CORP_LICENSE_SERVER = "CachedCorpLicenseServer";
        /// <summary>
        /// Relative path appended to an Office version or policy key with Path.Combine, giving e.g.
        /// Software\Microsoft\Office\14.0\Common\DRM.
        /// </summary>
        private const string REGISTRY_DRM_COMMON = @"Common\DRM";
        /// <summary>
        /// Each value under this key is named after an executable and holds the IE emulation number
        /// that FixBrowserEmulation writes.
        /// </summary>
        private const string IE_EMULATION_REG_PATH = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
        /// <summary>
        /// These four executable names are used as value names under the emulation key. Only the
        /// engine's value is overwritten when it differs; the three Office ones are only added when
        /// missing.
        /// </summary>
        private const string ENGINE_PROC_NAME = "SollaNo.exe";
        private const string WORD_PROC_NAME = "winword.exe";
        private const string EXCEL_PROC_NAME = "excel.exe";
        private const string POWERPOINT_PROC_NAME = "powerpnt.exe";

        /// <summary>
        /// Read once from application settings when the type initializes. RegRepair returns this
        /// delay when nothing was wrong or every repair succeeded.
        /// </summary>
        private static int ADDIN_POLLING_TIMEOUT_SUCCEEDED = Settings.Default.AddinPollingTimeoutSucceededMs;
        /// <summary>
        /// Returned by RegRepair when any fixer reports a failure.
        /// </summary>
        private static int ADDIN_POLLING_TIMEOUT_FAILED = Settings.Default.AddinPollingTimeoutFailedMs;
        /// <summary>
        /// Counts RegRepair calls modulo UPDATE_TRUSTED_SITES_SKIP_CYCLE. The value 0 means the
        /// trusted sites are refreshed on this call.
        /// </summary>
        private static int updateTrustedSitesCycle = 0;
        private static readonly Version WIN_8_VERSION = new Version(6, 2, 9200, 0);

        /// <summary>
        /// Maps the WebBrowser control's IE major version to the emulation number, e.g. 11 -&gt;
        /// 11000. A version outside 7–11 throws KeyNotFoundException inside FixBrowserEmulation's
        /// try, so nothing is written.
        /// </summary>
        private static readonly Dictionary<int, int> m_IEVersionEmulations = new Dictionary<int, int>()
        {
           {7, 7000},
           {8, 8000},
           {9, 9000},
           {10, 10000},
           {11, 11000}
        };

        /// <summary>
        /// One registry value found out of shape. It holds the value name, the subkey path and the
        /// root hive. The detectors fill it, and the fixers reopen regPath under regKey to change
        /// or delete valueName.
        /// </summary>
        private class WrongItem
        {
            public string valueName;
            public string regPath;
            public RegistryKey regKey;

            public WrongItem(string _valueName, string _regPath, RegistryKey _regKey)
            {
                valueName = _valueName;
                regPath = _regPath;
                regKey = _regKey;
            }

            /// <summary>
            /// Used by CheckApplicationDisabledItems, which fills the fields only when a matching
            /// value is found.
            /// </summary>
            public WrongItem()
            {
                
            }
        }
    
        /// <summary>
        /// {0} is the major version, so 14 gives Software\Microsoft\Office\14.0.
        /// </summary>
        private static readonly string m_OfficeRegistryPathFormat = @"Software\Microsoft\Office\{0}.0";
        /// <summary>
        /// Versions whose Common\DRM key RepairOfficeRMSRegistry cleans.
        /// </summary>
        private static int[] m_OfficeVersions = new int[] {11,12,14,15,16};
        /// <summary>
        /// Versions whose DisableCreation flag follows the EnableRMSCreation setting. Versions 15
        /// and 16 are set separately from the domain's RMS service connection point.
        /// </summary>
        private static int[] m_OfficeVersionsForRegDisableCreation = new int[] {11,12,14};
        /// <summary>
        /// Paths checked for a DRM Disable value by GetOfficeDRMDisabledItems. The Policies paths
        /// are read under HKCU as well.
        /// </summary>
        private static List<string> m_OfficeRegistryPathWithPolicies = new List<string>()
        {
            @"Software\Microsoft\Office\11.0",
            @"Software\Microsoft\Office\12.0",
            @"Software\Microsoft\Office\14.0",
            @"Software\Microsoft\Office\15.0",
            @"Software\Microsoft\Office\16.0",
            @"Software\Policies\Microsoft\Office\11.0",
            @"Software\Policies\Microsoft\Office\12.0",
            @"Software\Policies\Microsoft\Office\14.0",
            @"Software\Policies\Microsoft\Office\15.0",
            @"Software\Policies\Microsoft\Office\16.0"
        };
        /// <summary>
        /// Registry value name read and written under every add-in key in the lists below.
        /// </summary>
        private static string LOAD_BEHAVIOR_VALUE = "LoadBehavior";
        /// <summary>
        /// Value name written under the DoNotDisableAddinList key. It equals the last segment of
        /// the Outlook add-in key.
        /// </summary>
        private static string DO_NOT_DISABLE_ADDIN_LIST_VALUE = "WIRMOutlookPlugin.OutlookAddin";
        /// <summary>
        /// Opening this HKCU key succeeds only when Outlook 15.0 settings exist;
        /// Outlook2013Installed uses that test.
        /// </summary>
        private static string OUTLOOK_2013_KEY = @"SOFTWARE\Microsoft\Office\15.0\Outlook";
        private static string COMMON_OFFICE_DRM_DISABLE_NAME = "Disable";
        private static string COMMON_OFFICE_DRM_CREATION_DISABLE_NAME = "DisableCreation";
        /// <summary>
        /// Word, Excel and PowerPoint add-in keys whose LoadBehavior must match
        /// UserSettings.DisableWordExcelPowerPointPlugin.
        /// </summary>
        private static List<string> m_OfficeLoadBehaviorKeys = new List<string>()
        {
            @"SOFTWARE\Microsoft\Office\Word\Addins\SdRms.Connect",
            @"SOFTWARE\Microsoft\Office\Excel\Addins\SdRms.Connect",
            @"SOFTWARE\Microsoft\Office\PowerPoint\Addins\SdRms.Connect",
            @"SOFTWARE\Microsoft\Office\Word\Addins\DalmeDex.Addin",
            @"SOFTWARE\Microsoft\Office\Excel\Addins\DalmeDex.Addin",
            @"SOFTWARE\Microsoft\Office\PowerPoint\Addins\DalmeDex.Addin"
        };

        /// <summary>
        /// Outlook add-in key whose LoadBehavior must match UserSettings.DisableOutlookPlugin.
        /// </summary>
        private static List<string> m_OutlookLoadBehaviorKeys = new List<string>()
        {
            @"SOFTWARE\Microsoft\Office\Outlook\Addins\WIRMOutlookPlugin.OutlookAddin",
        };

        /// <summary>
        /// Checked only when Outlook2013Installed is true.
        /// </summary>
        private static List<string> m_DoNotDisableAddinList = new List<string>()
        {
          @"SOFTWARE\Microsoft\Office\15.0\Outlook\Resiliency\DoNotDisableAddinList"
        };

        /// <summary>
        /// Resiliency lists per Office version and application. Only Outlook has a 15.0 entry here.
        /// </summary>
        private static List<string> m_DisabledItemsKeys = new List<string>()
        {
            @"Software\Microsoft\Office\11.0\Word\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\12.0\Word\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\14.0\Word\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\11.0\Excel\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\12.0\Excel\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\14.0\Excel\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\11.0\PowerPoint\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\12.0\PowerPoint\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\14.0\PowerPoint\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\11.0\Outlook\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\12.0\Outlook\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\14.0\Outlook\Resiliency\DisabledItems",
            @"Software\Microsoft\Office\15.0\Outlook\Resiliency\DisabledItems"
        };

        /// <summary>
        /// Only 3 (load) and 2 (don't load) are meaningful here. Any other stored number, such as
        /// 0, 1 or 16, is treated as wrong by CheckWrongLoadBehavior because it differs from the
        /// target.
        /// </summary>
        private enum LoadBehavior
        {
            Unknown = 0,
            Enabled = 3,
            Disabled = 2,
        }

        /// <summary>
        /// Codes that can be stored in the DoNotDisableAddinList value. Only BootLoad and ItemOpen
        /// are accepted as correct, and the fixer always writes BootLoad.
        /// </summary>
        private enum DoNotDisableAddinList
        {
            Unknown = 0,
            BootLoad = 1,
            DemandLoad = 2,
            Crash = 3,
            HandlingFolderSwitch = 4,
            HandlingBeforeFolderSwitch = 5,
            ItemOpen = 6,
            IterationCount = 7,
            Shutdown = 8,
            CrashedButAddInInAllowedList = 9,
            CrashedButUserSelectedNoInDisableDialog = 10,
        }

        /// <summary>
        /// The DRM Disable value equal to 1 marks DRM as switched off. EnableOfficeDRMItems writes
        /// 0 back.
        /// </summary>
        private enum DrmDisableState
        {
            Enabled = 0,
            Disabled = 1,
        }

        /// <summary>
        /// Major version numbers used to build the Office 2013 and 2016 registry paths.
        /// </summary>
        private enum OfficeVersion1516
        {
            Office2013 = 15,
            Office2016 = 16,
        }

        /// <summary>
        /// Reads every server row from the SQLite database at the session path and passes its url
        /// column to VerifySiteIsInTrustedSitesForRMS. A null, empty or non-string url is skipped,
        /// because the as-cast yields null.
        /// </summary>
        public static void UpdateServersInTrustedSites()
        {
            using(var dal = new SQLiteDal.DAL(Sessions.Instance.DatabasePath))
            {
                foreach(var row in dal.Servers.GetAllServers().Rows)
                {
                    var url = ((System.Data.DataRow)row)["url"] as string;
                    if(!string.IsNullOrEmpty(url))
                    {
                        VerifySiteIsInTrustedSitesForRMS(url);
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure the host has an https entry in the Trusted Sites zone. It creates the domain
        /// and host subkeys as needed and leaves other schemes untouched. Any exception, including
        /// a missing Domains key, is only logged.
        /// </summary>
        public static void VerifySiteIsInTrustedSitesForRMS(string hostname)
        {
            try
            {
                // OpenSubKey returns null when the Domains key is absent. The CreateSubKey call
                // below then throws into the catch, so nothing is written.
                RegistryKey trustedSites = Registry.CurrentUser.OpenSubKey(TRUSTED_SITES_REGISTRY_PATH, true);
                var hostNameParts = hostname.Split('.');
                var hostnameToCheck = hostname;
                // Example: "a.b.example.com" splits into [a,b,example,com] and becomes
                // "example.com\a.b". A two-label name such as "example.com" joins zero leading
                // labels into "", and Path.Combine leaves "example.com".
                if(hostNameParts.Length > 1)
                {
                    // The last two labels form the domain key and any remaining labels a subkey
                    // beneath it, so only the host itself is trusted. A name without dots is
                    // used as it is.
                    hostnameToCheck = Path.Combine(string.Join(".", hostNameParts, hostNameParts.Length - 2, 2), string.Join(".", hostNameParts, 0, hostNameParts.Length - 2));
                }
                // The number 2 is the Trusted Sites zone, and only the https scheme is set.
                // CreateSubKey opens an existing key as well as creating a new one, so repeated
                // calls just rewrite the same DWORD.
                trustedSites.CreateSubKey(hostnameToCheck).SetValue("https", 0x00000002, RegistryValueKind.DWord);
            }
            catch(Exception ex)
            {
                Logger.Log.ErrorException(string.Format("Couldn't create trusted site entry for: {0}.", hostname), ex);
            }
        }

        /// <summary>
        /// Disables an add-in when its LoadBehavior is 3 in either HKCU or HKLM. It writes 2 to
        /// HKLM only when the process runs at high integrity, and to HKCU when that key exists. If
        /// neither write happened, it creates the HKCU key. A key that is missing, or a value that
        /// is not an int, leaves the default and triggers nothing.
        /// </summary>
        public static void CheckAndDisableBlackListPlugin(string regKeyPath)
        {
            var disablePlugin = false;
            try
            {
                // Starts as Disabled, so an absent key or non-DWORD value counts as already
                // disabled.
                var loadBehaviour = LoadBehavior.Disabled;

                using(RegistryKey blacklistPluginHKCU = Registry.CurrentUser.OpenSubKey(regKeyPath))
                {
                    if(blacklistPluginHKCU != null)
                    {
                        var loadBehaviourVal = blacklistPluginHKCU.GetValue(LOAD_BEHAVIOR_VALUE);
                        if(loadBehaviourVal is int)
                        {
                            loadBehaviour = (LoadBehavior)loadBehaviourVal;
                        }
                    }
                }

                // Enabled in HKCU alone is enough. The HKLM check below can only add to
                // disablePlugin, never clear it.
                if(loadBehaviour == LoadBehavior.Enabled) disablePlugin = true;

                // If the HKLM key or value is missing, loadBehaviour keeps the HKCU reading. The
                // second test then repeats the first result.
                using(RegistryKey blacklistPluginHKLM = Registry.LocalMachine.OpenSubKey(regKeyPath))
                {
                    if(blacklistPluginHKLM != null)
                    {
                        var loadBehaviourVal = blacklistPluginHKLM.GetValue(LOAD_BEHAVIOR_VALUE);
                        if(loadBehaviourVal is int)
                        {
                            loadBehaviour = (LoadBehavior)loadBehaviourVal;
                        }
                    }
                }

                if(loadBehaviour == LoadBehavior.Enabled) disablePlugin = true;

                if(!disablePlugin)
                {
                    return;
                }

                var modificationSucceeded = false;
                var hklmModificationSucceeded = false;

                try
                {
                    // Writing HKLM needs an elevated process, so a normal-integrity process skips
                    // it. Any exception here is swallowed so the HKCU writes below still run.
                    if(ProcessUtils.GetProcessIntegrityLevel() >= ProcessUtils.SECURITY_MANDATORY_HIGH_RID)
                    {
                        using(RegistryKey blacklistPluginHKLM = Registry.LocalMachine.OpenSubKey(regKeyPath, true))
                        {
                            if(blacklistPluginHKLM != null)
                            {
                                blacklistPluginHKLM.SetValue(LOAD_BEHAVIOR_VALUE, (int)LoadBehavior.Disabled);
                                hklmModificationSucceeded = true;
                            }
                        }
                    }
                }
                catch
                {

                }

                // Overwrites the per-user value only when the HKCU key already exists.
                using(RegistryKey blacklistPluginHKCU = Registry.CurrentUser.OpenSubKey(regKeyPath, true))
                {
                    if(blacklistPluginHKCU != null)
                    {
                        blacklistPluginHKCU.SetValue(LOAD_BEHAVIOR_VALUE, (int)LoadBehavior.Disabled);
                        modificationSucceeded = true;
                    }
                }

                // Reached, for example, when only HKLM held 3 and the process was not elevated. A
                // fresh HKCU key then receives the value 2.
                if(!hklmModificationSucceeded && !modificationSucceeded)
                {
                    using(RegistryKey blacklistPluginHKCU = Registry.CurrentUser.CreateSubKey(regKeyPath))
                    {
                        if(blacklistPluginHKCU != null)
                        {
                            blacklistPluginHKCU.SetValue(LOAD_BEHAVIOR_VALUE, (int)LoadBehavior.Disabled);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                //Some error occured - dunno which registry, but old one could be little bit dirty which doesn't matter
                Logger.Log.ErrorException("Exception caught: ", ex);
            }
        }


        /// <summary>
        /// Runs one repair cycle and returns the next polling delay in milliseconds. The RMS and
        /// trusted-sites writes run on every call regardless of outcome. Detection then finishes
        /// before any fix starts, and each fix runs only for a category that reported a problem.
        /// The failure timeout is returned only when some fixer returned false.
        /// </summary>
        public static int RegRepair()
        {

            bool disabledItemsHere = false;
            bool wrongOutlookLoadBehaviorHere = false;
            bool wrongOfficeLoadBehaviorHere = false;
            bool wrongDoNotDisableAddinHere = false;
            bool drmDisabledItemsHere = false;

            // DisableCreation for versions 11, 12 and 14 is set to 0 only when the setting's
            // string form is exactly "1". Any other value writes 1.
            SetOfficeRMSProtection(string.Equals(Settings.Default.EnableRMSCreation.ToString(), "1"));
            // Runs before RepairOfficeRMSRegistry. Both open Common\DRM keys, and
            // GetCommonDRMRegKey can create them where the Office version key exists.
            ConfigureRMSCreationForOffice2013And2016();
            RepairOfficeRMSRegistry();

            // Taking the modulo before the test keeps the counter in 0..11. For example, after 12
            // calls it holds 12, the next call reduces it to 0 and refreshes, and it then becomes
            // 1.
            updateTrustedSitesCycle %= UPDATE_TRUSTED_SITES_SKIP_CYCLE;
            if(updateTrustedSitesCycle == 0)
            {
                UpdateServersInTrustedSites();
            }
            ++updateTrustedSitesCycle;

            // Each collector is filled by its detector and read later only by its matching fixer.
            Dictionary<string, WrongItem> disabledItemsResult = new Dictionary<string, WrongItem>();
            List<WrongItem> disabledDrmItemsList = new List<WrongItem>();
            disabledItemsHere = GetOfficeDisabledItems(ref disabledItemsResult);

            List<WrongItem> wrongOutlookLoadBehavior = new List<WrongItem>();
            List<WrongItem> wrongOfficeLoadBehavior  = new List<WrongItem>();

            // A true setting makes 2 (Disabled) the target LoadBehavior, and false makes 3
            // (Enabled) the target. The same flag is passed to both detection and fixing, so the
            // two agree.
            var disableOutlookPlugin = UserSettings.DisableOutlookPlugin;
            var disableOfficePlugin = UserSettings.DisableWordExcelPowerPointPlugin;
            
            wrongOutlookLoadBehaviorHere = GetWrongLoadBehaviorItems(Registry.CurrentUser, ref wrongOutlookLoadBehavior, m_OutlookLoadBehaviorKeys, disableOutlookPlugin);
           wrongOfficeLoadBehaviorHere   = GetWrongLoadBehaviorItems(Registry.CurrentUser, ref wrongOfficeLoadBehavior, m_OfficeLoadBehaviorKeys, disableOfficePlugin);
            
    
            List<WrongItem> wrongDoNotDisableAddinList = new List<WrongItem>();

            // Without the Outlook 15.0 key the list stays empty, and wrongDoNotDisableAddinHere
            // stays false.
            if(Outlook2013Installed())
            {
                wrongDoNotDisableAddinHere = GetDoNotDisableAddinList(Registry.CurrentUser, ref wrongDoNotDisableAddinList);
            }

            drmDisabledItemsHere = GetOfficeDRMDisabledItems(ref disabledDrmItemsList);

            // Nothing found means nothing is written or logged at error level.
            if(!disabledItemsHere && !wrongOutlookLoadBehaviorHere && !wrongOfficeLoadBehaviorHere && !wrongDoNotDisableAddinHere && !drmDisabledItemsHere)
            {
                return ADDIN_POLLING_TIMEOUT_SUCCEEDED;
            }

            Logger.Log.Debug("addin registration problems. disabledItemsHere={0} wrongOutlookLoadBehaviorHere={1} wrongOfficeLoadBehaviorHere={2} wrongDoNotDisableAddinHere={3} drmDisabledItemsHere={4}",
                new object[] {disabledItemsHere, wrongOutlookLoadBehaviorHere, wrongOfficeLoadBehaviorHere, wrongDoNotDisableAddinHere, drmDisabledItemsHere});

            // Each result flag starts true, so a category that needed no fix cannot make the cycle
            // fail.
            bool disableItemsRemoved = true;
            if(disabledItemsHere)
            {
                disableItemsRemoved = RemoveDisabledItems(disabledItemsResult);
                if(!disableItemsRemoved)
                {
                    Logger.Log.Error("Repair of Addons failed. Unable to RemoveDisabledItems.");
                }
            }
            

            bool enabledOfficeDrmItems = true;
            if(drmDisabledItemsHere)
            {
                enabledOfficeDrmItems = EnableOfficeDRMItems(disabledDrmItemsList);
                if(!enabledOfficeDrmItems)
                {
                    Logger.Log.Error("Repair of Addons failed. Unable to EnableOfficeDRMItems.");
                }
            }

            bool outlookLoadBehaviorFixed = true;
            if(wrongOutlookLoadBehaviorHere)
            {
                outlookLoadBehaviorFixed = FixWrongLoadBehavior(wrongOutlookLoadBehavior, disableOutlookPlugin);
                if(!outlookLoadBehaviorFixed)
                {
                    Logger.Log.Error("Repair of Addons failed. Unable to COfficeRegistry::FixWrongOutlookLoadBehavior.");
                }
            }

            bool officeLoadBehaviorFixed = true;
            if(wrongOfficeLoadBehaviorHere)
            {
                officeLoadBehaviorFixed = FixWrongLoadBehavior(wrongOfficeLoadBehavior, disableOfficePlugin);
                if(!officeLoadBehaviorFixed)
                {
                    Logger.Log.Error("Repair of Addons failed. Unable to COfficeRegistry::FixWrongOfficeLoadBehavior.");
                }
            }

            bool wrongDoNotDisableFixed = true;
            if(wrongDoNotDisableAddinHere)
            {
                wrongDoNotDisableFixed = FixWrongDoNotDisableAddinList(wrongDoNotDisableAddinList);
                if(!wrongDoNotDisableFixed)
                {
                    Logger.Log.Error("Repair of DoNotDisableAddinList failed. Unable to COfficeRegistry::FixWrongDoNotDisableAddinList.");
                }
            }

            // One failed category is enough to return the failure timeout, even when the other
            // fixes succeeded.
            if(disableItemsRemoved && outlookLoadBehaviorFixed && officeLoadBehaviorFixed && enabledOfficeDrmItems && wrongDoNotDisableFixed)
            {
                Logger.Log.Debug("All Repairs is OK.");
                return ADDIN_POLLING_TIMEOUT_SUCCEEDED;
            }

            Logger.Log.Error("Failed to fix the registry");
            return ADDIN_POLLING_TIMEOUT_FAILED;
        }

        /// <summary>
        /// Reads the default value of the HKLM mailto open command and reports true when it
        /// contains "outlook.exe", ignoring case. A missing key, an empty value or any exception
        /// gives false. HKCU is not consulted.
        /// </summary>
        public static bool CheckIfOutlookIsDefualtMailClient()
        {
            try
            {
                RegistryKey rKey = Registry.LocalMachine.OpenSubKey(@"software\classes\mailto\shell\open\command");
                if(rKey == null)
                {
                    return false;
                }
                string tmp = (string)rKey.GetValue(string.Empty, null);

                if(string.IsNullOrEmpty(tmp))
                {
                    return false;
                }
                if(tmp.ToLowerInvariant().Contains("outlook.exe"))
                {
                    return true;
                }

                return false;
            }
            catch(Exception ex)
            {
                Logger.Log.ErrorException("Failed to find default mail client", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns a writable HKCU Office\{version}.0\Common\DRM key and creates the DRM subkey if
        /// needed. It returns null when that Office version key is absent or opening fails, so
        /// callers must check for null before writing.
        /// </summary>
        private static RegistryKey GetCommonDRMRegKey(int version)
        {
            string officeRegPath = string.Format(m_OfficeRegistryPathFormat, version);
            try
            {
                // Creating Common\DRM only under an existing version key avoids making keys for
                // Office versions that are not present.
                if(Registry.CurrentUser.OpenSubKey(officeRegPath) != null)
                {
                    RegistryKey res = Registry.CurrentUser.OpenSubKey(Path.Combine(officeRegPath, REGISTRY_DRM_COMMON), true);
                    if(res == null)
                    {
                        res = Registry.CurrentUser.CreateSubKey(Path.Combine(officeRegPath, REGISTRY_DRM_COMMON));
                    }
                    return res;
                }
            }
            catch(Exception ex)
            {
                Logger.Log.WarnException(string.Format("Couldn't create key:{0}", officeRegPath), ex);
            }
            return null;
        }

        /// <summary>
        /// For each version in m_OfficeVersions, deletes CachedCorpLicenseServer from Common\DRM
        /// when that key and value exist. A failure on one version is logged as a warning and the
        /// loop moves on to the next.
        /// </summary>
        public static void RepairOfficeRMSRegistry()
        {
            foreach(int version in m_OfficeVersions)
            {
                string officeRegPath = string.Format(m_OfficeRegistryPathFormat, version);
                try
                {
                    if(Registry.CurrentUser.OpenSubKey(officeRegPath) != null)
                    {
                        RegistryKey licenseCacheKey = Registry.CurrentUser.OpenSubKey(Path.Combine(officeRegPath, REGISTRY_DRM_COMMON), true);
                        if(licenseCacheKey != null)
                        {
                            // The value is checked first because DeleteValue with a single
                            // argument throws when the value is missing.
                            if(licenseCacheKey.GetValue(REGISTRY_DRM_CACHED_CORP_LICENSE_SERVER) != null)
                            {
                                licenseCacheKey.DeleteValue(REGISTRY_DRM_CACHED_CORP_LICENSE_SERVER);
                                Logger.Log.Debug("Successfully deleted Office DRM CachedCorpLicenseServer in: {0}", officeRegPath);
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    Logger.Log.WarnException(string.Format("Couldn't delete office CachedCorpLicenseServer for key:{0}", officeRegPath), ex);
                }
            }
        }


        /// <summary>
        /// With no RMS service connection point, RMS creation is switched off for Office 2013 and
        /// 2016. With one, each version's DefaultServerUrl is filled in only if empty, and creation
        /// is switched on. The SCP's scheme, host and port are kept and its path is replaced with
        /// _wmcs/licensing.
        /// </summary>
        public static void ConfigureRMSCreationForOffice2013And2016()
        {
            var scpUri = DRMUtils.GetDomainAdRmsScp();
            if(string.IsNullOrEmpty(scpUri) || string.IsNullOrEmpty(scpUri))
            {
                SetOfficeRMSProtection(false, (int)OfficeVersion1516.Office2013);
                SetOfficeRMSProtection(false, (int)OfficeVersion1516.Office2016);
                return;
            }

            //DefaultServerUrl always overrides an AD RMS SCP if it is configured in the registry
            //If DefaultServerUrl is empty we can configure it as it has no effect for RMS via SCP
            //Otherwise, it should be left as is
            var uriBuilder = new UriBuilder(scpUri) { Path = "_wmcs/licensing" };
            string defaultServerUrl = uriBuilder.ToString();
            // This read goes through GetCommonDRMRegKey, so it can create the Common\DRM key under
            // an existing Office version key.
            if(string.IsNullOrEmpty(GetOutlookDefaultServer(OfficeVersion1516.Office2013)))
            {
                SetOutlookDefaultServer(OfficeVersion1516.Office2013, defaultServerUrl);
            }
            if(string.IsNullOrEmpty(GetOutlookDefaultServer(OfficeVersion1516.Office2016)))
            {
                SetOutlookDefaultServer(OfficeVersion1516.Office2016, defaultServerUrl);
            }
            SetOfficeRMSProtection(true, (int)OfficeVersion1516.Office2013);
            SetOfficeRMSProtection(true, (int)OfficeVersion1516.Office2016);
        }

        /// <summary>
        /// Applies the same flag to versions 11, 12 and 14. Versions that are not installed are
        /// skipped inside GetCommonDRMRegKey.
        /// </summary>
        public static void SetOfficeRMSProtection(bool enable)
        {
            foreach(int version in m_OfficeVersionsForRegDisableCreation)
            {
                SetOfficeRMSProtection(enable, version);
            }
        }

        /// <summary>
        /// Returns the stored DefaultServerUrl, or an empty string when the Office version key or
        /// the value is absent. An empty result lets ConfigureRMSCreationForOffice2013And2016 write
        /// its own URL.
        /// </summary>
        private static string GetOutlookDefaultServer(OfficeVersion1516 ver)
        {
            RegistryKey hkcuKey = GetCommonDRMRegKey((int)ver);
            if(hkcuKey != null)
            {
                object defaultHKCUServerUrl = hkcuKey.GetValue("DefaultServerUrl");
                if(defaultHKCUServerUrl != null)
                {
                    return (string)defaultHKCUServerUrl;
                }
            }
            return string.Empty;
        }

        private static void SetOutlookDefaultServer(OfficeVersion1516 ver, string url)
        {
            RegistryKey hkcuKey = GetCommonDRMRegKey((int)ver);
            if(hkcuKey != null)
            {
                hkcuKey.SetValue("DefaultServerUrl", url, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Convert.ToInt32(!enable) maps enable true to 0 and false to 1, so DisableCreation = 1
        /// means creation is off. The value is written as a DWORD only when the Office version key
        /// exists.
        /// </summary>
        private static void SetOfficeRMSProtection(bool enable, int version)
        {
            var val = Convert.ToInt32(!enable);
            RegistryKey hkcuKey = GetCommonDRMRegKey(version);
            if(hkcuKey != null)
            {
                hkcuKey.SetValue(COMMON_OFFICE_DRM_CREATION_DISABLE_NAME, val, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Fills result keyed by the DisabledItems path, with at most one entry per key, and
        /// returns true when any was found.
        /// </summary>
        private static bool GetOfficeDisabledItems(ref Dictionary<string, WrongItem> result)
        {
            //1) Office disabled items. HKCU\{productPath}\Resiliency\DisabledItems
            foreach(var key in m_DisabledItemsKeys)
            {
                WrongItem item;
                if(CheckApplicationDisabledItems(key, out item))
                {
                    result[key] = item;
                }
            }
            return (result.Count != 0);
        }

        /// <summary>
        /// Scans one DisabledItems key for a binary value that points into the install location. A
        /// missing key, a missing value list or no match gives false. The returned item is only
        /// meaningful when the result is true.
        /// </summary>
        private static bool CheckApplicationDisabledItems(string applicationKey, out WrongItem item)
        {
            item = new WrongItem();
            string[] values;
            using(RegistryKey appKey = Registry.CurrentUser.OpenSubKey(applicationKey))
            {
                if(appKey == null)
                {
                    return false;
                }
                values = appKey.GetValueNames();
                if(values == null)
                {
                    Logger.Log.Warn("Failed to get registry values under " + applicationKey);
                    return false;
                }
                foreach(String valueName in values)
                {
                    object value = appKey.GetValue(valueName);
                    if(value is byte[])
                    {
                        byte[] bvalue = (byte[])value;
                        // Each byte-array value is a candidate disabled item; the first 12 bytes
                        // are skipped and the rest is decoded as UTF-16, so a value shorter than
                        // 12 bytes throws here and aborts the whole scan. Only a value whose path
                        // lies under the install location is flagged.
                        if(!IsDisabledItemUnderInstallationPath(System.Text.Encoding.Unicode.GetString(bvalue, 12, bvalue.Length - 12))) continue;
                        Logger.Log.Warn("Value {0} is disabled item for {1}", valueName, applicationKey);
                        item.valueName = valueName;
                        item.regPath = applicationKey;
                        item.regKey = Registry.CurrentUser;
                        // Only the first matching value per key is recorded, so one pass removes at
                        // most one disabled item per application key; any further ones are picked
                        // up on later polling cycles.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Takes the text up to the first NUL, expands it to a full path and tests whether it
        /// starts with the install location, ignoring case. This is a plain string prefix test. Any
        /// exception, such as one from invalid path characters, yields false.
        /// </summary>
        private static bool IsDisabledItemUnderInstallationPath(string disabledItem)
        {
            try
            {
                var installationPath = Sessions.Instance.InstallLocation;
                var disabledItemPath = Path.GetFullPath(disabledItem.Split('\0')[0]);
                return disabledItemPath.StartsWith(installationPath, StringComparison.InvariantCultureIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the HKCU Outlook 15.0 key opens; an exception while opening
        /// yields false.
        /// </summary>
        private static bool Outlook2013Installed()
        {
            try
            {
                using(RegistryKey key = Registry.CurrentUser.OpenSubKey(OUTLOOK_2013_KEY))
                {
                    if(key == null)
                    {
                        return false;
                    }
                }
            }
            catch(Exception e)
            {
                Logger.Log.ErrorException("Failed to read HKCU registry key: HKCU\\" + OUTLOOK_2013_KEY, e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects every listed key whose DoNotDisableAddinList value is missing or not accepted.
        /// It returns true when the list is not empty.
        /// </summary>
        private static bool GetDoNotDisableAddinList(RegistryKey parentKey, ref List<WrongItem> wrongDoNotDisableAddinList)
        {
            //1) Check WIRMOutlookPlugin.OutlookAddin value DoNotDisableAddinList value
            foreach(var item in m_DoNotDisableAddinList)
            {
                WrongItem wrong;
                if(CheckWrongDoNotDisableAddinList(item, parentKey, out wrong))
                {
                    wrongDoNotDisableAddinList.Add(wrong);
                }
            }
            return (wrongDoNotDisableAddinList.Count > 0);
        }

        /// <summary>
        /// Unlike the LoadBehavior check, a missing key or a non-DWORD value counts as wrong here.
        /// The fixer then creates the key and writes BootLoad. Only BootLoad (1) or ItemOpen (6)
        /// returns false.
        /// </summary>
        private static bool CheckWrongDoNotDisableAddinList(string applicationKey, RegistryKey parentKey, out WrongItem item)
        {
            item = new WrongItem(DO_NOT_DISABLE_ADDIN_LIST_VALUE, applicationKey, parentKey);
            DoNotDisableAddinList val = DoNotDisableAddinList.Unknown;

            using(RegistryKey appKey = parentKey.OpenSubKey(applicationKey))
            {
                if(appKey == null)
                {
                    return true;
                }
                object value = appKey.GetValue(DO_NOT_DISABLE_ADDIN_LIST_VALUE);
                if(value is Int32)
                {
                    val = (DoNotDisableAddinList)value;
                }
                else
                {
                    Logger.Log.Warn("Failed to get registry value {0}\\{1}\\{2}", parentKey.ToString(), applicationKey, DO_NOT_DISABLE_ADDIN_LIST_VALUE);
                    return true;
                }
                if(val == DoNotDisableAddinList.BootLoad || val == DoNotDisableAddinList.ItemOpen)
                {
                    return false;
                }
            }
            Logger.Log.Warn("DoNotDisableAddinList is {0}. {1}\\{2}", val, parentKey.ToString(), applicationKey);

            return true;
        }


        /// <summary>
        /// Collects each add-in key whose LoadBehavior differs from the target chosen by
        /// componentDisabled. It returns true when the list is not empty.
        /// </summary>
        private static bool GetWrongLoadBehaviorItems(RegistryKey parentKey, ref List<WrongItem> wrongLoadBehavior, List<String> loadBehaviorKeys, bool componentDisabled)
        {
            //1) Check application LoadBehavior value is 2 (disable the add-in) or 3 (normal operation mode)
            foreach(var item in loadBehaviorKeys)
            {
                WrongItem wrong;
                if(CheckWrongLoadBehavior(item, parentKey, componentDisabled, out wrong))
                {
                    wrongLoadBehavior.Add(wrong);
                }
            }
            return (wrongLoadBehavior.Count > 0);
        }

        /// <summary>
        /// Flags only an existing key whose DWORD LoadBehavior differs from the target. For
        /// example, with componentDisabled false, a value of 2 is flagged and 3 is not. A missing
        /// key or a non-DWORD value is left alone.
        /// </summary>
        private static bool CheckWrongLoadBehavior(string applicationKey, RegistryKey parentKey, bool componentDisabled, out WrongItem item)
        {
            item = new WrongItem(LOAD_BEHAVIOR_VALUE, applicationKey, parentKey);
            LoadBehavior val = LoadBehavior.Unknown;
            bool failedToOpenForWrite;
            using(RegistryKey appKey = parentKey.OpenSubKey(applicationKey))
            {
                if(appKey == null)
                {
                    return false;
                }
                object value = appKey.GetValue(LOAD_BEHAVIOR_VALUE); //value type "REG_DWORD"

                if(value is Int32)
                {
                    val = (LoadBehavior)value;
                }
                else
                {
                    Logger.Log.Warn("Failed to get registry value {0}\\{1}\\{2}", parentKey.ToString(), applicationKey, LOAD_BEHAVIOR_VALUE);
                    return false;
                }

                if(val == (componentDisabled ? LoadBehavior.Disabled : LoadBehavior.Enabled))
                {
                    return false;
                }
            }

            // The write-access probe only picks the log level. The item is flagged either way, and
            // FixWrongLoadBehavior will then fail on that key if it cannot write.
            failedToOpenForWrite = true;
            try
            {
                using(RegistryKey appKey = parentKey.OpenSubKey(applicationKey, true))
                {
                    failedToOpenForWrite = false;
                }
            }
            catch
            {
            }

            if(failedToOpenForWrite)
            {
                Logger.Log.Error("LoadBehavior is {0} but unable to open key for write. {1}\\{2}", val, parentKey.ToString(), applicationKey);
            }
            else
            {
                Logger.Log.Warn("LoadBehavior is {0}. {1}\\{2}", val, parentKey.ToString(), applicationKey);
            }

            return true;
        }

        /// <summary>
        /// Checks Common\DRM under every normal and policy Office path in HKCU and collects each
        /// one whose Disable value is 1.
        /// </summary>
        private static bool GetOfficeDRMDisabledItems(ref List<WrongItem> disabledItemsList)
        {
            //4) Check CommonOfficeDrm key Disable value.
            foreach(var officeDrm in m_OfficeRegistryPathWithPolicies)
            {
                WrongItem item;
                if(CheckOfficeDRMDisabled(Path.Combine(officeDrm, REGISTRY_DRM_COMMON), out item))
                {
                    disabledItemsList.Add(item);
                }
            }
            return (disabledItemsList.Count > 0);
        }

        /// <summary>
        /// Only a DWORD Disable value of 1 is flagged. A missing key, a missing or non-DWORD value,
        /// any other number or a read error gives false.
        /// </summary>
        private static bool CheckOfficeDRMDisabled(string drmKey, out WrongItem item)
        {
            item = new WrongItem(COMMON_OFFICE_DRM_DISABLE_NAME, drmKey, Registry.CurrentUser);
            try
            {
                using(RegistryKey officeDrmKey = Registry.CurrentUser.OpenSubKey(drmKey))
                {
                    if(officeDrmKey == null)
                    {
                        return false;
                    }
                    object value = officeDrmKey.GetValue(COMMON_OFFICE_DRM_DISABLE_NAME);

                    if(value is Int32)
                    {
                        if((DrmDisableState)value == DrmDisableState.Disabled)
                        {
                            Logger.Log.Warn("Key {0} - DRM DISABLED.", drmKey);
                            return true;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Log.ErrorException("Failed to read registry value" + COMMON_OFFICE_DRM_DISABLE_NAME + "from HKCU\\" + drmKey, ex);
                return false;
            }
            return false;
        }
        /// <summary>
        /// Deletes each recorded disabled-item value. A key that cannot be opened, or an exception,
        /// marks the result false, but the remaining items are still processed.
        /// </summary>
        private static bool RemoveDisabledItems(Dictionary<string, WrongItem> items)
        {
            var result = true;
            foreach(var item in items)
            {
                var wrongItem = item.Value;
                try
                {
                    using(RegistryKey appKey = wrongItem.regKey.OpenSubKey(wrongItem.regPath, true))
                    {
                        if(appKey == null)
                        {
                            Logger.Log.Error("Failed to delete value {0} under {1}\\{2}", wrongItem.valueName, wrongItem.regKey.ToString(), wrongItem.regPath);
                            result = false;
                            continue;
                        }
                        appKey.DeleteValue(wrongItem.valueName);
                    }
                }
                catch(Exception ex)
                {
                    result = false;
                    Logger.Log.ErrorException(string.Format("Failed to delete registry value {0} under {1}\\{2}", wrongItem.valueName, wrongItem.regKey.ToString(), wrongItem.regPath), ex);
                }
            }
            return result;
        }
        /// <summary>
        /// Writes 0 to each recorded Disable value. SetValue with an int stores a DWORD. An
        /// exception marks the result false and the loop continues.
        /// </summary>
        private static bool EnableOfficeDRMItems(List<WrongItem> disabledItemsList)
        {
            var result = true;
            foreach(var item in disabledItemsList)
            {
                try
                {
                    using(RegistryKey appKey = item.regKey.OpenSubKey(item.regPath, true))
                    {
                        if(appKey == null)
                        {
                            Logger.Log.Error("Failed to open registry key {0}\\{1} for writing", item.regKey.ToString(), item.regPath);
                            result = false;
                        }
                        appKey.SetValue(item.valueName, 0);
                    }
                }
                catch(Exception ex)
                {
                    result = false;
                    Logger.Log.ErrorException(string.Format("Failed to change registry value {0} under {1}\\{2}", item.valueName, item.regKey.ToString(), item.regPath), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the target LoadBehavior, 2 when componentDisabled is true and 3 otherwise, under
        /// HKCU. The detectors built these items with Registry.CurrentUser, so this is the same
        /// hive as item.regKey.
        /// </summary>
        private static bool FixWrongLoadBehavior(List<WrongItem> items, bool componentDisabled)
        {
            var result = true;
            foreach(var item in items)
            {
                try
                {
                    using(RegistryKey appKey = Registry.CurrentUser.OpenSubKey(item.regPath, true))
                    {
                        if(appKey == null)
                        {
                            Logger.Log.Error("Failed to open registry key {0}\\{1} for writing", Registry.CurrentUser.ToString(), item.regPath);
                            result = false;
                            continue;
                        }
                        appKey.SetValue(item.valueName, componentDisabled ? (int)LoadBehavior.Disabled : (int)LoadBehavior.Enabled);
                    }
                }
                catch(Exception ex)
                {
                    result = false;
                    Logger.Log.ErrorException(string.Format("Failed to change registry value {0} under {1}\\{2}", item.valueName, Registry.CurrentUser.ToString(), item.regPath), ex);
                }
            }
            return result;
        }


        /// <summary>
        /// Uses CreateSubKey so that a key missing during detection is created here, and then
        /// writes BootLoad (1). Failures mark the result false without stopping the loop.
        /// </summary>
        private static bool FixWrongDoNotDisableAddinList(List<WrongItem> items)
        {
            var result = true;
            foreach(var item in items)
            {
                try
                {
                    using(RegistryKey appKey = item.regKey.CreateSubKey(item.regPath))
                    {
                        if(appKey == null)
                        {
                            Logger.Log.Error("Failed to open registry key {0}\\{1} for writing", item.regKey.ToString(), item.regPath);
                            result = false;
                            continue;
                        }
                        appKey.SetValue(item.valueName, (int)DoNotDisableAddinList.BootLoad);
                    }
                }
                catch(Exception ex)
                {
                    result = false;
                    Logger.Log.ErrorException(string.Format("Failed to change registry value {0} under {1}\\{2}", item.valueName, item.regKey.ToString(), item.regPath), ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a WebBrowser control to learn the installed IE major version, then records the
        /// matching emulation number for the engine and the Office executables. The control is
        /// created on a separate STA thread, and Join blocks the caller until that thread finishes.
        /// Any error is logged as a warning.
        /// </summary>
        public static void FixBrowserEmulation()
        {
            Thread browserThread = new Thread(() => {
                try
                {
                    var webBrowser = new WebBrowser();
                    var emulation = m_IEVersionEmulations[webBrowser.Version.Major];
                    // A missing FEATURE_BROWSER_EMULATION key is created here, so the values
                    // are written on a fresh profile as well.
                    var key = Registry.CurrentUser.CreateSubKey(IE_EMULATION_REG_PATH);
                    var value = key.GetValue(ENGINE_PROC_NAME);
                    // A non-DWORD value makes the int cast throw, and the catch below only logs
                    // it.
                    if(value == null || (int)value != emulation)
                    {
                        key.SetValue(ENGINE_PROC_NAME, emulation);
                    }

                    // Value names are read once, before the Office writes, and compared ignoring
                    // case. A user's existing WINWORD.EXE entry, for example, is kept unchanged.
                    var existingKeys = key.GetValueNames();
                    if(!existingKeys.Contains(WORD_PROC_NAME, StringComparer.InvariantCultureIgnoreCase))
                    {
                        key.SetValue(WORD_PROC_NAME, emulation);
                    }

                    if(!existingKeys.Contains(EXCEL_PROC_NAME, StringComparer.InvariantCultureIgnoreCase))
                    {
                        key.SetValue(EXCEL_PROC_NAME, emulation);
                    }

                    if(!existingKeys.Contains(POWERPOINT_PROC_NAME, StringComparer.InvariantCultureIgnoreCase))
                    {
                        key.SetValue(POWERPOINT_PROC_NAME, emulation);
                    }
                }
                catch(Exception ex)
                {
                    Logger.Log.WarnException("Failed to fix IE emulation", ex);
                }
            });
            // The apartment state can only be set before Start. The WebBrowser control needs a
            // single-threaded apartment.
            browserThread.TrySetApartmentState(ApartmentState.STA);
            browserThread.Start();
            browserThread.Join();
        }
    }
}
