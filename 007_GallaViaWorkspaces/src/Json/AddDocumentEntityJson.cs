/*
 * Request body that grants access to a set of documents in one room. Receivers are named both as
 * groups with members and as single entities, along with an optional email notice, a role and a
 * permission template. The room can be given as a GUID string or as a numeric id. Fields in the
 * deprecated region carry Obsolete, which only raises compiler warnings, so they are still
 * serialized.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    ///     Add group to document Json object
    /// </summary>
    public class AddDocumentEntityJson : BaseJson
    {
        /// <summary>
        /// Unlike the other collections here, this set has no initializer and stays null unless
        /// set.
        /// </summary>
        [JsonProperty(PropertyName = "documentGuids")]
        public HashSet<string> DocumentGuids { get; set; }

        [JsonProperty(PropertyName = "roomGroups")]
        public List<GroupAndMembersJson> RoomGroups { get; set; } = new List<GroupAndMembersJson>();

        [JsonProperty(PropertyName = "roomEntities")]
        public HashSet<PermittedEntityFromUserJson> RoomEntities { get; set; } = new HashSet<PermittedEntityFromUserJson>();

        [JsonProperty(PropertyName = "roomGuid")]
        public string RoomGuid { get; set; }

        [JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        /// <summary>
        /// Starts false; EmailSubject and EmailMessage are plain strings that this class does not
        /// tie to the flag.
        /// </summary>
        [JsonProperty(PropertyName = "isSendMail")]
        public bool? IsSendMail { get; set; } = false ;

        [JsonProperty(PropertyName = "emailSubject")]
        public string EmailSubject { get; set; }

        [JsonProperty(PropertyName = "emailMessage")]
        public string EmailMessage { get; set; }

        [JsonProperty(PropertyName = "role")]
        public string Role { get; set; }

        [JsonProperty(PropertyName = "permissionsTemplate")]
        public PermissionsTemplateRequestJson PermissionsTemplate { get; set; }

        #region depracated

        [Obsolete]
        [JsonProperty(PropertyName = "groupMembers")]
        public AddMembersToGroupJson GroupMembers { get; set; }

        [Obsolete]
        [JsonProperty(PropertyName = "permittedEntity")]
        public PermittedEntityFromUserJson PermittedEntity { get; set; }

        [Obsolete]
        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }

        [Obsolete]
        [JsonProperty(PropertyName = "expirationDate")]
        public DateTime? ExpirationDate { get; set; }

        /// <summary>
        /// Description starts as an empty string and IsWatermark as true, so a new instance sends
        /// these values even when the caller never sets them.
        /// </summary>
        [Obsolete]
        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; } = "";

        [Obsolete]
        [JsonProperty(PropertyName = "isWatermark")]
        public bool? IsWatermark { get; set; } = true;

        #endregion depracated
    }
}
