using System;

namespace DalmeDex.RMS.LicenseCache
{
    /// <summary>
    /// An RMS use licence of one document as the server issues it (XrML text), kept in the
    /// licence cache for the Office add-in.
    /// </summary>
    public class UseLicense
    {
        public UseLicense(string rmsLicenseXml)
        {
            if (string.IsNullOrEmpty(rmsLicenseXml))
            {
                throw new ArgumentException("An RMS use licence can't be empty", "rmsLicenseXml");
            }

            Xml = rmsLicenseXml;
        }

        public string Xml { get; private set; }
    }
}
