namespace GallaVia.Workspaces.Json
{
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Json used for retrieval of organization exchange policy
    /// </summary>
    public class OrganizationExchangePolicyJson : BaseJson
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganizationExchangePolicyJson"/> class.
        /// </summary>
        public OrganizationExchangePolicyJson()
        {
            // These defaults give every flag a concrete value on a new instance, so an object
            // built in code serializes false rather than null for each flag. On deserialization, a
            // flag missing from the JSON keeps the default set here.
            this.UseAutoComplete = false;
            this.EnableSimpleSharing = false;
            this.SimpleSharingDefault = false;
            this.AllowNonControllableFileTypes = false;
            this.DisableCurtain = false;
            this.ProtectImagesInExchangeDocuments = false;
            this.EnableReadConfirmation = false;
            this.DisablePasscodeLock = false;
            // This is the only exchange flag that defaults to true. A new instance therefore sends
            // disableWdSentItems as true unless the caller changes it.
            this.DisableWdSentItems = true;
            this.ReadConfirmByDefault = false;
            this.AllowPrintingToPdf = false;
            // Starts empty so the supported types can be added to directly. String entries compare
            // ordinally and case-sensitively, so ".PDF" and ".pdf" stay separate.
            this.SupportedTypes = new HashSet<string>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether On forwarding emails use autocomplete
        /// </summary>
        [JsonProperty(PropertyName = "useAutoComplete")]
        public bool? UseAutoComplete { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Enable simple sharing in mobile application
        /// </summary>
        [JsonProperty(PropertyName = "enableSimpleSharing")]
        public bool? EnableSimpleSharing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Default value of simple sharing for new attachment in mobile application
        /// </summary>
        [JsonProperty(PropertyName = "simpleSharingDefault")]
        public bool? SimpleSharingDefault { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow controlling file types, not supported by SDK
        /// </summary>
        [JsonProperty(PropertyName = "allowNonControllableFileTypes")]
        public bool? AllowNonControllableFileTypes { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Disable curtain for protecting screen contents when app is switched
        /// </summary>
        [JsonProperty(PropertyName = "disableCurtain")]
        public bool? DisableCurtain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Protect images from saving in protected documents, viewed via mobile applications
        /// </summary>
        [JsonProperty(PropertyName = "protectImagesInExchangeDocuments")]
        public bool? ProtectImagesInExchangeDocuments { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Enable read confirmation
        /// </summary>
        [JsonProperty(PropertyName = "enableReadConfirmation")]
        public bool? EnableReadConfirmation { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Disable passcode lock in mobile application
        /// </summary>
        [JsonProperty(PropertyName = "disablePasscodeLock")]
        public bool? DisablePasscodeLock { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Disable WD to track files from Sent Items folder
        /// </summary>
        [JsonProperty(PropertyName = "disableWdSentItems")]
        public bool? DisableWdSentItems { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Default value for read confirmation
        /// </summary>
        [JsonProperty(PropertyName = "readConfirmByDefault")]
        public bool? ReadConfirmByDefault { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Allow print to PDF on mobile devices
        /// </summary>
        [JsonProperty(PropertyName = "allowPrintingToPdf")]
        public bool? AllowPrintingToPdf { get; set; }

        /// <summary>
        /// Gets or sets Permanent list of supported unprotected attachments types, all protectable attachments are supported automatically
        /// </summary>
        [JsonProperty(PropertyName = "supportedTypes")]
        public HashSet<string> SupportedTypes { get; set; }
    }
}
