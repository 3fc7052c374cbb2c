/*
 * Abstract base for the licence types. It holds the shared XML tag and attribute names and the
 * HRESULT error codes. It also holds the document ID, URL, version and user-rights fields that
 * subclasses fill in their LoadFromXml. A subclass that wants the engine version check calls
 * ParseRequirementsAndValidate, which reads the wirm attribute from requirements/windows under the
 * given node. It then compares that value with Sessions.Instance.Version through CompareVersions
 * and ParseVersion, and a failed check is logged and turned into an exception with
 * Marshal.ThrowExceptionForHR.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;

using DalmeDex.Engine.ServerInterop;

namespace DalmeDex.Licenses
{
    public abstract class License
    {
        protected const string SD_TAG_CONTENTKEY = "contentkey";
        protected const string SD_TAG_BODY = "body";
        protected const string SD_TAG_EUL = "eul";
        protected const string SD_TAG_DOCUMENTID = "documentId";
        protected const string SD_TAG_VALIDUNTIL = "validuntil";
        protected const string SD_TAG_UPDATETIME = "updatetime";
        protected const string SD_TAG_EXPIRATIONTIME = "expirationtime";
        protected const string SD_TAG_PERMISSIONS = "permissions";
        protected const string SD_TAG_VIEW = "view";
        protected const string SD_TAG_PRINT = "print";
        protected const string SD_TAG_EDIT = "edit";
        protected const string SD_TAG_EXTRACT = "extract";
        protected const string SD_TAG_OBJMODEL = "objmodel";
        protected const string SD_TAG_NOWATERMARK = "nowatermark";
        protected const string SD_TAG_HORIZONTAL_WATERMARK = "horizontalwatermark";
        protected const string SD_TAG_DOWNLOAD_CONTROLLED = "downloadcontrolled";
        protected const string SD_TAG_DOWNLOAD_ORIGINAL = "downloadoriginal";
        protected const string SD_TAG_REQUIRES_PIN = "requirespin";

        protected const string SD_TAG_OWNER = "owner";
        protected const string SD_TAG_PL = "pl";
        protected const string SD_TAG_ISSUEDTIME = "issuedtime";
        protected const string SD_TAG_DOCUMENT = "document";
        protected const string SD_TAG_ISSUER = "issuer";
        protected const string SD_TAG_SERVER = "server";
        protected const string SD_TAG_ISSUER_NAME = "name";

        protected const string SD_TAG_ENCRYPTEDDATA = "encrypteddata";
        protected const string SD_TAG_KEYS = "keys";
        protected const string SD_TAG_KEY = "key";
        protected const string SD_ATT_TYPE = "type";
        protected const string SD_ATT_VERSION = "version";
		protected const string SD_ATT_MINIMUM_VERSION = "minSupportedVersion";
        protected const string SD_VAL_SERVER = "server";
        protected const string SD_VAL_OWNER = "owner";

        protected const string SD_TAG_DATA = "data";
        protected const string SD_TAG_RIGHTS = "rights";

        protected const string SD_TAG_DOCUMENT_URL = "documenturl";
        protected const string SD_TAG_DOCUMENT_VERSION = "currentVersionId";
        protected const string SD_TAG_DOCUMENT_LAST_UPDATED = "documentLastUpdated";


        protected const string SD_TAG_RIGHT = "right";
        protected const string SD_TAG_NAME = "name";
        protected const string SD_TAG_CONTENT = "content";
        protected const string SD_TAG_CRC = "crc";

        protected const string SD_TAG_SIGNATURE = "signature";
        protected const string SD_TAG_ISSUED_TO = "issuedto";
        protected const string SD_TAG_AUTHOR = "author";
        protected const string SD_TAG_REQUIREMENTS = "requirements";
        protected const string SD_TAG_REQUIREMENTS_WINDOWS = "windows";
        protected const string SD_ATT_WIRM_VERSION = "wirm";
        /// <summary>
        /// Unlike the other tag names these begin with "//", which in an XPath query matches the
        /// element at any depth below the context node rather than only among its children.
        /// </summary>
        protected const string SD_TAG_TOPWATERMARK = "//topWatermark";
        protected const string SD_TAG_MIDDLEWATERMARK = "//middleWatermark";
        protected const string SD_TAG_BOTTOMWATERMARK = "//bottomWatermark";
        protected const string SD_TAG_WM_COLOR = "color";
        protected const string SD_TAG_WM_FONTSIZE = "fontSize";
        protected const string SD_TAG_WM_LINE1 = "line1";
        protected const string SD_TAG_WM_LINE2 = "line2";
        protected const string SD_TAG_WM_LINE3 = "line3";
        protected const string SD_TAG_WM_LINE4 = "line4";
        protected const string SD_TAG_WM_OPACITY = "opacity";
        protected const string SD_TAG_WM_POSITION = "position";
        protected const string SD_TAG_WM_VERTICALOFFSET = "verticalOffset";


        protected const string SD_TYPE_EUL = "Lanneto End-User License";

        protected const string LICENSE_VERSION_UNKNOWN = "0";

        /// <summary>
        /// An engine that reports exactly this version passes IsWirmVersionSupported whatever the
        /// licence requires.
        /// </summary>
        protected const string DEV_ENGINE_VERSION = "1.0.0.0";
        protected const string CURRENT_ENGINE_XML_VERSION = "1.5";
        protected const string MINIMUM_SUPPORTED_XML_VERSION = "0";
        
        /// <summary>
        /// The unchecked cast keeps the same 32 bits when a code exceeds Int32.MaxValue, giving the
        /// negative Int32 form that Marshal.ThrowExceptionForHR treats as a failure.
        /// </summary>
        public static readonly Int32 E_PERMISSION_EXPIRED                 = unchecked((Int32)Sessions.MakeConfHR(S_Errors.CONF_PERMISSION_EXPIRED));
        public static readonly Int32 E_ENGINE_VERSION_TOO_OLD_FOR_LICENSE = unchecked((Int32)Sessions.MakeConfHR(S_Errors.CONF_WIRM_VERSION_TOO_OLD));
		public static readonly Int32 E_DRM_QUERY_REPORTS_NO_RESULTS       = unchecked((Int32)0x8004CF16);
        /// <summary>
        /// Standard COM generic failure code.
        /// </summary>
        public static readonly Int32 E_FAIL       = unchecked((Int32)0x80004005);
        public static readonly Int32 E_NO_PERMISSIONS                     = unchecked((Int32)Sessions.MakeConfHR(S_Errors.CONF_NOT_ENOUGH_PERMISSIONS));
        public static readonly Int32 E_LICENSE_VALIDITY_EXPIRED           = unchecked((Int32)Sessions.MakeConfHR(S_Errors.CONF_LICENSE_VALIDITY_EXPIRED));
        public static readonly Int32 E_LICENSE_UPDATE_REQUIRED            = unchecked((Int32)Sessions.MakeConfHR(S_Errors.CONF_LICENSE_UPDATE_REQUIRED));
        public static readonly Int32 E_LICENSE_DECRYPT_FAILED             = unchecked((Int32)Sessions.MakeConfHR(S_Errors.CONF_LICENSE_DECRYPT_FAILED));


        protected const short VALIDY_TIME_DEFAULT_IN_DAYS = 2;
        protected const short UPDATE_TIME_IN_HOURS = 6;
        /// <summary>
        /// Day and hour lengths in seconds: 86400 and 3600.
        /// </summary>
        protected const int SECONDS_IN_DAY = 24 * 3600;
        protected const int SECONDS_IN_HOUR = 3600;
        
        protected string m_documentVersion;
        protected string m_DocID;
        protected string m_DocumentURL;
        /// <summary>
        /// IssuedTo reads EMail from this, so a subclass must set it before IssuedTo is used.
        /// </summary>
        protected UserRights m_UserRights;
        /// <summary>
        /// Set by ParseRequirements; it stays null when the licence has no requirements/windows
        /// element.
        /// </summary>
        protected string m_WirmRequirement;
        
        public abstract void LoadFromXml(string licenseXml);
        
        
        public string DocumentURL { get { return m_DocumentURL; } }

        public string IssuedTo { get { return m_UserRights.EMail; } }

        /// <summary>
        /// The server as sessions and the key store name it (host, and the port when it is not the
        /// scheme's default). Throws UriFormatException when DocumentURL is null or not an absolute
        /// URI, so callers must have loaded a licence with a valid URL first.
        /// </summary>
        public string DocServer
        {
            get
            {
                Uri uri = new Uri(m_DocumentURL);
                return uri.Authority;
            }
        }

        public string DocumentID { get { return m_DocID; } }

        public string DocumentVersion { get { return m_documentVersion; } }

		/// <summary>
		/// With parseOnly true only the requirement is read, so a licence can be loaded on an
		/// engine older than it asks for; otherwise the version check runs after parsing.
		/// </summary>
		protected void ParseRequirementsAndValidate(XmlNode ifRootNode, bool parseOnly)
		{
			ParseRequirements(ifRootNode);

			if (!parseOnly && !IsWirmVersionSupported())
			{
				// Throws the exception mapped from this failure HRESULT, ending the caller's load.
				Marshal.ThrowExceptionForHR(E_ENGINE_VERSION_TOO_OLD_FOR_LICENSE);
			}
		}



        protected void ParseRequirements(XmlNode pRootNode)
        {
            // A plain name in SelectSingleNode matches only direct children of pRootNode.
            XmlNode pRequirementNode = pRootNode.SelectSingleNode(License.SD_TAG_REQUIREMENTS);

            if (pRequirementNode != null)
            {
                XmlNode pWindowsNode = pRequirementNode.SelectSingleNode(License.SD_TAG_REQUIREMENTS_WINDOWS);

                if (pWindowsNode != null)
                {
                    // The windows element must carry the wirm attribute: without it attr is null
                    // and reading InnerText throws NullReferenceException.
                    XmlAttribute attr = pWindowsNode.Attributes[License.SD_ATT_WIRM_VERSION];
                    m_WirmRequirement = attr.InnerText;
                }
            }
        }

        protected bool IsWirmVersionSupported()
        {
            bool fSupported = false;
            string wirmversion = Sessions.Instance.Version;

            // The development version is checked first, so a development engine never needs a
            // matching requirement.
            if (CompareVersions(DEV_ENGINE_VERSION, wirmversion) == 0)
                return true;

            fSupported = CompareVersions(m_WirmRequirement, wirmversion) != 1;

            if (!fSupported)
                Logger.Log.Error(String.Format("EngineVersion: {0}, is below license requirement: {1}", wirmversion, m_WirmRequirement));

            return fSupported;
        }

        /// <summary>
        /// Returns 1 when the first version is higher, 2 when the second is higher and 0 when they
        /// are equal, not the usual sign convention.
        /// </summary>
        protected int CompareVersions(string szwVersion1, string szwVersion2)
        {
            // The arrays start at zero and stay zero when ParseVersion rejects the string's shape.
            uint[] arVer1 = new uint[4];
            uint[] arVer2 = new uint[4];

            ParseVersion(szwVersion1, arVer1);
            ParseVersion(szwVersion2, arVer2);

            // Fields are compared from most to least significant and the first difference decides.
            if (arVer1[0] > arVer2[0])
                return 1;
            if (arVer1[0] < arVer2[0])
                return 2;
            if (arVer1[1] > arVer2[1])
                return 1;
            if (arVer1[1] < arVer2[1])
                return 2;
            if (arVer1[2] > arVer2[2])
                return 1;
            if (arVer1[2] < arVer2[2])
                return 2;
            if (arVer1[3] > arVer2[3])
                return 1;
            if (arVer1[3] < arVer2[3])
                return 2;

            return 0;
        }

        protected void ParseVersion(string version, uint[] arrVer)
        {

            // Split throws NullReferenceException on a null version; UInt32.Parse throws
            // FormatException for a non-numeric part and OverflowException for a value outside the
            // UInt32 range.
            string[] numbers = version.Split('.');

            // Only the four-part form is read; "1.5" or "1.0.0" leaves the array unchanged.
            if (numbers.Length == 4)
            {
                arrVer[0] = UInt32.Parse(numbers[0]);
                arrVer[1] = UInt32.Parse(numbers[1]);
                arrVer[2] = UInt32.Parse(numbers[2]);
                arrVer[3] = UInt32.Parse(numbers[3]);
            }
        }
    }

}
