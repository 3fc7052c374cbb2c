/*
 * Deserializes the customization settings a server returns. These cover texts and links for the
 * terms, privacy, support, help and contact pages; branding such as the product name and logo;
 * plugin download links for Windows and Mac; guide and getting-started links; the flags that
 * decide which of these are shown; and whether a welcome email is sent. JavaScriptSerializer
 * matches JSON members to these properties by name, and members absent from the JSON leave strings
 * null and flags false.
 */
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class CustomizationResponse : ICustomizationResponse
    {
        public string TermsAndConditionsText { get; set; }
        public string TermsAndConditionsUrl { get; set; }
        public string PrivacyPolicyText { get; set; }
        public string PrivacyPolicyUrl { get; set; }
        public string SupportText { get; set; }
        public string SupportUrl { get; set; }
        public string HelpText { get; set; }
        public string HelpUrl { get; set; }
        public string ContactUsText { get; set; }
        public string ContactUsUrl { get; set; }
        public bool UseDefaultLogo { get; set; }
        public string ProductName { get; set; }
        public string LogoUrl { get; set; }
        public string GettingStartedLink { get; set; }
        public string DownloadPluginWindowsUrl { get; set; }
        public string DownloadPluginMacUrl { get; set; }
        public bool ShowDownloadPluginWindowsLink { get; set; }
        public bool ShowDownloadPluginMacLink { get; set; }
        public string UserGuideLink { get; set; }
        public string QuickStartGuideLink { get; set; }
        public bool ShowUserGuideLink { get; set; }
        public bool ShowQuickStartGuideLink { get; set; }
        public bool ShowGettingStartedLink { get; set; }
        public bool SendWelcomeEmail { get; set; }

        public static CustomizationResponse CreateFromJson(string json)
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            return serializer.Deserialize<CustomizationResponse>(json);
        }
    }
}
