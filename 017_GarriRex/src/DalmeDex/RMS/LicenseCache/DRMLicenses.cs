using System;
using System.IO;

namespace DalmeDex.RMS.LicenseCache
{
    /// <summary>
    /// Where the RMS client of Office 2003-2010 keeps the user's licences and identity
    /// certificates (GIC-*.drm files), read by DRMUtils to find the identities signed in to RMS.
    /// </summary>
    public static class DRMLicenses
    {
        public static string GetEULFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "DRM");
        }

        public static string GetGicSearchCard()
        {
            return "GIC-*.drm";
        }
    }

    /// <summary>
    /// The same for the MSIPC client of Office 2013 and later.
    /// </summary>
    public static class MSIPCLicenses
    {
        public static string GetEULFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "MSIPC");
        }

        public static string GetGicSearchCard()
        {
            return "GIC-*.drm";
        }
    }
}
