/*
 * Loads an end-user license from XML. The base class parses and validates the top node, and then
 * the holder's email, expiration time, document URL, document id and optional version are read
 * from the EUL node's data child.
 */
using System;
using System.Xml;

namespace DalmeDex.Licenses
{
    public class UnboundUserLicense : License
    {
        public override void LoadFromXml(string licenseXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(licenseXml);

            XmlNode topNode = doc.FirstChild;
            ParseRequirementsAndValidate(topNode, true);

            XmlNode eulNode = topNode.SelectSingleNode(SD_TAG_EUL);
            XmlNode dataNode = eulNode.SelectSingleNode(SD_TAG_DATA);
            LoadCommonEULPlainDataFromXMLNode(dataNode);
        }

        private void LoadCommonEULPlainDataFromXMLNode(XmlNode ifDataNode)
        {
            // As in the publish license, a fresh UserRights is made, so its rights array is all
            // false here and only EMail and ExpirationTime are filled.
            m_UserRights = new UserRights();

            UInt64 expTime;
            XmlNode issuedToNode = ifDataNode.SelectSingleNode(SD_TAG_ISSUED_TO);

            m_UserRights.EMail = issuedToNode.InnerText;

            // If the text is not a valid UInt64, TryParse leaves expTime at 0, so the expiration
            // reads as 0; a missing node throws instead.
            UInt64.TryParse(ifDataNode.SelectSingleNode(SD_TAG_EXPIRATIONTIME).InnerText, out expTime);
            m_UserRights.ExpirationTime = expTime;

            m_DocumentURL = ifDataNode.SelectSingleNode(SD_TAG_DOCUMENT_URL).InnerText;
            m_DocID = ifDataNode.SelectSingleNode(SD_TAG_DOCUMENTID).InnerText;

            XmlNode verNode = ifDataNode.SelectSingleNode(SD_TAG_DOCUMENT_VERSION);
            if (verNode != null)
            {
                m_documentVersion = verNode.InnerText;
            }
        }

        public UInt64 ExpirationTime { get { return m_UserRights.ExpirationTime; } }
    }
}
