/*
 * Keeps a per-server device ID and an installed flag in Flash local shared object files, one under
 * the Internet Explorer Flash folder and one under Chrome's Pepper Flash folder. InitCookie must
 * run first. It finds either browser's file, copies one file over the other when their IDs differ,
 * and parses the ID and flag into the fields the properties expose. SetEngineInstalledState and
 * CreateCookie rewrite the default browser's file from fixed byte headers, then mirror it to the
 * other browser through SyncCookies. DeleteCookie removes the server's folder under both Flash
 * roots.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System;
using System.IO;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
namespace WELSAVO.SrvCalls.Utils
{
    public class AuthenticationCookie
    {
        /// <summary>
        /// Value stored after the installed-flag marker; it is four ASCII characters, which
        /// CreateCookie relies on when it writes exactly four bytes.
        /// </summary>
        private const string PNID_TRUE = "true";
        /// <summary>
        /// HKLM key whose presence GetAuthenticationCookiePath treats as Chrome being installed.
        /// </summary>
        private const string CHROME_INSTALL_KEY = @"Software\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe";
        /// <summary>
        /// Set by InitCookie with braces stripped; stays null until a cookie is parsed.
        /// </summary>
        private string m_DeviceID = null;
        /// <summary>
        /// Set by InitCookie once either browser's file exists; while false,
        /// SetEngineInstalledState does nothing.
        /// </summary>
        private bool m_IsFound = false;
        /// <summary>
        /// Its scheme is stripped to name the per-server folder inside each Flash root.
        /// </summary>
        private string m_ServerUrl;
        private bool m_Pnid = false;

        /// <summary>
        /// Written ahead of the device ID when no installed flag is stored; its last thirteen bytes
        /// equal DEVICEID_BYTES.
        /// </summary>
        private readonly byte[] FIRST_HEADER = new byte[] { 0x00, 0xbf, 0x00, 0x00, 0x00, 0x4a, 0x54, 0x43, 0x53, 0x4f, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x75, 0x73, 0x65, 0x72, 0x44, 0x61, 0x74, 0x61, 0x00, 0x00, 0x00, 0x03, 0x15, 0x64, 0x65, 0x76, 0x69, 0x63, 0x65, 0x55, 0x55, 0x49, 0x44, 0x06, 0x49 };
        private readonly byte[] SECOND_HEADER = new byte[] { 0x00, 0xbf, 0x00, 0x00, 0x00, 0x46, 0x54, 0x43, 0x53, 0x4f, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x75, 0x73, 0x65, 0x72, 0x44, 0x61, 0x74, 0x61, 0x00, 0x00, 0x00, 0x03, 0x15, 0x64, 0x65, 0x76, 0x69, 0x63, 0x65, 0x55, 0x55, 0x49, 0x44, 0x06, 0x41 };
        /// <summary>
        /// Single zero byte ending each written value; both parsers stop collecting a value at the
        /// first zero byte.
        /// </summary>
        private readonly byte[] TAIL = new byte[] { 0x00 };

        /// <summary>
        /// Matches the first thirty bytes of FIRST_HEADER except the byte at index 5; used only in
        /// the layout that carries the flag.
        /// </summary>
        private readonly byte[] USER_DATA_HEADER = new byte[] { 0x00, 0xbf, 0x00, 0x00, 0x00, 0x56, 0x54, 0x43, 0x53, 0x4f, 0x00, 0x04, 0x00, 0x00, 0x00, 0x00, 0x00, 0x08, 0x75, 0x73, 0x65, 0x72, 0x44, 0x61, 0x74, 0x61, 0x00, 0x00, 0x00, 0x03 };
        private readonly byte[] PNID_BYTES = new byte[] { 0x09, 0x70, 0x6e, 0x69, 0x64, 0x06, 0x09 };
        private readonly byte[] DEVICEID_BYTES = new byte[] { 0x15, 0x64, 0x65, 0x76, 0x69, 0x63, 0x65, 0x55, 0x55, 0x49, 0x44, 0x06, 0x49 };

        public string DeviceID
        {
            get { return m_DeviceID; }
        }

        public bool IsFound
        {
            get{ return m_IsFound; } 
        }

        public bool EngineInstalled
        {
            get { return m_Pnid; }
        }

        public AuthenticationCookie(string serverUrl)
        {
            m_ServerUrl = serverUrl;
        }

        /// <summary>
        /// Returns one subfolder of the Flash shared-object root, skipping a folder named GVP00001
        /// when another exists. Returns null when the root is missing, cannot be listed or is
        /// empty.
        /// </summary>
        public static string GetFlashCookiesPath(bool isChrome = false)
        {
            string flashCookiesPath = string.Empty;

            // Tries the Default profile, then Profile 1 to Profile 9. If none exists, the Profile
            // 9 path is left in place and fails the existence check below, giving null.
            if (isChrome)
            {
                string localAppDataFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                flashCookiesPath = Path.Combine(Path.Combine(localAppDataFolderPath, @"Google\Chrome\User Data\Default\Pepper Data\Shockwave Flash\WritableRoot"), @"#SharedObjects");
                if (!Directory.Exists(flashCookiesPath))
                {
                    for (int i = 1; i < 10; i++)
                    {
                        flashCookiesPath = Path.Combine(Path.Combine(localAppDataFolderPath, string.Format(@"Google\Chrome\User Data\Profile {0}\Pepper Data\Shockwave Flash\WritableRoot", i)), @"#SharedObjects");
                        if (Directory.Exists(flashCookiesPath))
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Internet Explorer's Flash objects live under the roaming AppData folder.
                flashCookiesPath = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Macromedia"), @"Flash Player"), "#SharedObjects");
            }
            var result = "";
            try {
                Logger.Log.Debug("Retrieving flash directories for root path: " + flashCookiesPath);
                var dirs = new string[0];
                try {
                    if (Directory.Exists(flashCookiesPath)) {
                        dirs = Directory.GetDirectories(flashCookiesPath);
                    }
                    else {
                        Logger.Log.Debug(string.Format("Directory '{0}' not found.", flashCookiesPath));
                        return null;
                    }
                }
                catch (Exception e) {
                    Logger.Log.DebugException(string.Format("Exception thrown while trying to GetDirectories for root path: '{0}'.", flashCookiesPath), e);
                    return null;
                }
                var dirsCount = dirs.Length;
                Logger.Log.Debug("Retrieved flash directories: Count = " + dirsCount + ". " + String.Join(", ", dirs.ToArray()));   
                if (dirsCount == 0) {
                    return null;
                }
                var firstSubDir = dirs[0];
                Logger.Log.Debug(string.Format("firstSubDir = '{0}'.", firstSubDir));
                var firstSubDirFileName = Path.GetFileName(firstSubDir);
                Logger.Log.Debug(string.Format("firstSubDirFileName = '{0}'.", firstSubDirFileName));
                // Example: with folders GVP00001 and AB12CD listed in that order, the second is
                // returned; with GVP00001 alone, it is returned by the assignment below.
                if (firstSubDirFileName != "GVP00001") {
                    return firstSubDir;
                }
               
                if (dirsCount > 1) {
                    string secondSubDir = dirs[1];
                    Logger.Log.Debug(string.Format("secondSubDir = '{0}'.", secondSubDir));
                    return secondSubDir;
                }
            
                result = firstSubDir;
            }
            catch (Exception e)
            {
                // Any other failure in this block reaches the caller as NoFlashInstalledException
                // wrapping the cause.
                throw new NoFlashInstalledException(e);
            }
            return result;
        }

        /// <summary>
        /// True only when at least one of the four Flash player keys exists under HKLM, in either
        /// the native or the Wow6432Node view, and a ShockwaveFlash CurVer key also exists.
        /// </summary>
        public static bool IsAdobeFlashInstalled()
        {
            RegistryKey localMachineRegKeyFlashActiveX64 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Macromedia\FlashPlayer");
            RegistryKey localMachineRegKeyFlashActiveX = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Macromedia\FlashPlayer");

            RegistryKey localMachineRegKeyFlashPlugin64 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Macromedia\FlashPlayerPlugin");
            RegistryKey localMachineRegKeyFlashPlugin = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Macromedia\FlashPlayerPlugin");

            RegistryKey localMachineRegKeyFlashProgidWow64 = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Classes\ShockwaveFlash.ShockwaveFlash\CurVer");
            RegistryKey localMachineRegKeyFlashProgid = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Classes\ShockwaveFlash.ShockwaveFlash\CurVer");

            bool bHasFlashProgId = localMachineRegKeyFlashProgidWow64 != null || localMachineRegKeyFlashProgid != null;
            
            return (localMachineRegKeyFlashActiveX64 != null || localMachineRegKeyFlashActiveX != null || localMachineRegKeyFlashPlugin64 != null || localMachineRegKeyFlashPlugin != null) && bHasFlashProgId;
        }

        /// <summary>
        /// Deletes the server folder with all its contents under the IE root and then the Chrome
        /// root. Each browser has its own try block, so a failure for one is logged and does not
        /// stop the other.
        /// </summary>
        public void DeleteCookie()
        {
            Logger.Log.Info("Deleting cookies for server: " + m_ServerUrl);
            string cookiePath = null;
            string chromeCookiePath = null;
            try
            {
                // When no Flash root is found, GetFlashCookiesPath returns null and Path.Combine
                // throws ArgumentNullException, which the catch below logs.
                cookiePath = Path.Combine(GetFlashCookiesPath(), GetDalmeDexDomain());
                if(cookiePath != null && Directory.Exists(cookiePath)== true)
                {
                    Directory.Delete(cookiePath, true);
                }                
            }
            catch (Exception e)
            {
                Logger.Log.Info("No flash installed for IE", e); 
            }

            try
            {
                chromeCookiePath = Path.Combine(GetFlashCookiesPath(true), GetDalmeDexDomain());
                if (chromeCookiePath != null && Directory.Exists(chromeCookiePath) == true)
                {
                    Directory.Delete(chromeCookiePath, true);
                }
            }
            catch (Exception e)
            {
                Logger.Log.Info("No flash installed for chrome", e);
            }
        }


        /// <summary>
        /// Locates both browsers' cookie files, reconciles them, and loads DeviceID and
        /// EngineInstalled from one of them. When neither file exists, IsFound becomes false.
        /// </summary>
        public void InitCookie()
        {
            string cookieFile = null;
            string chromeCookieFile = null;
            bool isChromeFlashInstalled = true;
            bool isIEFlashInstalled = true;
            try
            {
                // Null means the file is absent. Any exception here marks IE Flash as absent,
                // while the Chrome lookup below catches only NoFlashInstalledException, so other
                // errors from it reach the caller.
                cookieFile = GetDalmeDexFlashCookiePath();
            }
            catch (Exception e)
            {
                isIEFlashInstalled = false; 
                Logger.Log.Info("No flash installed for IE", e);
            }

            try
            {
                chromeCookieFile = GetDalmeDexFlashCookiePath(true);
            }
            catch (NoFlashInstalledException e)
            {
                isChromeFlashInstalled = false;
                Logger.Log.Info("No flash installed for chrome", e);
            }
            
            if (string.IsNullOrEmpty(cookieFile) && string.IsNullOrEmpty(chromeCookieFile))
            {
                m_IsFound = false;
                return;
            }

            // One path may be null here; SyncCookies treats a null side as having no ID. Example:
            // IE file missing and Chrome ID "AB12" gives a copy of the Chrome file to the IE path.
            if (isIEFlashInstalled && isChromeFlashInstalled)
            {
                SyncCookies(cookieFile, chromeCookieFile);
            }

            // The IE file takes precedence whenever it was found.
            string path = !String.IsNullOrEmpty(cookieFile) ? cookieFile : chromeCookieFile;

            this.m_IsFound = true;
            // Braces are stripped, so "{AB12}" becomes "AB12". The parser throws
            // NoAvailableUsersException when the file holds no ID.
            m_DeviceID = ParseDeviceIdFromCookie(path).Replace("{", "").Replace("}", "");
            m_Pnid = ParseEngineInstalledFromCookie(path);
        }

        /// <summary>
        /// Rewrites the cookie only after InitCookie found one and only when the flag actually
        /// changes; the ID written is the one InitCookie read.
        /// </summary>
        public void SetEngineInstalledState(bool isInstalled)
        {
            if (!m_IsFound)
                return;

            if (isInstalled == m_Pnid)
                return;

            CreateCookie(m_DeviceID, isInstalled);
            m_Pnid = isInstalled;
        }

        /// <summary>
        /// Either path may be null. IDs are compared ignoring case, so "ab12" and "AB12" count as
        /// equal and nothing is copied; two null IDs also count as equal.
        /// </summary>
        private void SyncCookies(string cookiePath, string chromeCookiePath)
        {
            string IECookiesDeviceID = null;
            string chromeCookiesDeviceID = null;
            if (cookiePath != null)
            {
                IECookiesDeviceID = ParseDeviceIdFromCookie(cookiePath).Replace("{", "").Replace("}", "");
            }
            if (chromeCookiePath != null)
            {
                chromeCookiesDeviceID = ParseDeviceIdFromCookie(chromeCookiePath).Replace("{", "").Replace("}", "");
            }

            if (string.Equals(IECookiesDeviceID, chromeCookiesDeviceID, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            string srcCookie = null;
            string dstCookie = null;
            // A non-empty IE ID wins: its file overwrites Chrome's. Otherwise Chrome's file
            // overwrites IE's.
            if (!string.IsNullOrEmpty(IECookiesDeviceID))
            {
                srcCookie = cookiePath;
                // This is null when Chrome is not installed, so the copy below is skipped.
                dstCookie = GetAuthenticationCookiePath(true);
            }
            else if (!string.IsNullOrEmpty(chromeCookiesDeviceID))
            {
                srcCookie = chromeCookiePath;
                dstCookie = GetAuthenticationCookiePath();
            }

            if (dstCookie != null)
            {
                // File.Copy needs the target folder to exist, which it may not for a browser that
                // has never stored this server's cookie.
                if (Directory.Exists(Path.GetDirectoryName(dstCookie)) == false)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(dstCookie));
                }
                Logger.Log.Info(String.Format("About to copy cookie from {0} to {1}", srcCookie, dstCookie));
                File.Copy(srcCookie, dstCookie, true);
            }
        }

        /// <summary>
        /// Returns the cookie path only when that file exists, otherwise null; exceptions from
        /// building the path pass through.
        /// </summary>
        private string GetDalmeDexFlashCookiePath(bool forChrome = false)
        {
            string flashCookieFile = GetAuthenticationCookiePath(forChrome);

            if (File.Exists(flashCookieFile))
            {
                return flashCookieFile;
            }
            return null;
        }


        private string GetAuthenticationCookiePath(bool forChrome = false)
        {
            if(forChrome && Microsoft.Win32.Registry.LocalMachine.OpenSubKey(CHROME_INSTALL_KEY) == null)
            {
                Logger.Log.Debug("No chrome installed on this computer");
                return null;
            }
            string flashCookieFile = GetFlashCookiesPath(forChrome);
            if (flashCookieFile == null)
            {
                return null;
            }

            flashCookieFile = Path.Combine(flashCookieFile, GetDalmeDexDomain());
            flashCookieFile = Path.Combine(flashCookieFile, "assets");
            flashCookieFile = Path.Combine(flashCookieFile, "swf");
            flashCookieFile = Path.Combine(flashCookieFile, "login.swf");
            flashCookieFile = Path.Combine(flashCookieFile, "userData.sol");

            return flashCookieFile;
           }

        /// <summary>
        /// Reads the whole file into memory, finds the first ten-byte marker, skips two bytes after
        /// it, and collects bytes as characters up to a zero byte.
        /// </summary>
        private string ParseDeviceIdFromCookie(string path)
        {
            var cookieValue = "";
            var f = new FileInfo(path);
            long fileLength = f.Length;
            byte[] cookie = new byte[fileLength];
            int cookieStartIndex = 0;

            using (BinaryReader binReader = new BinaryReader(File.Open(path, FileMode.Open)))
            {
                // A short read returns null rather than throwing.
                if (binReader.Read(cookie, 0, (int)fileLength) != fileLength)
                {
                    return null;
                }
            }

            // Starting at 9 keeps the ten-byte window inside the buffer; i is the window's last
            // byte.
            for (int i = 9; i < fileLength; i++)
            {
                var b0 = cookie[i - 9];
                var b1 = cookie[i - 8];
                var b2 = cookie[i - 7];
                var b3 = cookie[i - 6];
                var b4 = cookie[i - 5];
                var b5 = cookie[i - 4];
                var b6 = cookie[i - 3];
                var b7 = cookie[i - 2];
                var b8 = cookie[i - 1];
                var b9 = cookie[i];

                if ((b0 == 0x64) && (b1 == 0x65) && (b2 == 0x76) && (b3 == 0x69) && (b4 == 0x63) && (b5 == 0x65) && (b6 == 0x55) && (b7 == 0x55) && (b8 == 0x49) && (b9 == 0x44))
                {
                    // Example: a marker in bytes 30 to 39 ends at i = 39, so the value starts at
                    // byte 42.
                    cookieStartIndex = i + 3;
                    break;
                }
            }

            // Zero means no marker was found; a real match always gives at least 12.
            if (cookieStartIndex != 0)
            {
                for (int pos = 0; cookie[cookieStartIndex + pos] != 0; pos++)
                {
                    // Each byte becomes one char by direct cast, with no text decoding.
                    cookieValue += ((char)cookie[cookieStartIndex + pos]).ToString();
                }
            }

            // Logs at most the first 200 bytes with control characters shown as dots, then throws.
            // An empty ID is never returned.
            if (string.IsNullOrEmpty(cookieValue))
            {
                if (fileLength > 0)
                {
                    string contents = String.Empty;
                    try
                    {
                        contents = Regex.Replace(Encoding.UTF8.GetString(cookie.Take(200).ToArray()), @"\p{Cc}", ".");
                    }
                    catch (Exception)
                    {
                        contents = "{error parsing contents}";
                    }
                    Logger.Log.Error("Could not read deviceId from cookie! path={0}. contents={1}", path, contents);
                }
                else
                {
                    Logger.Log.Error("Could not read deviceId from cookie - empty cookie file! path={0}.", path);
                }
                throw new NoAvailableUsersException();
            }

            return cookieValue;
        }
              
        /// <summary>
        /// Uses the same scan as the device ID parser with a four-byte marker and the same two-byte
        /// skip. Returns true only when the value equals "true" exactly, case-sensitive; a short
        /// read, missing marker or other value gives false.
        /// </summary>
        private bool ParseEngineInstalledFromCookie(string path)
        {
            var cookieValue = "";
            var f = new FileInfo(path);
            long fileLength = f.Length;
            byte[] cookie = new byte[fileLength];
            int cookieStartIndex = 0;


            using (BinaryReader binReader = new BinaryReader(File.Open(path, FileMode.Open)))
            {
                if (binReader.Read(cookie, 0, (int)fileLength) != fileLength)
                {
                    return false;
                }
            }

            for (int i = 3; i < fileLength; i++)
            {
                var b0 = cookie[i - 3];
                var b1 = cookie[i - 2];
                var b2 = cookie[i - 1];
                var b3 = cookie[i];

                if ((b0 == 0x70) && (b1 == 0x6E) && (b2 == 0x69) && (b3 == 0x64))
                {
                    cookieStartIndex = i + 3;
                    break;
                }
            }

            if (cookieStartIndex != 0)
            {
                for (int pos = 0; cookie[cookieStartIndex + pos] != 0; pos++)
                {
                    cookieValue += ((char)cookie[cookieStartIndex + pos]).ToString();
                }
            }

            if ((cookieValue == null) || (cookieValue.Length == 0))
            {
                return false;
            }

            if (cookieValue != PNID_TRUE)
            {
                return false;
            }
            
            return true;
        }

        private string GetDalmeDexDomain()
        {
            return m_ServerUrl.Replace("https://", "").Replace("http://", "");
        }

        /// <summary>
        /// Writes a new cookie into the default browser's folder, then copies it to the other
        /// browser's folder when that lookup does not throw.
        /// </summary>
        internal void CreateCookie(string deviceId, bool forEngine)
        {
            bool isDefaultBrowserChrome = SignInManager.IsChromeBrowserDefault();
            string path = GetAuthenticationCookiePath(isDefaultBrowserChrome);
            
            // A null cookie path gives a null directory name, which is reported as
            // NoCookieDirException.
            string dirPath = Path.GetDirectoryName(path);
            if (string.IsNullOrEmpty(dirPath))
            {
                throw new NoCookieDirException();
            }
            Directory.CreateDirectory(dirPath);
            // FileMode.Create truncates any existing file, so the old contents are fully replaced.
            using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.Write))
            {
                // Without the flag the layout is header, ID, zero. With the flag it is header,
                // flag marker, "true", zero, ID marker, ID, zero, which is what
                // ParseEngineInstalledFromCookie scans for.
                if (!forEngine)
                {
                    fs.Write(FIRST_HEADER, 0, FIRST_HEADER.Length);
                    // ASCII yields one byte per character, so writing deviceId.Length bytes covers
                    // the whole ID.
                    fs.Write(Encoding.ASCII.GetBytes(deviceId.ToCharArray()), 0, deviceId.Length);
                    fs.Write(TAIL, 0, TAIL.Length);
                }
                else
                {
                    fs.Write(USER_DATA_HEADER, 0, USER_DATA_HEADER.Length);
                    fs.Write(PNID_BYTES, 0, PNID_BYTES.Length);
                    fs.Write(Encoding.ASCII.GetBytes(PNID_TRUE), 0, 4);
                    fs.Write(TAIL, 0, TAIL.Length);
                    fs.Write(DEVICEID_BYTES, 0, DEVICEID_BYTES.Length);
                    fs.Write(Encoding.ASCII.GetBytes(deviceId), 0, deviceId.Length);
                    fs.Write(TAIL, 0, TAIL.Length);
                }
            }

            Logger.Log.Info(String.Format("Created flash cookie in path={0} pnid={1}", path, forEngine));

            bool isChromeFlashInstalled = true;
            try
            {
                // Called only to see whether it throws NoFlashInstalledException; the returned
                // path is discarded.
                GetAuthenticationCookiePath(true);
            }
            catch (NoFlashInstalledException)
            {
                isChromeFlashInstalled = false;
            }
            if (isChromeFlashInstalled)
            {
                // Leaving the other side null makes SyncCookies see differing IDs, so the new file
                // is copied to the other browser's path.
                if (isDefaultBrowserChrome)
                {
                    SyncCookies(null, path);
                }
                else
                {
                    SyncCookies(path, null);
                }
            }            
        }        
    }
}
