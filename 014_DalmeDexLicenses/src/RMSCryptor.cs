using System;

namespace DalmeDex.Licenses
{
    /// <summary>
    /// Holds a decoded content key and its recipient under a store handle; never loaded from XML.
    /// </summary>
    public class RMSCryptor : License
    {
        public byte[] Key { get; set; }

        public string IssuedTo { get; set; }
        // inherited methods, not used by RMS cryptors
        public override void LoadFromXml(string licenseXml)
        {
            throw new NotImplementedException();
        }
    }
}
