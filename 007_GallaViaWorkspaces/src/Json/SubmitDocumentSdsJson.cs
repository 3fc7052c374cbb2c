/*
 * Carries the request to submit a set of documents, named by guid, to user, list and Active
 * Directory group recipients, with optional mail text and viewing rules. Initializers give the
 * recipient sets, whoCanView and the three flags their starting values. An object built in code,
 * or read from a payload that omits those keys, therefore holds empty sets, RECEIPIENTS_ONLY and
 * false rather than null.
 */
using Newtonsoft.Json;
using GallaVia.Workspaces.Enums;
using System;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SubmitDocumentSdsJson : BaseJson
    {
        /// <summary>
        /// This set has no initializer, so it stays null until assigned. Duplicates collapse under
        /// the default ordinal comparer, so ["a","a","A"] becomes two entries.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        [JsonProperty(PropertyName = "deviceType")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "permission")]
        public PermissionFromUserJson Permission { get; set; }

        [JsonProperty(PropertyName = "mailSubject")]
        public string MailSubject { get; set; }

        [JsonProperty(PropertyName = "isOpenToAnyone")]
        public bool? IsOpenToAnyone { get; set; }

        [JsonProperty(PropertyName = "modifiedDate")]
        public DateTime? ModifiedDate { get; set; }

        [JsonProperty(PropertyName = "mailMessage")]
        public string MailMessage { get; set; }

        /// <summary>
        /// With default settings Newtonsoft reuses an existing collection, so payload items are
        /// added to this pre-created set. An explicit null in the payload replaces the set with
        /// null.
        /// </summary>
        [JsonProperty(PropertyName = "userRecipients")]
        public HashSet<string> UserRecipients { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "listRecipients")]
        public HashSet<string> ListRecipients { get; set; } = new HashSet<string>();

        /// <summary>
        /// The enum is qualified with Enums because the property has the same name as its type.
        /// </summary>
        [JsonProperty(PropertyName = "whoCanView")]
        public WhoCanView? WhoCanView { get; set; } = Enums.WhoCanView.RECEIPIENTS_ONLY;

        [JsonProperty(PropertyName = "isCollaboration")]
        public bool? IsCollaboration { get; set; } = false;

        [JsonProperty(PropertyName = "activeDirectoryGroupsRecipients")]
        public HashSet<string> ActiveDirectoryGroupsRecipients { get; set; } = new HashSet<string>();

        [JsonProperty(PropertyName = "isSendEmail")]
        public bool? IsSendEmail { get; set; } = false;

        [JsonProperty(PropertyName = "readConfirmation")]
        public bool? ReadConfirmation { get; set; } = false;
    }
}
