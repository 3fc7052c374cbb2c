/*
 * One log record of a group action: the user address and name, a nullable action type, the group
 * and workspace names, the affected entity's address and name, an optional comment and a nullable
 * date.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class GroupLogRecordJson : BaseJson
    {
        [JsonProperty(PropertyName = "userAddress")]
        public string UserAddress { get; set; }
        [JsonProperty(PropertyName = "actionType")]
        public GroupActionType? ActionType { get; set; }
        [JsonProperty(PropertyName = "groupName")]
        public string GroupName { get; set; }
        /// <summary>
        /// Address and name are separate strings for both the user and the affected entity. Nothing
        /// here keeps either pair consistent.
        /// </summary>
        [JsonProperty(PropertyName = "affectedEntityAddress")]
        public string AffectedEntityAddress { get; set; }
        [JsonProperty(PropertyName = "comment")]
        public string Comment { get; set; }
        [JsonProperty(PropertyName = "workspaceName")]
        public string WorkspaceName { get; set; }
        [JsonProperty(PropertyName = "userName")]
        public string UserName { get; set; }
        [JsonProperty(PropertyName = "affectedEntityName")]
        public string AffectedEntityName { get; set; }
        /// <summary>
        /// A missing actionDate leaves null rather than DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "actionDate")]
        public DateTime? ActionDate { get; set; }
    }
}
