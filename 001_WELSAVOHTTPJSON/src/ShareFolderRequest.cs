/*
 * Builds the body for sharing a folder room with entities. It carries a role, the entities, the
 * room id, a set of EntityPermissions flags with an expiration, and the subject and message of the
 * email to send. ShareFolderRequest serializes through BaseJsonMessage, so the nested permissions
 * object is written too and its expirationDate is rewritten by ConvertDateString. FolderPathOrId
 * identifies a folder by path, numeric id or GUID.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{

    public class EntityPermissions
    {
        public bool downloadOriginal { get; set; }
        public bool download { get; set; }
        public bool copy { get; set; }
        public bool print { get; set; }
        public bool edit { get; set; }
        public bool spotlight { get; set; }
        public bool watermark { get; set; }
        /// <summary>
        /// An unset expirationDate is DateTime.MinValue, which ToString writes as null and then
        /// strips, so the member is left out of the JSON.
        /// </summary>
        public DateTime expirationDate { get; set; }
        public bool neverExpires { get; set; }
        public bool progAccess { get; set; }
    }


    public class FolderPathOrId
    {
        public string path { get; set; }
        public int folderId { get; set; }
        public string folderGuid { get; set; }
    }

    public class ShareFolderRequest : BaseJsonMessage
    {

        public bool isDefaultEntity { get; set; }
        public string role { get; set; }
        public List<IPermittedEntityBaseLower> roomEntities { get; set; }
        public int roomId { get; set; }
        public EntityPermissions newPermissions { get; set; }
        public string emailSubject { get; set; }
        public string emailMessage { get; set; }
        /// <summary>
        /// A public field initialized to true, so mail is sent unless a caller clears it; like the
        /// properties, it is serialized.
        /// </summary>
        public bool isSendMail = true;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="defaultEntity">true if the user has selected the default user option.</param>
        /// <param name="role">participant's role </param>
        /// <param name="newEntities">entities that will be given new role.</param>
        /// <param name="roomId">folder room</param>
        /// <param name="permissions">new permissions </param>
        /// <param name="emailSubject">email subject </param>
        /// <param name="emailMessage">email message body</param>
        public ShareFolderRequest(bool defaultEntity, string role, List<IPermittedEntityBaseLower> newEntities, int roomId, EntityPermissions permissions, string emailSubject, string emailMessage)
        {
            isDefaultEntity = defaultEntity;
            this.role = role;
            this.roomId = roomId;
            roomEntities = newEntities;
            newPermissions = permissions;
            this.emailMessage = emailMessage;
            this.emailSubject = emailSubject;
        }
    }
}
