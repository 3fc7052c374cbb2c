using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using DalmeDex.Engine.ServerInterop;
using WELSAVO.Interfaces;
using NLog;

namespace GarriRex
{
    class VersionManifestFile
    {
        private const string ELEMENT_SOFTWARE_NAME = "SoftwareName";
        private const string ELEMENT_LATEST_VERSION = "LatestVersion";
        private const string ELEMENT_SHORT_VERSION_INFO = "ShortVersionInfo";
        private const string ELEMENT_HTML_VERSION_INFO = "HTMLVersionInfo";
        private const string ELEMENT_SETUP_URL = "SetupFileURL";
        private const string ELEMENT_PUBLISHED_DATE = "PublishedDate";
        private const string ELEMENT_MAXIMUM_VERSION_TO_UPGRADE = "MaximumVersionToUpgrade";
        private const string ELEMENT_MINIMUM_VERSION_TO_UPGRADE = "MinimumVersionToUpgrade";
        private const string ELEMENT_SKIP_FULL_UI_UPGRADE_START_DATE = "FullUIUpgradeStartDate";
        private const string ELEMENT_SETUP_PARAMS = "SetupParams";

        private XmlDocument m_ManifestDoc;

        private bool m_DocumentLoaded = false;
        public bool DocumentLoaded { get { return m_DocumentLoaded; } }

        public VersionManifestFile(string server, string path)
        {
            try
            {
                string manifestPath;

                if (Sessions.Instance.TestConnectionSettings(server) != ConnectionError.Success)
                {
                    return;
                }

                manifestPath = DownloadLatestManifestFile(path);
                m_ManifestDoc = new XmlDocument();
                m_ManifestDoc.XmlResolver = null;

                using (StreamReader manifestReader = new StreamReader(manifestPath, Encoding.GetEncoding("UTF-8")))
                {
                    m_ManifestDoc.Load(manifestReader);
                }

                m_DocumentLoaded = true;
            }
            catch (Exception e)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.ErrorException("Failed to load manifest XML", e);
            }
        }

        public string GetSoftwareName()
        {
            return GetElement(ELEMENT_SOFTWARE_NAME);
        }

        public string GetVersion()
        {
            return GetElement(ELEMENT_LATEST_VERSION);
        }

        public string GetShortVersionInfo()
        {
            return GetElement(ELEMENT_SHORT_VERSION_INFO);
        }

        public string GetHTMLVersionInfo()
        {
            return GetElement(ELEMENT_HTML_VERSION_INFO);
        }

        public string GetSetupFileURL()
        {
            return GetElement(ELEMENT_SETUP_URL);
        }

        public string GetPublishedDate()
        {
            return GetElement(ELEMENT_PUBLISHED_DATE);
        }

        public string GetMaximumVersionToUpgrade()
        {
            return GetElement(ELEMENT_MAXIMUM_VERSION_TO_UPGRADE);
        }

        public string GetMinimumVersionToUpgrade()
        {
            return GetElement(ELEMENT_MINIMUM_VERSION_TO_UPGRADE, false);
        }

        public string GetFullUIUpgradeStartDate()
        {
            return GetElement(ELEMENT_SKIP_FULL_UI_UPGRADE_START_DATE);
        }

        public string GetSetupParams()
        {
            return GetElement(ELEMENT_SETUP_PARAMS);
        }

        private string DownloadLatestManifestFile(string url)
        {
            DalmeDex.Engine.ServerInterop.Logger.Log.Info("VersionUpdater: Starting to download XML manifest file from: " + url);

            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
              
            // Avoid Cache
            string urlWithGuid = url  + "?" + Guid.NewGuid().ToString();

            // Build a path for user data where it's OK to save the downloaded file
            string userDataPath = Sessions.Instance.UserDataUpdatesPath;

            if (!Directory.Exists(userDataPath))
            {
                Directory.CreateDirectory(userDataPath);
            }

            string fileName = url.Substring(url.LastIndexOf('/') + 1);
            string manifestFilePath = Path.Combine(userDataPath, fileName);

            if ( !VersionUpdater.Instance.DownloadFile(urlWithGuid, manifestFilePath, true))
            {
                return string.Empty;
            }
  
            DalmeDex.Engine.ServerInterop.Logger.Log.Info("Completed Downloading manifest file");
            return manifestFilePath;
        }

        private string GetElement(string name, bool required= true)
        {
            XmlNodeList nodes = m_ManifestDoc.GetElementsByTagName(name);
            if (nodes.Count == 0)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.Log(required? NLog.LogLevel.Error : NLog.LogLevel.Debug,"Failed to find element {0} in manifest XML", name);
                return string.Empty;
            }

            return nodes.Item(0).InnerText;
        }

    }
}
