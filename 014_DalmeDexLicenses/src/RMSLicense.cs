/*
 * Represents an RMS licence as a tree of typed nodes, each with attributes, child nodes and a link
 * to its parent. AddRmsRights turns a user's rights array into right child nodes. When the rights
 * expire, it adds an until-time condition under VIEW and OBJMODEL. RMSLicenseAtt holds one
 * attribute as either a string or a time value, chosen by its encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalmeDex.Engine.ServerInterop;


namespace DalmeDex.Licenses
{
    public class RMSLicense : License
    {
        /// <summary>
        /// Expiration times are counted in seconds from this UTC instant.
        /// </summary>
        static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        List<RMSLicenseAtt> m_Attributes = new List<RMSLicenseAtt>();
        /// <summary>
        /// Adding to this list does not set ParentObject; AddRmsRights sets it on each node it
        /// creates, and LicenseStore.CloseHandle climbs those links to the root.
        /// </summary>
        List<RMSLicense> m_Objects = new List<RMSLicense>();

        string m_ObjectType;
        RMSLicense m_ParentObject;

        public RMSLicense ParentObject
        {
            get
            {
                return m_ParentObject;
            }
            set
            {
                m_ParentObject = value;
            }
        }

        public List<RMSLicense> Objects
        {
            get
            {
                return m_Objects;
            }
        }

        public string ObjectType
        {
            get
            {
                return m_ObjectType;
            }
            set
            {
                m_ObjectType = value;
            }
        }

        public List<RMSLicenseAtt> Attributes
        {
            get
            {
                return m_Attributes;
            }
        }

        public void AddRmsRights(UserRights userRights, AuthEnv env)
        {
           // add app rights
            bool[] rights = userRights.Rights;
            // RMSRightsBehavior turns the boolean rights into right names for the given
            // environment.
            List<string> appRights = new RMSRightsBehavior(env).GetAppRights(rights).ToList();

            foreach (string right in appRights)
            {
                RMSLicense rightRMSObj = new RMSLicense();
                rightRMSObj.ParentObject = this;
                rightRMSObj.ObjectType = License.SD_TAG_RIGHT;
                rightRMSObj.Attributes.Add(new RMSLicenseAtt(DRMENCODINGTYPE.STRING, RMSLicenseAtt.QUERY_NAME, right));
                Objects.Add(rightRMSObj);

                // rights time expired.
                if (userRights.ExpirationTime != 0)
                {
                    // An ExpirationTime of 0 means no time limit; otherwise only VIEW and OBJMODEL
                    // get a rangetime-condition child, nested under the right node rather than
                    // this one.
                    if (right == "VIEW" || right == "OBJMODEL")
                    {
                        RMSLicense timeRMSObj = new RMSLicense();
                        timeRMSObj.ParentObject = rightRMSObj;
                        timeRMSObj.ObjectType = "rangetime-condition";

                        // ExpirationTime is seconds from the Unix epoch: 86400 gives 1970-01-02
                        // 00:00 UTC.
                        timeRMSObj.Attributes.Add(new RMSLicenseAtt(DRMENCODINGTYPE.TIME, "until-time", UnixEpoch.AddSeconds(userRights.ExpirationTime)));
                        rightRMSObj.Objects.Add(timeRMSObj);
                    }
                }
            }
        }

        // inherited methods, not used by RMS licenses
        public override void LoadFromXml(string licenseXml)
        {
            throw new NotImplementedException();
        }
    }

    public class RMSLicenseAtt
    {
        /// <summary>
        /// The value must match the encoding: TIME needs a boxed DateTime or the cast throws, and
        /// STRING with a non-string value leaves StrVal null. Any other encoding is only logged, so
        /// neither value is set.
        /// </summary>
        public RMSLicenseAtt(DRMENCODINGTYPE encoding, string type, Object value)
        {
            // Stored as the enum's numeric value.
            EncodingType = (uint)encoding;
            AttType = type;
            
            switch (encoding)
            {
                case DRMENCODINGTYPE.STRING:
                    StrVal = value as string;
                    break;
                case DRMENCODINGTYPE.TIME:
                    TimeVal = (DateTime)value;
                    break;
                default:
                    Logger.Log.Error(String.Format("Unsupported encoding {0} with type {1} and value {2}", encoding, type, value));
                    break;
            }
        }

        public string AttType { get; set; }
        public uint EncodingType { get; set; }
        public string StrVal { get; set; }
        public DateTime TimeVal { get; set; }

        public const String QUERY_NAME = "name";
        public const String QUERY_CONTENTIDTYPE = "content-id-type";
        public const String QUERY_CONTENTIDVALUE = "content-id-value";
        public const String QUERY_CONTENTSKUTYPE = "content-sku-type";
        public const String QUERY_CONTENTSKUVALUE = "content-sku-value";
    }
}
