/*
 * Describes one action on a document as JSON: how often it was opened, when, from which IP and
 * location, on which device, for which owner and email address, in which room and folder, and with
 * a free-text action type and details. No member has an initializer, and each is nullable or a
 * reference, so a payload missing a key leaves that member null instead of failing.
 */
using System;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Json
{
    public class IappDocumentActionJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "timesOpened")]
        public int? TimesOpened { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceDisplayedUuid")]
        public string DeviceDisplayedUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ip")]
        public string Ip { get; set; }

        /// <summary>
        /// A missing or null activityTime stays null rather than becoming DateTime.MinValue.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "activityTime")]
        public DateTime? ActivityTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ownerUserAddress")]
        public string OwnerUserAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceName")]
        public string DeviceName { get; set; }

        /// <summary>
        /// The room appears twice, as the integer roomId here and as the roomUUID string below; the
        /// two are carried independently.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "actionType")]
        public string ActionType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "emailAddress")]
        public string EmailAddress { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "location")]
        public string Location { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "details")]
        public string Details { get; set; }

        /// <summary>
        /// deviceIpInCreation sits beside ip, and nothing in this class links the two values.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceIpInCreation")]
        public string DeviceIpInCreation { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roomUUID")]
        public string RoomUUID { get; set; }
    }
}
