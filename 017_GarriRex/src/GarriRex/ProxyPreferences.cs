#region

using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using NLog;
using SQLiteDal;
using DalmeDex.Engine.Crypto;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using static DalmeDex.Engine.ServerInterop.Logger;

#endregion

namespace GarriRex
{
    /// <summary>
    /// The ProxyPreferences class wraps the proxy preferences functionality api.
    /// The class reads and writes the proxy settings in the local database.
    /// </summary>
    public class ProxyPreferences : IPreferences
    {
        /// <summary>
        /// Version written by SavePreferences and MigrateSettingsIfNeeded; a stored value below
        /// this makes isMigrationRequired return true.
        /// </summary>
        public const long CurrentProxyPropertiesVersion = 2;

        // constants
        private const string GOOGLE_HOST = "www.google.com";
        private const string GOOGLE_URL = "http://www.google.com";
        public const string DEFAULT_URL_HTTP = "http://";
        public const int DEFAULT_PORT = 80;



        public ProxyType Type { get; private set; }
        public bool AttemptProxyAutoDetection { get; set; }

        public bool ProxyAutoDetected { get; private set; }
        private bool isPreferencesLoaded { get; set; }
        public bool UseCredentials { get; set; }


        public string Name { get; set; }
        public string Pass { get; set;  }
        public string ProxyAddress { get; private set; }
        public string ProxyHost { get; private set; }
        public int ProxyPort { get; private set; }
        public bool isCredentialsEncrypted { get; private set; }
        public long ProxyPropertiesVersion { get; private set; }

        public static Uri StringToAbsoluteUri(string uriString)
        {
            Uri uriResult = null;
            if (!uriString.Contains(Uri.SchemeDelimiter))
            {
                uriString = Uri.UriSchemeHttp + Uri.SchemeDelimiter + uriString;
            }
            if (Uri.TryCreate(uriString, UriKind.RelativeOrAbsolute, out uriResult))
            {
                // The line below throws a SocketException if no internet connection
                // However, it doesn't throw an exception if you take out the internet while in the middle of the test.
                // To solve, should attempt to create a TcpClient and initiate some data transfer or something higher up in the stack
                try
                {
                    if (Dns.GetHostAddresses(uriResult.DnsSafeHost).Length > 0)
                    {
                        return uriResult;
                    }
                }
                catch (System.Net.Sockets.SocketException)
                {
                    return null;
                }
            }
            // This is reached only when the host resolves to zero addresses or the string did not
            // parse.
            return uriResult;
        }

        /// <summary>
        /// Falls back to the session's email server when no server is given. Returns
        /// InvalidEmailServer when both are empty.
        /// </summary>
        public ConnectionError TestConnection(string server = null)
        {
            if (string.IsNullOrEmpty(server))
            {
                server = Sessions.Instance.EmailServer;
            }

            // emailserver is empty
            if (string.IsNullOrEmpty(server))
            {
                return ConnectionError.InvalidEmailServer;
            }

            // Only an explicit proxy has a host to check. Auto and None pass the stored host
            // through unchanged.
            if (Type == ProxyType.Explicit)
            {
                // process hostname
                Uri proxyAddrUri = StringToAbsoluteUri(ProxyHost);
                if (proxyAddrUri == null)
                {
                    return ConnectionError.BadProxyHostName;
                }
                ProxyHost = proxyAddrUri.OriginalString;
            }

            ApiSession api = new ApiSession(server);

            return api.Connection.TestConnectionSettings(Type, UseCredentials, ProxyHost, Name, Pass, ProxyPort);
        }


