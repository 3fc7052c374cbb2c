/*
 * Turns licence XML into licence objects. A single shared factory reads the type attribute of the
 * root body element, maps it to a LannetoLicenseType, then creates and loads the matching class.
 * CreateBoundLicense accepts only end-user licences and CreateUnboundLicense accepts publish and
 * end-user licences. Any other type is logged and yields null.
 */
using System.Xml;

namespace DalmeDex.Licenses
{
    public class LicenseFactory
    {
        /// <summary>
        /// These must equal the body element's type attribute exactly, since the switch in
        /// GetLicenseType compares strings ordinally and case-sensitively.
        /// </summary>
        private const string SD_TYPE_PL = "Lanneto Publish-License";
        private const string SD_TYPE_EUL = "Lanneto End-User License";
        private const string SD_TYPE_CA = "Lanneto CA License";
        private const string SD_TYPE_GIC = "Lanneto GIC License";
        private const string SD_TYPE_GIC_CHAIN = "Lanneto GIC Chain License";
        private const string SD_TYPE_SPECIFIC_GIC = "Lanneto Specific GIC License";
        private const string SD_TYPE_SPECIFIC_GIC_CHAIN = "Lanneto Specific GIC Chain License";
        private const string SD_TYPE_IL = "Lanneto Issuance License";
        private const string SD_TYPE_SPECIFIED_CLIENT_LICENSOR = "Lanneto Specified Client Licensor";
        private const string SD_TYPE_SPECIFIED_CLIENT_LICENSOR_CHAIN = "Lanneto Specified Client Licensor Chain";
        private const string SD_TYPE_MACHINE_CERTIFICATE_CHAIN = "Lanneto Machine Certificate Chain";
        
        
        /// <summary>
        /// Created once when the type initialises; the private constructor stops other code from
        /// making more.
        /// </summary>
        static private LicenseFactory m_Instance = new LicenseFactory();
        
        private LicenseFactory()
        {
        }
        
        public static LicenseFactory Instance 
        {
            get 
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Returns null for any type other than EUL, so callers must check the result; exceptions
        /// from parsing or from LoadFromXml pass through to the caller.
        /// </summary>
        public BoundUserLicense CreateBoundLicense(string licenseXml, AuthEnv authEnv)
        {
            BoundUserLicense license = null;
            LannetoLicenseType type = GetLicenseType(licenseXml);
            
            if (type == LannetoLicenseType.EUL)
            {
                // Each bound licence gets its own UsersCrypto built over a new CryptKeys.
                UsersCrypto usersCrypto = new UsersCrypto(new CryptKeys());
                license = new BoundUserLicense(usersCrypto, authEnv);
                license.LoadFromXml(licenseXml);
            }
            else 
            {
                Logger.Log.Error(string.Format("license has unsupprted type {0}, license:{1}", type, licenseXml));
            }

            return license;
        }
        
        public UnboundUserLicense CreateUnboundLicense(string licenseXml)
        {
            UnboundUserLicense license = null;
            LannetoLicenseType type = GetLicenseType(licenseXml);
            
            if (type == LannetoLicenseType.PL)
            {
                // A publish licence is returned as an UnboundUserLicense through its
                // UnboundPublishLicense subclass.
                license = new UnboundPublishLicense();
                license.LoadFromXml(licenseXml);
            }
            else if (type == LannetoLicenseType.EUL)
            {
                license = new UnboundUserLicense();
                license.LoadFromXml(licenseXml);
            }
            else
            {
                Logger.Log.Error(string.Format("license has unsupprted type {0}, license:{1}", type, licenseXml));
            }

            return license;
        }

        private LannetoLicenseType GetLicenseType(string wszLicense)
        {
            LannetoLicenseType enLicenseType = LannetoLicenseType.UknownLicense;            
            XmlDocument doc=new XmlDocument();
            // The XML is parsed here only to read the type and is parsed again by the chosen
            // licence's LoadFromXml; malformed text throws XmlException.
            doc.LoadXml(wszLicense);
            
            // The root element must be body with a type attribute; otherwise bodyNode or typeAtt
            // is null and the following line throws.
            XmlNode bodyNode = doc.SelectSingleNode("body");
            XmlAttribute typeAtt = bodyNode.Attributes["type"];
            string szwLicenseType = typeAtt.InnerText;
		
			// A type string not listed below leaves enLicenseType at UknownLicense, which both
			// Create methods reject.
			switch( szwLicenseType )
			{
                case SD_TYPE_EUL:
					enLicenseType = LannetoLicenseType.EUL;
					break;
				
				case SD_TYPE_PL:
					enLicenseType = LannetoLicenseType.PL;
					break;
					
				case SD_TYPE_CA:
					enLicenseType = LannetoLicenseType.CA;
					break;
							
				case SD_TYPE_GIC:
					enLicenseType = LannetoLicenseType.GIC;
					break;
				
				case SD_TYPE_GIC_CHAIN:
					enLicenseType = LannetoLicenseType.GICChain;
					break;
				
				case SD_TYPE_SPECIFIC_GIC:
					enLicenseType = LannetoLicenseType.SpecificGIC;
					break;
                
                case SD_TYPE_SPECIFIC_GIC_CHAIN:
					enLicenseType = LannetoLicenseType.SpecificGICChain;
					break;
				
				case SD_TYPE_IL:
					enLicenseType = LannetoLicenseType.IL;
					break;
				
				case SD_TYPE_SPECIFIED_CLIENT_LICENSOR:
					enLicenseType = LannetoLicenseType.SpecifiedClientLicensor;
					break;
        
				case SD_TYPE_SPECIFIED_CLIENT_LICENSOR_CHAIN:
					enLicenseType = LannetoLicenseType.SpecifiedClientLicensorChain;
					break;
        
				case SD_TYPE_MACHINE_CERTIFICATE_CHAIN:
					enLicenseType = LannetoLicenseType.MachineCertificateChain;
					break;
			}

            return enLicenseType;
        }
        
    }
}
