/*
 * Models a license bound to one user's RSA key pair, which can be generated as XML or loaded back
 * from it and then validated against a server-supplied time. Generation writes a plain block
 * (recipient, times, document details, permissions) and a protected block (times, document ID,
 * permissions, content key). The protected block is encrypted with the user's public key and
 * stored as base64 inside the plain block. Loading reverses this, and it must read the plain block
 * first, because that block supplies the e-mail and the ciphertext that decryption needs.
 * StoreRMSHandle registers an RMS-side view of the same rights in a shared store.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using DalmeDex.Engine.ServerInterop;
//
// RMS includes
//
using DalmeDex.RMS.LicenseCache;
using System.Runtime.InteropServices;
using LeanManagedUtils;

namespace DalmeDex.Licenses
{
    using RightsItems = UserRights.RightsItems;

    /// <summary>
    /// Relies on members it does not declare (m_UserRights, m_DocID, m_DocumentURL,
    /// m_documentVersion, m_WirmRequirement, DocServer, the tag and error constants and the
    /// requirement parsers), which therefore come from License or its bases.
    /// </summary>
    public class BoundUserLicense : License
    {
        /// <summary>
        /// Supplies the RSA operations, keyed by user e-mail and server, that protect and recover
        /// the encrypted block.
        /// </summary>
        private UsersCrypto m_UsersCrypto;
        /// <summary>
        /// Only read when the rights are copied into an RMS license.
        /// </summary>
        private AuthEnv m_AuthEnv;
        /// <summary>
        /// Created lazily by the load methods and then reused. It stays null on a license that has
        /// only been constructed, so every watermark getter needs a completed load first.
        /// </summary>
        private Watermark m_Watermark;
        private string m_Author;
        /// <summary>
        /// Base64 ciphertext of the protected block, held between parsing the plain block and
        /// decrypting it.
        /// </summary>
        private string m_EncryptedData;
        /// <summary>
        /// Holds the last license XML, either accepted by LoadFromXml or produced by
        /// GenerateEULWithoutHeader.
        /// </summary>
        private string m_OriginalLicenseXML;
        /// <summary>
        /// These three times are unsigned integers in the same scale as the value ValidateLicense
        /// gets from TimeTamperingUtils.GetUnixServerTime, and they are compared with it directly.
        /// </summary>
        private UInt64 m_IssuedTime;
        private UInt64 m_ValidUntil;
        private UInt64 m_UpdateTime;
        /// <summary>
        /// The content key is written only into the encrypted block and never into the plain one.
        /// </summary>
        private string m_ContentKey;
        #region Constructors

        /// <summary>
        /// Stores only the collaborators. Rights, times, document fields and the content key stay
        /// unset until a load runs, so GenerateEULWithoutHeader needs m_UserRights and the
        /// inherited fields filled beforehand.
        /// </summary>
        public BoundUserLicense(UsersCrypto usersCrypto, AuthEnv authEnv)
        {
            m_UsersCrypto = usersCrypto;
            m_AuthEnv = authEnv;
        }
        #endregion
        /// <summary>
        /// Builds a new RMS license from the current rights on every call and hands it to the
        /// singleton store under the given handle.
        /// </summary>
        public void StoreRMSHandle(uint requiredHandle)
        {
            RMSLicense license = GetRMSHandle();
            LicenseStore.Instance.StoreLicense(requiredHandle, license);
            return;
        }
                
        /// <summary>
        /// Builds the license XML in two documents: a readable EUL tree and a protected tree that
        /// is serialized, RSA-encrypted for the issued-to user and written as base64 into the
        /// readable tree. Only the readable tree is returned. Author and watermark elements are
        /// never written, so reloading this output leaves those values as they were.
        /// </summary>
        public string GenerateEULWithoutHeader()
        {
            XmlNode tempNode;
            XmlElement tempElement;

            // An XmlDocument can only append nodes it created itself, which is why the plain and
            // protected trees are built in separate documents.
            XmlDocument m_OriginalLicenseDoc = new XmlDocument();
            XmlElement bodyNode = m_OriginalLicenseDoc.CreateElement(SD_TAG_BODY);

            bodyNode.SetAttribute(SD_ATT_TYPE, SD_TYPE_EUL);
            m_OriginalLicenseDoc.AppendChild(bodyNode);

            // Add requirements
            XmlElement reqNode = m_OriginalLicenseDoc.CreateElement(SD_TAG_REQUIREMENTS);
            // The requirements element carries the WIRM version taken from m_WirmRequirement.
            XmlElement forWindowsElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_REQUIREMENTS_WINDOWS);

            forWindowsElement.SetAttribute(SD_ATT_WIRM_VERSION, this.m_WirmRequirement);
            reqNode.AppendChild(forWindowsElement);
            bodyNode.AppendChild(reqNode);

            XmlElement eulNode = m_OriginalLicenseDoc.CreateElement(SD_TAG_EUL);
            bodyNode.AppendChild(eulNode);

            XmlElement EULDataNode = m_OriginalLicenseDoc.CreateElement(SD_TAG_DATA);
            eulNode.AppendChild(EULDataNode);

            // The issued-to e-mail must stay in the plain block, because LoadFromXml uses it to
            // pick the private key that decrypts the protected block.
            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_ISSUED_TO);
            tempElement.InnerText = this.m_UserRights.EMail;
            EULDataNode.AppendChild(tempElement);

            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_ISSUEDTIME);
            tempElement.InnerText = this.m_IssuedTime.ToString();
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_VALIDUNTIL);
            tempElement.InnerText = this.m_ValidUntil.ToString();
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_UPDATETIME);
            tempElement.InnerText = this.m_UpdateTime.ToString();
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_DOCUMENTID);
            tempElement.InnerText = this.m_DocID;
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_DOCUMENT_URL);
            tempElement.InnerText = this.m_DocumentURL;
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_DOCUMENT_VERSION);
            tempElement.InnerText = this.m_documentVersion;
            EULDataNode.AppendChild(tempElement);
            tempElement = null;


            // Expiration time and permissions are written to both blocks; the copies in the
            // encrypted block are the ones a later load actually uses.
            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_EXPIRATIONTIME);
            tempElement.InnerText = this.m_UserRights.ExpirationTime.ToString();
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = this.CreatePermissionsNode(m_OriginalLicenseDoc);
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            // An empty placeholder, filled once the protected block has been encrypted.
            tempElement = m_OriginalLicenseDoc.CreateElement(SD_TAG_ENCRYPTEDDATA);
            EULDataNode.AppendChild(tempElement);
            tempElement = null;

            // The protected root gets the current engine XML version and a minimum version of "0"
            // as attributes.
            XmlDocument encryptedDocumentDoc = new XmlDocument();
            XmlElement encryptedDocumentNode = encryptedDocumentDoc.CreateElement(SD_TAG_DATA);
            encryptedDocumentNode.SetAttribute(SD_ATT_VERSION, CURRENT_ENGINE_XML_VERSION);
            encryptedDocumentNode.SetAttribute(SD_ATT_MINIMUM_VERSION, "0");
            encryptedDocumentDoc.AppendChild(encryptedDocumentNode);
            
            tempElement = encryptedDocumentDoc.CreateElement(SD_TAG_ISSUEDTIME);          
            tempElement.InnerText = this.m_IssuedTime.ToString();
            encryptedDocumentNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = encryptedDocumentDoc.CreateElement(SD_TAG_VALIDUNTIL);
            tempElement.InnerText = this.m_ValidUntil.ToString();
            encryptedDocumentNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = encryptedDocumentDoc.CreateElement(SD_TAG_UPDATETIME);
            tempElement.InnerText = this.m_UpdateTime.ToString();
            encryptedDocumentNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = encryptedDocumentDoc.CreateElement(SD_TAG_DOCUMENTID);
            tempElement.InnerText = this.m_DocID;
            encryptedDocumentNode.AppendChild(tempElement);
            tempElement = null;

            tempElement = encryptedDocumentDoc.CreateElement(SD_TAG_EXPIRATIONTIME);
            tempElement.InnerText = this.m_UserRights.ExpirationTime.ToString();
            encryptedDocumentNode.AppendChild(tempElement);
            tempElement = null;
            // A second permissions node is created because the first belongs to the other
            // document, and appending a node from a different document throws ArgumentException.
            tempElement = this.CreatePermissionsNode(encryptedDocumentDoc);
            encryptedDocumentNode.AppendChild(tempElement);
            tempElement = null;

            // Add the contentkey to the engdoc protected area
            XmlElement tmpNode = encryptedDocumentDoc.CreateElement(SD_TAG_CONTENT);
            encryptedDocumentNode.AppendChild(tmpNode);
            XmlElement tmpNode2 = encryptedDocumentDoc.CreateElement(SD_TAG_CONTENTKEY);
            tmpNode.AppendChild(tmpNode2);
            tmpNode2.InnerText = this.m_ContentKey;

            // The whole protected document, including its content key, is encrypted as a single
            // string.
            string encryptedDocumentRawData = encryptedDocumentDoc.OuterXml;
            // The result is base64 text, or null when the crypto call returns null.
            string encryptedDocumentData = this.RSAEncryptTextWithUserPublicKey(this.m_UserRights.EMail, DocServer, encryptedDocumentRawData);

            // SelectSingleNode with a bare tag name finds the placeholder among the direct
            // children of the EUL data element.
            tempNode = EULDataNode.SelectSingleNode(SD_TAG_ENCRYPTEDDATA);
            tempNode.InnerText = encryptedDocumentData;

            // The return value and OriginalLicenseXML hold the same string after this call.
            this.m_OriginalLicenseXML = m_OriginalLicenseDoc.OuterXml;

            // The XML representation is saved as a backup
            return this.m_OriginalLicenseXML;
        }
        /// <summary>
        /// Runs four checks in order against one server time, and each failure goes through
        /// Marshal.ThrowExceptionForHR with its own code. Because of the order, a license that has
        /// expired and has no rights reports expiration first.
        /// </summary>
        public void ValidateLicense(string email, string server)
        {
            UInt64 currentTime = TimeTamperingUtils.GetUnixServerTime(email, server);

            // An ExpirationTime of 0 skips the check, so the license never expires. ExpirationTime
            // 500 with a current time of 600 fails.
            if(this.m_UserRights.ExpirationTime != 0 && this.m_UserRights.ExpirationTime < currentTime)
            {
                Marshal.ThrowExceptionForHR(E_PERMISSION_EXPIRED);
            }

            // Either the owner right or the view right is enough to pass; the check fails only
            // when both are false.
            if (this.m_UserRights.Rights[(int)RightsItems.Owner] == false &&
               this.m_UserRights.Rights[(int)RightsItems.View] == false)
            {
                Marshal.ThrowExceptionForHR(E_NO_PERMISSIONS);
            }

            // Equality counts as expired: ValidUntil 1000 fails at time 1000 and passes at 999.
            if(this.m_ValidUntil <= currentTime)
            {
                Marshal.ThrowExceptionForHR(E_LICENSE_VALIDITY_EXPIRED);
            }
            // A margin of 5 is added before comparing. With UpdateTime 1000, time 1004 passes and
            // time 1005 fails.
            if ((this.m_UpdateTime + 5UL) <= currentTime)
            {
                Marshal.ThrowExceptionForHR(E_LICENSE_UPDATE_REQUIRED);
            }

        }
        #region Properties
        public string OriginalLicenseXML
        {
            get { return this.m_OriginalLicenseXML; }
        }
        /// <summary>
        /// The rights array is indexed by the RightsItems values cast to int.
        /// </summary>
        public bool[] UserRights
        {
            get { return this.m_UserRights.Rights; }
        }
        /// <summary>
        /// Each watermark getter dereferences m_Watermark, so calling it before a load throws
        /// NullReferenceException.
        /// </summary>
        public String TopWM_Org
        {
            get { return this.m_Watermark.TopWM_Org; }
        }
        public String TopWM_Position
        {
            get { return this.m_Watermark.TopWM_Position; }
        }
        public String TopWM_FontSize
        {
            get { return this.m_Watermark.TopWM_FontSize; }
        }
        public String TopWM_Color
        {
            get { return this.m_Watermark.TopWM_Color; }
        }
        public String TopWM_Opacity
        {
            get { return this.m_Watermark.TopWM_Opacity; }
        }
        public String TopWM_VerticalOffset
        {
            get { return this.m_Watermark.TopWM_VerticalOffset; }
        }
        public String TopWM_Line1
        {
            get { return this.m_Watermark.TopWM_Line1; }
        }
        public String TopWM_Line2
        {
            get { return this.m_Watermark.TopWM_Line2; }
        }
        public String TopWM_Line3
        {
            get { return this.m_Watermark.TopWM_Line3; }
        }
        public String TopWM_Line4
        {
            get { return this.m_Watermark.TopWM_Line4; }
        }
        public String BtmWM_Position
        {
            get { return this.m_Watermark.BtmWM_Position; }
        }
        public String BtmWM_Org
        {
            get { return this.m_Watermark.BtmWM_Org; }
        }
        public String BtmWM_FontSize
        {
            get { return this.m_Watermark.BtmWM_FontSize; }
        }
        public String BtmWM_Color
        {
            get { return this.m_Watermark.BtmWM_Color; }
        }
        public String BtmWM_Opacity
        {
            get { return this.m_Watermark.BtmWM_Opacity; }
        }
        public String BtmWM_VerticalOffset
        {
            get { return this.m_Watermark.BtmWM_VerticalOffset; }
        }
        public String BtmWM_Line1
        {
            get { return this.m_Watermark.BtmWM_Line1; }
        }
        public String BtmWM_Line2
        {
            get { return this.m_Watermark.BtmWM_Line2; }
        }
        public String BtmWM_Line3
        {
            get { return this.m_Watermark.BtmWM_Line3; }
        }
        public String BtmWM_Line4
        {
            get { return this.m_Watermark.BtmWM_Line4; }
        }
        /// <summary>
        /// The middle watermark exposes only two text lines, matching the two lines
        /// ParseWatermarksElement reads for it.
        /// </summary>
        public String MidWM_Position
        {
            get { return this.m_Watermark.MidWM_Position; }
        }
        public String MidWM_Org
        {
            get { return this.m_Watermark.MidWM_Org; }
        }
        public String MidWM_FontSize
        {
            get { return this.m_Watermark.MidWM_FontSize; }
        }
        public String MidWM_Color
        {
            get { return this.m_Watermark.MidWM_Color; }
        }
        public String MidWM_Opacity
        {
            get { return this.m_Watermark.MidWM_Opacity; }
        }
        public String MidWM_Line1
        {
            get { return this.m_Watermark.MidWM_Line1; }
        }
        public String MidWM_Line2
        {
            get { return this.m_Watermark.MidWM_Line2; }
        }
        public String MidWM_VerticalOffset
        {
            get { return this.m_Watermark.MidWM_VerticalOffset; }
        }
        /// <summary>
        /// Null until LoadFromXml has decrypted a protected block.
        /// </summary>
        public String ContentKey
        {
            get { return this.m_ContentKey; }
        }
        public UInt64 ValidUntil
        {
            get { return this.m_ValidUntil; }
            // Moves the validity window that ValidateLicense checks and GenerateEULWithoutHeader
            // writes out.
            set
            {
                this.m_ValidUntil = value;
            }
        }
        public UInt64 UpdateTime
        {
            get { return this.m_UpdateTime; }
            // Moves the update deadline that ValidateLicense checks with its margin of 5.
            set
            {
                this.m_UpdateTime = value;
            }
        }
        public UInt64 IssuedTime
        {
            get { return this.m_IssuedTime; }
        }
        #endregion
        #region Implemented from License

        /// <summary>
        /// Parses the license, reads the plain block, decrypts the protected block, and only then
        /// records the XML as the original. If no EUL element is present, only the requirements are
        /// processed and all other state, including OriginalLicenseXML, is left untouched.
        /// </summary>
        public override void LoadFromXml(string xml)
        {
            XmlDocument licenseXml = new XmlDocument();
            licenseXml.LoadXml(xml);

            // FirstChild is taken as the license root, so the string must begin with that element
            // and not with an XML declaration or comment.
            XmlNode licenseNode = licenseXml.FirstChild;
            ParseRequirementsAndValidate(licenseNode, false);

            XmlNode eulNode = licenseNode.SelectSingleNode(SD_TAG_EUL);
            if (eulNode != null)
            {
                XmlNode plainDataNode = eulNode.SelectSingleNode(SD_TAG_DATA);
                // This must run first, because it sets the e-mail and the ciphertext that the
                // decryption below reads.
                LoadCommonEULPlainDataFromXMLNode(plainDataNode);

                XmlNode protectedData = null;
                // Failures in base64 decoding, RSA decryption and XML parsing all surface inside
                // this try; they are logged and reported as E_LICENSE_DECRYPT_FAILED.
                try
                {
                    protectedData = this.DecryptEncryptedData(this.m_UserRights.EMail, this.m_EncryptedData);
                }
                catch (Exception ex)
                {
                    Logger.Log.ErrorException("Failed to decrypt node", ex);
                    Marshal.ThrowExceptionForHR(E_LICENSE_DECRYPT_FAILED);
                }
                // Common fields (document ID, times, permissions) load before the bound-only
                // fields (requirements, content key).
                this.LoadCommonEULDataFromXMLNode(protectedData);
                this.LoadBoundEULProtectedDataFromXMLNode(protectedData);
                // The XML is recorded only after every protected field has loaded.
                this.m_OriginalLicenseXML = xml;
            }
        }
        // load all data bared by Bound User License
        private void LoadBoundEULProtectedDataFromXMLNode(XmlNode EULDataNode)
        {
            // Content and its contentkey child are required; if either is missing, a
            // NullReferenceException is thrown.
            this.ParseRequirements(EULDataNode);
            XmlNode tmpNode = EULDataNode.SelectSingleNode(SD_TAG_CONTENT);
            XmlNode tmpNode2 = tmpNode.SelectSingleNode(SD_TAG_CONTENTKEY);
            this.m_ContentKey = tmpNode2.InnerText;
         }

        /// <summary>
        /// Reads the readable half of the EUL. Issued-to, encrypted data and document URL are
        /// required, and a missing one throws NullReferenceException on InnerText. Author and
        /// document version are optional and keep their earlier values when absent.
        /// </summary>
        private void LoadCommonEULPlainDataFromXMLNode(XmlNode EULDataNode)
        {
            // Rights and watermark objects are created only when null, so a second load on the
            // same instance overwrites fields in place, and watermark settings missing from the
            // new XML keep their old values.
            if (this.m_UserRights == null)
            {
                this.m_UserRights = new UserRights();
            }
            if (this.m_Watermark == null)
            {
                this.m_Watermark = new Watermark();
            }

            // Get these data items
            // 1. issued to
            this.m_UserRights.EMail = EULDataNode.SelectSingleNode(SD_TAG_ISSUED_TO).InnerText;

            XmlNode tmpNode = EULDataNode.SelectSingleNode(SD_TAG_AUTHOR);
            if (tmpNode != null)
            {
                this.m_Author = tmpNode.InnerText;
            }
            
            // First try top watermark
            XmlNode ifTopWMNode = EULDataNode.SelectSingleNode(SD_TAG_TOPWATERMARK);
            XmlNode ifMiddleWMNode = EULDataNode.SelectSingleNode(SD_TAG_MIDDLEWATERMARK);
            XmlNode ifBottomWMNode = EULDataNode.SelectSingleNode(SD_TAG_BOTTOMWATERMARK);

            Logger.Log.Debug("ifTopWMNode watermark: {0}", ifTopWMNode);
            Logger.Log.Debug("ifMiddleWMNode watermark: {0}", ifMiddleWMNode);
            Logger.Log.Debug("ifBottomWMNode watermark: {0}", ifBottomWMNode);

            // Watermark parsing runs when at least one of the three blocks exists; inside the
            // parser each absent block is skipped on its own.
            if (ifTopWMNode != null ||
                ifMiddleWMNode != null ||
                ifBottomWMNode != null)
            {
                this.ParseWatermarksElement(ifTopWMNode, ifMiddleWMNode, ifBottomWMNode, this.m_Watermark);
            }
           
            // This ciphertext is what DecryptEncryptedData receives later in LoadFromXml.
            this.m_EncryptedData = EULDataNode.SelectSingleNode(SD_TAG_ENCRYPTEDDATA).InnerText;
            this.m_DocumentURL   = EULDataNode.SelectSingleNode(SD_TAG_DOCUMENT_URL).InnerText;

            tmpNode = EULDataNode.SelectSingleNode(SD_TAG_DOCUMENT_VERSION);
            if (tmpNode != null)
            {
                // Might not exist from former versions
                this.m_documentVersion = tmpNode.InnerText;
            }

        }
        /// <summary>
        /// Copies the inner text of each child element that is present and leaves the matching
        /// property unchanged when it is absent. The top and bottom blocks read nine settings each
        /// (color, font size, four lines, opacity, position, vertical offset). The middle block
        /// reads seven, with only two lines.
        /// </summary>
        private void ParseWatermarksElement(XmlNode topWMNode, XmlNode middleWMNode, XmlNode bottomWMNode, Watermark watermarks)
        {
            XmlNode tmpNode;

            if (topWMNode != null)
            {
                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_COLOR);
                if (tmpNode != null)
                {
                    watermarks.TopWM_Color = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_FONTSIZE);
                if (tmpNode != null)
                {
                    watermarks.TopWM_FontSize = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_LINE1);
                if (tmpNode != null)
                {
                    watermarks.TopWM_Line1 = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_LINE2);
                if (tmpNode != null)
                {
                    watermarks.TopWM_Line2 = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_LINE3);
                if (tmpNode != null)
                {
                    watermarks.TopWM_Line3 = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_LINE4);
                if (tmpNode != null)
                {
                    watermarks.TopWM_Line4 = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_OPACITY);
                if (tmpNode != null)
                {
                    watermarks.TopWM_Opacity = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_POSITION);
                if (tmpNode != null)
                {
                    watermarks.TopWM_Position = tmpNode.InnerText;
                }

                tmpNode = topWMNode.SelectSingleNode(SD_TAG_WM_VERTICALOFFSET);
                if (tmpNode != null)
                {
                    watermarks.TopWM_VerticalOffset = tmpNode.InnerText;
                }
            }

            if (middleWMNode != null)
            {
                tmpNode = middleWMNode.SelectSingleNode(SD_TAG_WM_COLOR);
                if (tmpNode != null)
                {
                    watermarks.MidWM_Color = tmpNode.InnerText;
                }

                tmpNode = middleWMNode.SelectSingleNode(SD_TAG_WM_FONTSIZE);
                if (tmpNode != null)
                {
                    watermarks.MidWM_FontSize = tmpNode.InnerText;
                }

                tmpNode = middleWMNode.SelectSingleNode(SD_TAG_WM_LINE1);
                if (tmpNode != null)
                {
                    watermarks.MidWM_Line1 = tmpNode.InnerText;
                }

                tmpNode = middleWMNode.SelectSingleNode(SD_TAG_WM_LINE2);
                if (tmpNode != null)
                {
                    watermarks.MidWM_Line2 = tmpNode.InnerText;
                }

                tmpNode = middleWMNode.SelectSingleNode(SD_TAG_WM_OPACITY);
                if (tmpNode != null)
                {
                    // Logs the old and new middle opacity before overwriting it.
                    Logger.Log.Debug("Settings opacity in middle watermark: watermarks.MidWM_Opacity={0}, tmpNode.InnerText={1}", watermarks.MidWM_Opacity, tmpNode.InnerText);
                    watermarks.MidWM_Opacity = tmpNode.InnerText;
                }

                tmpNode = middleWMNode.SelectSingleNode(SD_TAG_WM_POSITION);
                if (tmpNode != null)
                {
                    watermarks.MidWM_Position = tmpNode.InnerText;
                }

                tmpNode = middleWMNode.SelectSingleNode(SD_TAG_WM_VERTICALOFFSET);
                if (tmpNode != null)
                {
                    watermarks.MidWM_VerticalOffset = tmpNode.InnerText;
                }
            }

            if (bottomWMNode != null)
            {
                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_COLOR);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_Color = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_FONTSIZE);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_FontSize = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_LINE1);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_Line1 = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_LINE2);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_Line2 = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_LINE3);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_Line3 = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_LINE4);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_Line4 = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_OPACITY);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_Opacity = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_POSITION);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_Position = tmpNode.InnerText;
                }

                tmpNode = bottomWMNode.SelectSingleNode(SD_TAG_WM_VERTICALOFFSET);
                if (tmpNode != null)
                {
                    watermarks.BtmWM_VerticalOffset = tmpNode.InnerText;
                }
            }
        }
        /// <summary>
        /// Decrypts the base64 ciphertext with the private key of the issued-to user and returns
        /// the first child of the parsed result as the protected root. LoadXml throws on a null or
        /// malformed string.
        /// </summary>
        private XmlNode DecryptEncryptedData(string issuedTo, string encryptedXML)
        {
            XmlDocument licenseXml = new XmlDocument();
            string decryptedLic = this.RSADecryptTextWithUserPrivateKey(issuedTo, DocServer, encryptedXML);

            licenseXml.LoadXml(decryptedLic);

            return licenseXml.FirstChild;
        }

        /// <summary>
        /// Reads the decrypted block. Document ID, issued time, expiration time and permissions are
        /// required; a missing element throws NullReferenceException, and UInt64.Parse throws on
        /// text that is non-numeric, negative or larger than UInt64.MaxValue. Valid-until and
        /// update time are optional and are derived from the issued time when absent.
        /// </summary>
        private void LoadCommonEULDataFromXMLNode(XmlNode EULDataNode)
        {
            this.m_DocID = EULDataNode.SelectSingleNode(SD_TAG_DOCUMENTID).InnerText;
            this.m_IssuedTime = UInt64.Parse(EULDataNode.SelectSingleNode(SD_TAG_ISSUEDTIME).InnerText);

            if (this.m_UserRights == null)
            {
                this.m_UserRights = new UserRights();
            }
            if (this.m_Watermark == null)
            {
                this.m_Watermark = new Watermark();
            }
            this.m_UserRights.ExpirationTime = UInt64.Parse(EULDataNode.SelectSingleNode(SD_TAG_EXPIRATIONTIME).InnerText);

            XmlNode tempNode;
            tempNode = EULDataNode.SelectSingleNode(SD_TAG_VALIDUNTIL);
            // For example, an issued time of 1000 with no valid-until element gives ValidUntil =
            // 1000 + 172800 = 173800.
            if (tempNode == null)
            {
                // Two days for backward compatibility
                this.m_ValidUntil = this.m_IssuedTime + 48L * 3600L;
            }
            else
            {
                this.m_ValidUntil = UInt64.Parse(tempNode.InnerText);
            }

            tempNode = EULDataNode.SelectSingleNode(SD_TAG_UPDATETIME);
            // An issued time of 1000 with no update-time element gives UpdateTime = 1000 + 21600 =
            // 22600.
            if (tempNode == null)
            {
                // 6 hours for backward compatibility
                this.m_UpdateTime = this.m_IssuedTime + 6L * 3600L;
            }
            else
            {
                this.m_UpdateTime = UInt64.Parse(tempNode.InnerText);
            }
            // Required
            tempNode = EULDataNode.SelectSingleNode(SD_TAG_PERMISSIONS);
            // A missing permissions element makes ParsePermissionsElement throw on Attributes.
            this.ParsePermissionsElement(tempNode);
        }
        /// <summary>
        /// Writes into the existing rights array and sets every item on each call: an absent
        /// attribute becomes false, so no value from an earlier load survives. Boolean.Parse
        /// accepts "True" or "False" in any case and throws FormatException on other text.
        /// </summary>
        private void ParsePermissionsElement(XmlNode ifPermsElement)
        {
            bool[] rights = this.m_UserRights.Rights;
            XmlAttribute tmpAttribute;

            // Owner is looked up by the literal "owner", the same name CreatePermissionsNode
            // writes.
            tmpAttribute = ifPermsElement.Attributes["owner"];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.Owner] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.Owner] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_VIEW];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.View] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.View] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_PRINT];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.Print] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.Print] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_EDIT];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.Edit] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.Edit] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_EXTRACT];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.Extract] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.Extract] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_OBJMODEL];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.ObjectModel] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.ObjectModel] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_NOWATERMARK];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.NoWatermark] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.NoWatermark] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_HORIZONTAL_WATERMARK];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.HorizonalWatermark] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.HorizonalWatermark] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_DOWNLOAD_CONTROLLED];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.DownloadControlled] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.DownloadControlled] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_DOWNLOAD_ORIGINAL];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.DownloadOriginal] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.DownloadOriginal] = false;
            }

            tmpAttribute = ifPermsElement.Attributes[SD_TAG_REQUIRES_PIN];
            if (tmpAttribute != null)
            {
                rights[(int)RightsItems.RequiresPIN] = Boolean.Parse(tmpAttribute.InnerText);
            }
            else
            {
                rights[(int)RightsItems.RequiresPIN] = false;
            }
        }

        /// <summary>
        /// Builds the permissions element from the current rights. Owner is written only when true,
        /// while every other right is always written as "True" or "False". The parser reads an
        /// absent owner as false, so rights survive a generate-and-load round trip.
        /// </summary>
        private XmlElement CreatePermissionsNode(XmlDocument doc)
        {
            XmlElement elementHolder;
            elementHolder = doc.CreateElement(SD_TAG_PERMISSIONS);

            if (this.m_UserRights.Rights[(int)RightsItems.Owner])
            {
                elementHolder.SetAttribute("owner", "True");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.View])
            {
                elementHolder.SetAttribute(SD_TAG_VIEW, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_VIEW, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.Print])
            {
                elementHolder.SetAttribute(SD_TAG_PRINT, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_PRINT, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.Edit])
            {
                elementHolder.SetAttribute(SD_TAG_EDIT, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_EDIT, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.Extract])
            {
                elementHolder.SetAttribute(SD_TAG_EXTRACT, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_EXTRACT, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.ObjectModel])
            {
                elementHolder.SetAttribute(SD_TAG_OBJMODEL, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_OBJMODEL, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.NoWatermark])
            {
                elementHolder.SetAttribute(SD_TAG_NOWATERMARK, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_NOWATERMARK, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.HorizonalWatermark])
            {
                elementHolder.SetAttribute(SD_TAG_HORIZONTAL_WATERMARK, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_HORIZONTAL_WATERMARK, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.DownloadControlled])
            {
                elementHolder.SetAttribute(SD_TAG_DOWNLOAD_CONTROLLED, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_DOWNLOAD_CONTROLLED, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.DownloadOriginal])
            {
                elementHolder.SetAttribute(SD_TAG_DOWNLOAD_ORIGINAL, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_DOWNLOAD_ORIGINAL, "False");
            }

            if (this.m_UserRights.Rights[(int)RightsItems.RequiresPIN])
            {
                elementHolder.SetAttribute(SD_TAG_REQUIRES_PIN, "True");
            }
            else
            {
                elementHolder.SetAttribute(SD_TAG_REQUIRES_PIN, "False");
            }

            return elementHolder;
        }

        /// <summary>
        /// Maps the bound license into an RMS license object with a fixed object type, one fixed
        /// content-id attribute and the rights translated through AddRmsRights with the stored auth
        /// environment.
        /// </summary>
        private RMSLicense GetRMSHandle()
        {
            RMSLicense rmsLicense = new RMSLicense();
            
            rmsLicense.ObjectType = "Bound License";
            // This content-id value is a constant, so every license built here carries the same
            // one.
            rmsLicense.Attributes.Add( new RMSLicenseAtt(DRMENCODINGTYPE.STRING, "content-id-value", 
                                                                            "{5C89B8C2-9072-4F43-88D0-F61412F3132F}"));
            // Add the rights
            rmsLicense.AddRmsRights(this.m_UserRights, m_AuthEnv);
            return rmsLicense;
        }
        /// <summary>
        /// Decodes the base64, decrypts it with the user's private key for that server and turns
        /// the bytes into text with LeanStringUtils.GetString. It returns null when decryption
        /// yields null; invalid base64 throws FormatException.
        /// </summary>
        private string RSADecryptTextWithUserPrivateKey(string issuer, string server, string encryptedString)
        {
            string decryptedString = null;

            byte[] encryptedBuffer = Convert.FromBase64String(encryptedString);
            byte[] decryptedBuffer = m_UsersCrypto.RSADecryptWithUserPrivateKey(issuer, server, encryptedBuffer);
            if (decryptedBuffer != null)
            {
                // GetString must be the inverse of the GetBytes used in
                // RSAEncryptTextWithUserPublicKey, or the protected XML will not parse.
                decryptedString = LeanStringUtils.GetString(decryptedBuffer);
            }

            return decryptedString;
        }

        /// <summary>
        /// Converts the text to bytes with LeanStringUtils.GetBytes, encrypts them with the user's
        /// public key for that server and returns base64. It returns null when the crypto call
        /// returns null.
        /// </summary>
        private string RSAEncryptTextWithUserPublicKey(string user, string server, string decryptedData)
        {
            string encryptedStr = null;

            byte[] decryptedBuffer = LeanStringUtils.GetBytes(decryptedData);
            byte[] encryptedBuffer = m_UsersCrypto.RSAEncryptWithUserPublicKey(user, server, decryptedBuffer);
            if (encryptedBuffer != null)
            {
                encryptedStr = Convert.ToBase64String(encryptedBuffer);
            }

            return encryptedStr;
        }
        #endregion
    }
}