        /// <summary>
        /// Upgrades stored settings step by step. A database at version 0 runs both steps, and one
        /// at version 1 runs only the v2 step. The version is written last, so an exception partway
        /// through leaves the old version in place and migration runs again.
        /// </summary>
        public void MigrateSettingsIfNeeded()
        {
            using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
            {
                ProxyPropertiesVersion = dal.Settings.GetIntSysParam("ProxyPropertiesVersion");

                if (!isMigrationRequired())
                {
                    return;
                }
 
                // Carries the result of the v1 credential check into the v2 step, which saves a DB
                // read when credentials were found.
                bool wasUsingProxyBeforeMigrating = false;

                // migrate to v1: encrypt credentials
                if (ProxyPropertiesVersion < 1)
                {
                    // get current credentials from db
                    string Name = dal.Settings.GetStringSysParam("ProxyUser") ?? string.Empty;
                    // These locals hide the Name and Pass properties, so migration never changes
                    // the in-memory credentials.
                    string Pass = dal.Settings.GetStringSysParam("ProxyPassword") ?? string.Empty;

                    // check if there are credentials
                    if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(Pass))
                    {
                        wasUsingProxyBeforeMigrating = true;
                    }

                    // encrypt and store credentials
                    byte[] cipheredName = null;
                    byte[] cipheredPassword = null;

                    // Encryption runs even on empty strings, so an empty value is also stored in
                    // encrypted form. A failed encryption leaves the old plaintext value in the
                    // database.
                    if (CryptoUtils.EncryptBlock(null, Encoding.Unicode.GetBytes(Name), ref cipheredName))
                    {
                        // store encrypted Name
                        string cypheredName = Convert.ToBase64String(cipheredName);
                        dal.Settings.SetSysParam("ProxyUser", cypheredName);
                    }
                    if (CryptoUtils.EncryptBlock(null, Encoding.Unicode.GetBytes(Pass), ref cipheredPassword))
                    {
                        // store encrypted Pass
                        string cypheredPass = Convert.ToBase64String(cipheredPassword);
                        dal.Settings.SetSysParam("ProxyPassword", cypheredPass);
                    }

                }

                // migrate to v2: use ProxyType
                if (ProxyPropertiesVersion < 2)
                {
                    //  infer defaults
                    // the CheckBox only defaults to Auto
                    if (!wasUsingProxyBeforeMigrating)
                    {
                        // also check for pre-existing "UsingProxy" settings
                        wasUsingProxyBeforeMigrating = dal.Settings.GetIntSysParam("UsingProxy") > 0;
                    }
                    // a proxy in use before migrating defaults to ProxyType.Explicit instead of the new Installer default, Auto
                    if (wasUsingProxyBeforeMigrating)
                    {
                        // Explicit is chosen even though no ProxyAddress exists yet.
                        // LoadPreferences later finds the empty address and falls back to Auto.
                        Type = ProxyType.Explicit;
                    }
                    else
                    {
                        //  the new default was Auto, even if there's nothing in the UI
                        Type = ProxyType.Auto;
                    }
                    // Only ProxyType is written here. Type is not used to pick the address.
                    dal.Settings.SetSysParam("ProxyType", (int)Type);
                    // no proxyaddress defaults.
                }

                // check preferences migrated
                ProxyPropertiesVersion = CurrentProxyPropertiesVersion;
                // Written only after every step has succeeded, so a partial migration is retried
                // next time.
                dal.Settings.SetSysParam("ProxyPropertiesVersion", (int)CurrentProxyPropertiesVersion);
            }
        }
        /// <summary>
        /// True for any stored version below the current one, including 0 when the parameter has
        /// never been set.
        /// </summary>
        public bool isMigrationRequired()
        {
            return ProxyPropertiesVersion < CurrentProxyPropertiesVersion;
        }

