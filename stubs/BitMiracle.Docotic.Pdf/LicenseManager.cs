// Stand-in for the Docotic.Pdf library (BitMiracle.Docotic.LicenseManager), which is not served:
// only the member the product calls. Any key is accepted.
namespace BitMiracle.Docotic
{
    public static class LicenseManager
    {
        public static void AddLicenseData(string licenseData)
        {
        }
    }
}
