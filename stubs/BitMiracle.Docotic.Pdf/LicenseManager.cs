// Stand-in for the Docotic.Pdf library (BitMiracle.Docotic.LicenseManager), which is not served:
// only the member the product calls. It keeps no licensing of its own: the key is not checked.
namespace BitMiracle.Docotic
{
    public static class LicenseManager
    {
        public static void AddLicenseData(string licenseData)
        {
        }
    }
}
