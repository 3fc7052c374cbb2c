/*
 * Logs one action a user took on a document: the document's uuid, id, name and path, the room and
 * folder by both id and name, the device id, IP, location, action type, details and date. Apart
 * from RowId, every member is a nullable value or a string without an initializer, so missing keys
 * give null.
 */
using System;

namespace GallaVia.Workspaces.Json
{
    public class IappUserActionJson : BaseJson
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "documentUuid")]
        public string DocumentUuid { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "ip")]
        public string Ip { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "documentName")]
        public string DocumentName { get; set; }

        /// <summary>
        /// deviceId is int? here but a string in IappExceptionDetailsJson.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "deviceId")]
        public int? DeviceId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roomId")]
        public int? RoomId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "documentPath")]
        public string DocumentPath { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "roomName")]
        public string RoomName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderId")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Typed as object, so Newtonsoft keeps whatever JSON shape arrives: a number becomes a
        /// boxed long, a string a string, and an object or array a JToken. Code reading it has to
        /// check the runtime type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(PropertyName = "rowId")]
        public object RowId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "actionType")]
        public string ActionType { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "documentId")]
        public int? DocumentId { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "location")]
        public string Location { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "folderName")]
        public string FolderName { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "actionDetails")]
        public string ActionDetails { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "actionDate")]
        public DateTime? ActionDate { get; set; }
    }
}