        /// <summary>
        /// Resets the credentials, reads every proxy setting from the database and, when allowed,
        /// detects the system proxy. It always returns true, so callers cannot tell whether loading
        /// failed.
        /// </summary>
        public bool LoadPreferences()
        {
            // proxy related
            string proxyUser = string.Empty;
            string proxyPass = string.Empty;
            Name = string.Empty;
            Pass = string.Empty;

            // Starts false and is set true only after the whole database block has run.
            isPreferencesLoaded = false;
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // Reads the version again here so the check below reflects the database and
                    // not a value from an earlier call.
                    ProxyPropertiesVersion = dal.Settings.GetIntSysParam("ProxyPropertiesVersion");
                    // migrate if needed. it might have been called outside us up the stack, but this'll only have any effect on first-time.
                    if (isMigrationRequired())
                    {
                        MigrateSettingsIfNeeded();
                    }

                    // save the value in case we need it
                    int proxyTypeNum = (int) dal.Settings.GetIntSysParam("ProxyType");
                    // Out-of-range numbers, including values from a newer or corrupted database,
                    // fall back to Auto.
                    if( Enum.IsDefined(typeof(ProxyType), proxyTypeNum))
                    {
                        Type = (ProxyType) proxyTypeNum;
                    }
                    else
                    {
                        Type = ProxyType.Auto;
                    }

                    // get other settings
                    UseCredentials = dal.Settings.GetIntSysParam("UsingProxyCredentials") > 0;
                    string proxyAddress = dal.Settings.GetStringSysParam("ProxyAddress");

                    // get proxy address. fail back to Type.Auto if invalid
                    if (Type == ProxyType.Explicit)
                    {
                        if (string.IsNullOrEmpty(proxyAddress))
                        {
                            // An empty address is not written back here, unlike the parse failure
                            // below, so ProxyType stays Explicit in the database.
                            SetAutoProxy();
                        }
                        else
                        {
                            if (! ParseProxyAddress(proxyAddress))
                            {
                                SetAutoProxy();
                                // The fallback is saved so the same invalid address is not parsed
                                // again on every load.
                                dal.Settings.SetSysParam("ProxyType", (int) Type);
                                dal.Settings.SetSysParam("ProxyAddress", string.Empty);
                            }
                        }
                    }

                    // get proxy credentials
                    proxyUser = dal.Settings.GetStringSysParam("ProxyUser");
                    proxyPass = dal.Settings.GetStringSysParam("ProxyPassword");

                    // check to see if we are using a proxy with credentials
                    if (!string.IsNullOrEmpty(proxyPass) && !string.IsNullOrEmpty(proxyUser))
                    {
                        // Base64 or decryption errors are caught here, so credentials that cannot
                        // be read leave Name and Pass empty and loading still continues.
                        try
                        {
                            // decypher User
                            byte[] cipheredUsername = Convert.FromBase64String(proxyUser);
                            byte[] cipheredPassword = Convert.FromBase64String(proxyPass);
                            byte[] clearUsername = null;
                            byte[] clearPassword = null;

                            // Each value is decrypted on its own, so one failure leaves only that
                            // field empty.
                            if (CryptoUtils.DecryptBlock(null, cipheredUsername, ref clearUsername))
                            {
                                // store decyphered Name
                                Name = Encoding.Unicode.GetString(clearUsername);
                            }

                            // decypher Pass
                            if (CryptoUtils.DecryptBlock(null, cipheredPassword, ref clearPassword))
                            {
                                // store decyphered Pass
                                Pass = Encoding.Unicode.GetString(clearPassword);
                            }
                        }
                        catch (Exception e)
                        {
                            // remain with encrypted name/pass
                            Log.Error("An exception occured while decoding credentials: " + e.Message);
                        }
                    }
                    // credentials were successfully loaded
                    isPreferencesLoaded = true;
                }
            }
            catch (Exception e)
            {
                Log.DebugException("Error in LoadPreferences.", e);
                isPreferencesLoaded = false;
            }


            // Runs even when loading the database failed, because Type keeps its previous value.
            if (AttemptProxyAutoDetection && Type == ProxyType.Auto)
            {
                //  this is done unconditionally in "SavePreferences()" as well,
                //  as doing it here could be overridden on Save(), and we need it
                //  there regardless, as it is only done here when AttemptProxyAutoDetection is true, and not for the Installer/Installtools
                //only detect if the proxy address is not already set, to avoid doing multiple times the detection due to immediate dialog call
                if (string.IsNullOrEmpty(ProxyAddress))
                {
                    DetectDefaultSystemProxyUrl();
                    // Set even when detection found nothing, because DetectDefaultSystemProxyUrl's
                    // result is ignored.
                    isPreferencesLoaded = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills these preferences from installer properties. Returns false when PROXYTYPE is
        /// missing or unknown, or when it is EXPLICIT without PROXYHOST; in those cases nothing is
        /// changed. The values are kept in memory only and are not saved.
        /// </summary>
        public bool LoadPreferencesFromInstallProperties()
        {
            // retrieve current properties
            Dictionary<string, string> installProperties = Sessions.Instance.InstallProperties;
     
            // parse proxy type
            string strProp;
            // The PROXYTYPE value is matched without regard to case.
            if (!installProperties.TryGetValue("PROXYTYPE", out strProp) || string.IsNullOrEmpty(strProp))
            {
                return false;
            }

            // With None, the credential properties are never read.
            if (strProp.Equals("none", StringComparison.InvariantCultureIgnoreCase))
            {
                // no proxy
                SetNoProxy();
            }
            else
            {
                if (strProp.Equals("autodetect", StringComparison.InvariantCultureIgnoreCase))
                {
                    // autodetect proxy during runtime each time
                    SetAutoProxy();
                }
                else if (strProp.Equals("explicit", StringComparison.InvariantCultureIgnoreCase))
                {
                    // setup user-specified proxy 
                    string hostProp = null;
                    if (!installProperties.TryGetValue("PROXYHOST", out hostProp) || string.IsNullOrEmpty(hostProp))
                    {
                        Log.Warn("PROXYTYPE=EXPLICIT, but no PROXYHOST. ignoring proxy related install properties.");
                        return false;
                    }

                    // clean up URL
                    string cleanHostProp = hostProp;

                    // LHS Uri case-sensitive ?
                    if (!cleanHostProp.StartsWith(ProxyPreferences.DEFAULT_URL_HTTP, StringComparison.InvariantCultureIgnoreCase) &&
                        !cleanHostProp.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
                    {
                        cleanHostProp = ProxyPreferences.DEFAULT_URL_HTTP + cleanHostProp;
                    }

                    // append optional port
                    bool bValidPort = false;
                    int portProp = 0;
                    string portPropStr = null;
                    if (installProperties.TryGetValue("PROXYPORT", out portPropStr) && !string.IsNullOrEmpty(portPropStr))
                    {
                        bValidPort = int.TryParse(portPropStr, out portProp);
                    }
                    if (bValidPort && portProp > 0)
                    {
                        cleanHostProp = cleanHostProp + ":" + portProp;
                    }

                    // The result of the parse is ignored here. An address that fails to parse
                    // leaves ProxyHost empty while Type stays Explicit.
                    SetExplicitProxy(cleanHostProp);
                }
                else
                {
                    Log.Warn("Unrecognized PROXYTYPE '{0}'. ignoring proxy related install properties.", strProp);
                    return false;
                }

                // setup user-specified proxy credentials

                string useCredsString = null;
                // Only the literal "true", in any case, turns credentials on.
                if (installProperties.TryGetValue("PROXYUSECREDENTIALS", out useCredsString) && !string.IsNullOrEmpty(useCredsString)
                    && string.Equals(useCredsString, "true", StringComparison.InvariantCultureIgnoreCase))
                {
                    string proxyUser = null;
                    // Without PROXYNAME, UseCredentials and Name keep their previous values.
                    if (installProperties.TryGetValue("PROXYNAME", out proxyUser) && !string.IsNullOrEmpty(proxyUser))
                    {
                        UseCredentials = true;
                        Name = proxyUser;

                        // optional password
                        string proxyPass = null;
                        if (installProperties.TryGetValue("PROXYPASS", out proxyPass) && !string.IsNullOrEmpty(proxyPass))
                        {
                            Pass = proxyPass;
                        }
                    }
                    else
                    {
                        Log.Warn("PROXYUSECREDENTIALS=TRUE, but no PROXYNAME. ignoring PROXYUSECREDENTIALS install property.");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes every proxy setting and stamps the current version. Returns false on any
        /// exception, in which case some values may already have been written.
        /// </summary>
        public bool SavePreferences()
        {
            //this needs to be done explicitly in "LoadPreferences()" and in "SavePreferences()"
            //as we want to avoid the issue where both the settings dalog and the detection dialogs would appear the first time the user
            //tries to edit settings without previously setting a proxy RE:FER-1958
            if (Type == ProxyType.Auto && AttemptProxyAutoDetection)
            {
                // The detected address only updates ProxyAddress, and for Auto an empty string is
                // stored in its place below.
                DetectDefaultSystemProxyUrl();
            }
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.Settings.SetSysParam("ProxyType", (int)Type);
                    //nonproxy is implicit from Type == None
                    dal.Settings.SetSysParam("UsingProxyCredentials", (UseCredentials ? 1 : 0));
                    // ProxyAddress is stored only for Explicit, so Auto and None clear any earlier
                    // value.
                    dal.Settings.SetSysParam("ProxyAddress", (Type == ProxyType.Explicit ? ProxyAddress : string.Empty));

                    // encrypt and store credentials
                    byte[] cipheredName = null;
                    byte[] cipheredPassword = null;
                    // A null Name or Pass would throw in GetBytes, and the catch would turn that
                    // into a false return.
                    if (CryptoUtils.EncryptBlock(null, Encoding.Unicode.GetBytes(Name), ref cipheredName))
                    {
                        // store encrypted Name
                        string cypheredName = Convert.ToBase64String(cipheredName);
                        dal.Settings.SetSysParam("ProxyUser", cypheredName);
                    }
                    if (CryptoUtils.EncryptBlock(null, Encoding.Unicode.GetBytes(Pass), ref cipheredPassword))
                    {
                        // store encrypted Pass
                        string cypheredPass = Convert.ToBase64String(cipheredPassword);
                        dal.Settings.SetSysParam("ProxyPassword", cypheredPass);
                    }

                    // Properities version
                    dal.Settings.SetSysParam("ProxyPropertiesVersion",
                        (int) CurrentProxyPropertiesVersion);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Apply the preferences for the application to use.
        ///     call this only after saving the preferences
        /// </summary>
        public void ApplyPreferences()
        {
            // The session takes ProxyHost, not ProxyAddress, and receives the port on its own.
            Sessions.Instance.ProxyType = Type;
            Sessions.Instance.UseProxyCredentials = UseCredentials;
            Sessions.Instance.ProxyAddress = ProxyHost;
            Sessions.Instance.ProxyUsername = Name;
            Sessions.Instance.ProxyPassword = Pass;
            Sessions.Instance.ProxyPort = ProxyPort;
            Sessions.Instance.SaveProxySettings();
        }
                                           
        /// <summary>
        /// Sets Explicit whether or not the host is empty.
        /// </summary>
        public void SetExplicitProxy(string host, int port)
        {
            Type = ProxyType.Explicit;
            ParseProxyAddress(host, port);
        }

        public void SetExplicitProxy(string address)
        {
            Type = ProxyType.Explicit;
            ParseProxyAddress(address);
        }

        /// <summary>
        /// Auto and None clear the host, the port and the address together, so none of them keeps a
        /// value after the type changes.
        /// </summary>
        public void SetAutoProxy()
        {
            Type = ProxyType.Auto;
            ProxyHost = string.Empty;
            ProxyPort = 0;
            ProxyAddress = string.Empty;
        }

        public void SetNoProxy()
        {
            Type = ProxyType.None;
            ProxyHost = string.Empty;
            ProxyPort = 0;
            ProxyAddress = string.Empty;
        }


        /// <summary>
        /// Updates the fields even when parsing fails; in that case the host is empty and the port
        /// is 80. The return value reports whether parsing succeeded.
        /// </summary>
        private bool ParseProxyAddress(string address)
        {
            string host;
            int port;
            bool ret = GetHostAndPortFromAddr(address, out host, out port);
            ParseProxyAddress(host, port);
            return ret;
        }

        private void ParseProxyAddress(string host, int port)
        {
            // create uri
            ProxyHost = host;
            ProxyPort = port;
            if (!string.IsNullOrEmpty(host))
            {
                ProxyAddress = ProxyHost + ":" + ProxyPort;
            }
            else
            {
                ProxyAddress = string.Empty;
            }
        }

        /// <summary>
        /// Fills the proxy fields only when the system proxy differs from a direct connection.
        /// </summary>
        private bool DetectDefaultSystemProxyUrl()
        {
            string host;
            int port;
            if (GetDefaultSystemProxyUrl(out host, out port))
            {
                ParseProxyAddress(host, port);
                return true;
            }
            return false;
        }

        private static bool GetHostAndPortFromAddr(string addr, out string host, out int port)
        {
            host = string.Empty;
            port = DEFAULT_PORT;
            // A null addr throws here, outside the try block.
            if (! addr.Contains(Uri.SchemeDelimiter))
            {
                addr = Uri.UriSchemeHttp + Uri.SchemeDelimiter + addr;
            }

            try
            {
                Uri uri = new Uri(addr);
                host = uri.Scheme + Uri.SchemeDelimiter + uri.Host;
                port = uri.Port > 0 ? uri.Port : DEFAULT_PORT;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks the system proxy for the URL it would use for a fixed test address. If the answer
        /// equals the test address, the connection is direct and the method returns false.
        /// </summary>
        private static bool GetDefaultSystemProxyUrl(out string host, out int port)
        {
            // this check whether the default is ok...
            string url = GOOGLE_URL;
            int p = DEFAULT_PORT;
            Uri uriToTest = new Uri(url + ":" + p);
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            Uri proxyUri = null;
            
            // GetProxy is called on its own thread, and Join blocks the caller until that thread
            // is done.
            var thread = new System.Threading.Thread(() =>
            {
                try
                {
                    proxyUri = proxy.GetProxy(uriToTest);
                }
                catch (Exception ex)
                {
                    Log.ErrorException("Failed to get proxy", ex);
                }
            });
            thread.Start();
            thread.Join();
           
            // When GetProxy threw, proxyUri is still null here and no proxy is reported.
            if (proxyUri == null)
            {
                host = string.Empty;
                port = DEFAULT_PORT;
                return false;
            }
            host = proxyUri.Scheme + Uri.SchemeDelimiter + proxyUri.Host;
            port = proxyUri.Port > 0 ? proxyUri.Port : DEFAULT_PORT;
            bool detectedNonDefault = !(url.Equals(host)) || p != port;

            // a proxy was detected when the test url is not returned unchanged
            return detectedNonDefault;
        }
    }
}
