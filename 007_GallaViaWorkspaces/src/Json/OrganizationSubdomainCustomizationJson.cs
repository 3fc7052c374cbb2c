namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents various customization of organization (subdomain)
  /// </summary>
  public class OrganizationSubdomainCustomizationJson : BaseJson
  {
    /// <summary>
    /// Gets or sets display Support Administrators Email
    /// </summary>
    [JsonProperty(PropertyName = "showSupportAdministratorsEmail")]
    public bool? ShowSupportAdministratorsEmail { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Contact Support" link.
    /// </summary>
    [JsonProperty(PropertyName = "showContactSupportLink")]
    public bool? ShowContactSupportLink { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Download plug-in for windows explorer" link
    /// </summary>
    [JsonProperty(PropertyName = "showDownloadPluginWindowsLink")]
    public bool? ShowDownloadPluginWindowsLink { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "About Us" link
    /// </summary>
    [JsonProperty(PropertyName = "showAboutUsLink")]
    public bool? ShowAboutUsLink { get; set; }

    /// <summary>
    /// Gets or sets terms And Conditions url
    /// </summary>
    [JsonProperty(PropertyName = "termsAndConditionsUrl")]
    public string TermsAndConditionsUrl { get; set; }

    /// <summary>
    /// Gets or sets the custom "User guide" url. If emplty, default value is to be used.
    /// </summary>
    [JsonProperty(PropertyName = "userGuideLink")]
    public string UserGuideLink { get; set; }

    /// <summary>
    /// Gets or sets the custom "Contact support" url. If emplty, default value is to be used.
    /// </summary>
    [JsonProperty(PropertyName = "contactSupportLink")]
    public string ContactSupportLink { get; set; }

    /// <summary>
    /// Gets or sets return true if true default support email should be display.
    /// </summary>
    [JsonProperty(PropertyName = "isDefaultSupportEmails")]
    public bool? IsDefaultSupportEmails { get; set; }

    /// <summary>
    /// Gets or sets support url
    /// </summary>
    [JsonProperty(PropertyName = "supportUrl")]
    public string SupportUrl { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Quick start guide" link.
    /// </summary>
    [JsonProperty(PropertyName = "showQuickStartGuideLink")]
    public bool? ShowQuickStartGuideLink { get; set; }

    /// <summary>
    /// Gets or sets the link to "Download plug-in for MAC".
    /// </summary>
    [JsonProperty(PropertyName = "downloadPluginMacUrl")]
    public string DownloadPluginMacUrl { get; set; }

    /// <summary>
    /// Gets or sets product name
    /// </summary>
    [JsonProperty(PropertyName = "productName")]
    public string ProductName { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Getting started" link.
    /// </summary>
    [JsonProperty(PropertyName = "showGettingStartedLink")]
    public bool? ShowGettingStartedLink { get; set; }

    /// <summary>
    /// Gets or sets the link to "Download Android application"
    /// </summary>
    [JsonProperty(PropertyName = "downloadAndroidAppUrl")]
    public string DownloadAndroidAppUrl { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Download plug-in for MAC" link.
    /// </summary>
    [JsonProperty(PropertyName = "showDownloadPluginMacLink")]
    public bool? ShowDownloadPluginMacLink { get; set; }

    /// <summary>
    /// Gets or sets the custom "About us" url. If emplty, default value is to be used.
    /// </summary>
    [JsonProperty(PropertyName = "aboutUsLink")]
    public string AboutUsLink { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Help" link.
    /// </summary>
    [JsonProperty(PropertyName = "showHelpLink")]
    public bool? ShowHelpLink { get; set; }

    /// <summary>
    /// Gets or sets the link to "Download desktop application"
    /// </summary>
    [JsonProperty(PropertyName = "downloadDesktopAppUrl")]
    public string DownloadDesktopAppUrl { get; set; }

    /// <summary>
    /// Gets or sets the custom "Getting started" url. If emplty, default value is to be used.
    /// </summary>
    [JsonProperty(PropertyName = "gettingStartedLink")]
    public string GettingStartedLink { get; set; }

    /// <summary>
    /// Gets or sets support Administrators Email
    /// </summary>
    [JsonProperty(PropertyName = "supportAdministratorsEmailList")]
    public HashSet<string> SupportAdministratorsEmailList { get; set; }

    /// <summary>
    /// Gets or sets flag to send welcome email
    /// </summary>
    [JsonProperty(PropertyName = "sendWelcomeEmail")]
    public bool? SendWelcomeEmail { get; set; }

    /// <summary>
    /// Gets or sets the link to "watch video"
    /// </summary>
    [JsonProperty(PropertyName = "watchVideoUrl")]
    public string WatchVideoUrl { get; set; }

    /// <summary>
    /// Gets or sets help url
    /// </summary>
    [JsonProperty(PropertyName = "helpUrl")]
    public string HelpUrl { get; set; }

    /// <summary>
    /// Gets or sets flag to use default logo
    /// </summary>
    [JsonProperty(PropertyName = "useDefaultLogo")]
    public bool? UseDefaultLogo { get; set; }

    /// <summary>
    /// Gets or sets the link to "Contact us"
    /// </summary>
    [JsonProperty(PropertyName = "contactUsUrl")]
    public string ContactUsUrl { get; set; }

    /// <summary>
    /// Gets or sets privacy Policy url
    /// </summary>
    [JsonProperty(PropertyName = "privacyPolicyUrl")]
    public string PrivacyPolicyUrl { get; set; }

    /// <summary>
    /// Gets or sets the custom "Quick start guide" url. If emplty, default value is to be used.
    /// </summary>
    [JsonProperty(PropertyName = "quickStartGuideLink")]
    public string QuickStartGuideLink { get; set; }

    /// <summary>
    /// Gets or sets the link to "Download plug-in for windows explorer".
    /// </summary>
    [JsonProperty(PropertyName = "downloadPluginWindowsUrl")]
    public string DownloadPluginWindowsUrl { get; set; }

    /// <summary>
    /// Gets or sets logo url
    /// </summary>
    [JsonProperty(PropertyName = "logoUrl")]
    public string LogoUrl { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Support" link.
    /// </summary>
    [JsonProperty(PropertyName = "showSupportLink")]
    public bool? ShowSupportLink { get; set; }

    /// <summary>
    /// Gets or sets the link to "Download iOS application"
    /// </summary>
    [JsonProperty(PropertyName = "downloadIosAppUrl")]
    public string DownloadIosAppUrl { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "User Guide" link.
    /// </summary>
    [JsonProperty(PropertyName = "showUserGuideLink")]
    public bool? ShowUserGuideLink { get; set; }

    /// <summary>
    /// Gets or sets return true if the flag is set to display "Contact us" link.
    /// </summary>
    [JsonProperty(PropertyName = "showContactUsLink")]
    public bool? ShowContactUsLink { get; set; }
  }
}
