/*
 * Loads a publish license from XML. The base class parses and validates the top node, and then the
 * document id, issuer name, document URL and the optional version, path and workspace id are read
 * from its PL node. The path and workspace id are exposed through CmisPath and CmisWorkspaceId.
 */
using System.Xml;

namespace DalmeDex.Licenses
{
    public class UnboundPublishLicense : UnboundUserLicense
    {
        protected string m_CmisPath;
        protected string m_CmisWsId;

        protected const string SD_TAG_CMIS_PATH = "path";
        protected const string SD_TAG_CMIS_WS_ID = "workspaceUuid";

        public string CmisPath { get { return m_CmisPath; } }
        public string CmisWorkspaceId { get { return m_CmisWsId; } }

        public override void LoadFromXml(string licenseXml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(licenseXml);
            XmlNode topNode = doc.FirstChild;
            ParseRequirementsAndValidate(topNode, true);

            XmlNode plNode = topNode.SelectSingleNode(SD_TAG_PL);
            LoadCommonPLPlainDataFromXMLNode(plNode);
        }

        /// <summary>
        /// A fresh UserRights replaces any earlier one, so the rights are all false and the
        /// expiration is 0, and only EMail is set, from the issuer's name. A missing document id,
        /// issuer, name or URL node throws NullReferenceException, while an absent optional node
        /// leaves its field unchanged.
        /// </summary>
        private void LoadCommonPLPlainDataFromXMLNode(XmlNode ifPLNode)
        {
            m_UserRights = new UserRights();

            m_DocID = ifPLNode.SelectSingleNode(SD_TAG_DOCUMENTID).InnerText;
            XmlNode Issuer = ifPLNode.SelectSingleNode(SD_TAG_ISSUER);
            m_UserRights.EMail = Issuer.SelectSingleNode("name").InnerText;

            m_DocumentURL = ifPLNode.SelectSingleNode(SD_TAG_DOCUMENT_URL).InnerText;
            XmlNode verNode = ifPLNode.SelectSingleNode(SD_TAG_DOCUMENT_VERSION);
            if (verNode != null)
            {
                m_documentVersion = verNode.InnerText;
            }

            XmlNode pathNode = ifPLNode.SelectSingleNode(SD_TAG_CMIS_PATH);
            if (pathNode != null)
            {
                m_CmisPath = pathNode.InnerText;
            }

            XmlNode wsIdNode = ifPLNode.SelectSingleNode(SD_TAG_CMIS_WS_ID);
            if (wsIdNode != null)
            {
                m_CmisWsId = wsIdNode.InnerText;
            }
        }
    }
}
