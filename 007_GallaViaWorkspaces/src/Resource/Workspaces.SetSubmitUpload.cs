using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Core;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// This class handles all calls and API related actions only
    /// All other actions/functionality will be handle  by classes not in the resource package
    /// </summary>
    public partial class Workspaces
    {
        /// <summary>
        /// 556 Revokes permissions on selected documents inside the room.
        /// </summary>
        /// POST /rooms/{roomId}/documents/permissions/revoke
        ///
        /// <param name="roomId">roomId</param>
        /// <param name="vdrRevokePermissionJson">vdrRevokePermissionJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public Task<BulkOperationResultJson> RevokePermissionsV30Async(string roomId, VdrRevokePermissionJson vdrRevokePermissionJson)
        {
            // The roomId is substituted without encoding. A null roomId yields
            // "/rooms//documents/permissions/revoke".
            string path = "/rooms/{roomId}/documents/permissions/revoke".Replace("{roomId}", roomId);

            // All JSON calls in this class post to the v3_0 API with an "application/json" body.
            // The two trailing nulls are passed the same way in every call.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, vdrRevokePermissionJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 557 Rollback a workspace to a previously saved snapshot stored in a Room.
        /// </summary>
        /// POST /rooms/rollback/snapshot
        ///
        /// <param name="rollbackToSnapshotJson">rollbackToSnapshotJson</param>
        /// <returns>RollbackToSnapshotRetJson</returns>
        public RollbackToSnapshotRetJson RollbackToSnapshotV30(RollbackToSnapshotJson rollbackToSnapshotJson)
        {
            // This path has no placeholders; the target room and snapshot travel in the request
            // body.
            string path = "/rooms/rollback/snapshot";

            return m_ApiRunner.SendAPIRequest<RollbackToSnapshotRetJson>(RequestMethod.POST, path, rollbackToSnapshotJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Asynchronous twin of RollbackToSnapshotV30. Any change to the path or the result type
        /// must be made in both.
        /// </summary>
        public Task<RollbackToSnapshotRetJson> RollbackToSnapshotV30Async(RollbackToSnapshotJson rollbackToSnapshotJson)
        {
            string path = "/rooms/rollback/snapshot";

            return m_ApiRunner.SendAPIRequestAsync<RollbackToSnapshotRetJson>(RequestMethod.POST, path, rollbackToSnapshotJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 67 Get list of files and folders within a room. User must be Administrator or Library Admin to retrieve list.
        /// </summary>
        /// POST /rooms/admin/documents/search
        ///
        /// <param name="searchDocumentsVdrJson">searchDocumentsVdrJson</param>
        /// <returns>PagingItemListJson&lt;DocumentJson&gt;</returns>
        public PagingItemListJson<DocumentJson> SearchDocumentsForAdminV30(SearchDocumentsVdrJson searchDocumentsVdrJson)
        {
            // Admin variant of the search. It takes the same request and result types as
            // SearchDocumentsV30 and differs only in the "/admin" path segment.
            string path = "/rooms/admin/documents/search";

            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<PagingItemListJson<DocumentJson>> SearchDocumentsForAdminV30Async(SearchDocumentsVdrJson searchDocumentsVdrJson)
        {
            string path = "/rooms/admin/documents/search";

            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 402 Get list of files and folders within a room.
        /// </summary>
        /// POST /rooms/documents/search
        ///
        /// <param name="searchDocumentsVdrJson">searchDocumentsVdrJson</param>
        /// <returns>PagingItemListJson&lt;DocumentJson&gt;</returns>
        public PagingItemListJson<DocumentJson> SearchDocumentsV30(SearchDocumentsVdrJson searchDocumentsVdrJson)
        {
            string path = "/rooms/documents/search";

            return m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<PagingItemListJson<DocumentJson>> SearchDocumentsV30Async(SearchDocumentsVdrJson searchDocumentsVdrJson)
        {
            string path = "/rooms/documents/search";

            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 740 Sends email to specified email for a set of documents
        /// </summary>
        /// POST /rooms/documents/emails/send
        ///
        /// <param name="sendEmailBulkJson">sendEmailBulkJson</param>
        /// <returns>string</returns>
        public string SendBulkEmailV30(SendEmailBulkJson sendEmailBulkJson)
        {
            string path = "/rooms/documents/emails/send";

            // The response is deserialized as a plain string, not as a JSON type.
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, sendEmailBulkJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<string> SendBulkEmailV30Async(SendEmailBulkJson sendEmailBulkJson)
        {
            string path = "/rooms/documents/emails/send";

            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, sendEmailBulkJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 560 Sends email to specified email for a file.
        /// </summary>
        /// POST /rooms/{roomId}/documents/{guid}/email/send
        ///
        /// <param name="guid">guid</param>
        /// <param name="roomId">roomId</param>
        /// <param name="sendEmailJson">sendEmailJson</param>
        /// <returns>string</returns>
        public string SendEmailV30(string guid, string roomId, SendEmailJson sendEmailJson)
        {
            // Both ids go straight into the path without encoding. An empty or null guid leaves an
            // empty path segment.
            string path = "/rooms/{roomId}/documents/{guid}/email/send".Replace("{guid}", guid).Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, sendEmailJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<string> SendEmailV30Async(string guid, string roomId, SendEmailJson sendEmailJson)
        {
            string path = "/rooms/{roomId}/documents/{guid}/email/send".Replace("{guid}", guid).Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, sendEmailJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 550 Set the classification for multiple selected docs. Normal users can only set public docs to private, not the reverse. An administrator can change the classification of any doc.
        /// </summary>
        /// POST /rooms/{roomId}/documents/classification/set
        ///
        /// <param name="roomId">roomId</param>
        /// <param name="setClassificationJson">setClassificationJson</param>
        /// <returns>string</returns>
        [Obsolete]
        public string SetClassificationV30(string roomId, SetClassificationJson setClassificationJson)
        {
            string path = "/rooms/{roomId}/documents/classification/set".Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, setClassificationJson, "application/json", APIVersion.v3_0, null, null);
        }
        [Obsolete]
        public Task<string> SetClassificationV30Async(string roomId, SetClassificationJson setClassificationJson)
        {
            string path = "/rooms/{roomId}/documents/classification/set".Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, setClassificationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 733 Set the current version of multiple documents
        /// </summary>
        /// POST /rooms/documents/versions/current/set
        ///
        /// <param name="setRoomDocumentCurrentVersionJson">setRoomDocumentCurrentVersionJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson SetDocumentCurrentVersionV30(SetRoomDocumentCurrentVersionJson setRoomDocumentCurrentVersionJson)
        {
            // The documents to change are named in the request body, so the path carries no room
            // id.
            string path = "/rooms/documents/versions/current/set";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, setRoomDocumentCurrentVersionJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> SetDocumentCurrentVersionV30Async(SetRoomDocumentCurrentVersionJson setRoomDocumentCurrentVersionJson)
        {
            string path = "/rooms/documents/versions/current/set";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, setRoomDocumentCurrentVersionJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 740 User can set or modify external data parameters for selected documents
        /// </summary>
        /// POST /rooms/external/data/set
        ///
        /// <param name="roomsExternalDataSetJson">roomsExternalDataSetJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson SetExternalDataV30(RoomsExternalDataSetJson roomsExternalDataSetJson)
        {
            string path = "/rooms/external/data/set";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, roomsExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> SetExternalDataV30Async(RoomsExternalDataSetJson roomsExternalDataSetJson)
        {
            string path = "/rooms/external/data/set";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, roomsExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 750 User can set or modify external data parameters for a set of folders
        /// </summary>
        /// POST /rooms/folders/external/data/set
        ///
        /// <param name="foldersExternalDataSetJson">foldersExternalDataSetJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson SetFoldersExternalDataV30(FoldersExternalDataSetJson foldersExternalDataSetJson)
        {
            string path = "/rooms/folders/external/data/set";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, foldersExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> SetFoldersExternalDataV30Async(FoldersExternalDataSetJson foldersExternalDataSetJson)
        {
            string path = "/rooms/folders/external/data/set";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, foldersExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 551 Set the modified date for multiple documents.
        /// </summary>
        /// POST /rooms/setModifiedDate
        ///
        /// <param name="documentsModifiedDateSetJson">documentsModifiedDateSetJson</param>
        /// <returns>BulkOperationResultJson</returns>
        [Obsolete]
        public BulkOperationResultJson SetModifiedDateV30(DocumentsModifiedDateSetJson documentsModifiedDateSetJson)
        {
            string path = "/rooms/setModifiedDate";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, documentsModifiedDateSetJson, "application/json", APIVersion.v3_0, null, null);
        }
        [Obsolete]
        public Task<BulkOperationResultJson> SetModifiedDateV30Async(DocumentsModifiedDateSetJson documentsModifiedDateSetJson)
        {
            string path = "/rooms/setModifiedDate";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, documentsModifiedDateSetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 754 Sets or unsets SharePoint Protector on selected rooms. Only administrators can use this service.
        /// </summary>
        /// POST /rooms/protectAnywhere/set
        ///
        /// <param name="bulkWorkspaceProtectorSettingsJson">bulkWorkspaceProtectorSettingsJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson SetSharepointProtectorV30(BulkWorkspaceProtectorSettingsJson bulkWorkspaceProtectorSettingsJson)
        {
            string path = "/rooms/protectAnywhere/set";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, bulkWorkspaceProtectorSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> SetSharepointProtectorV30Async(BulkWorkspaceProtectorSettingsJson bulkWorkspaceProtectorSettingsJson)
        {
            string path = "/rooms/protectAnywhere/set";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, bulkWorkspaceProtectorSettingsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 580 User can set flag to indicate skipping selected rooms on retention in automatic retention process for myRM
        /// </summary>
        /// POST /rooms/skip/retention
        ///
        /// <param name="skipRoomsForRetentionInputJson">skipRoomsForRetentionInputJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson SetSkipRoomsAvailableForRetentionV30(SkipRoomsForRetentionInputJson skipRoomsForRetentionInputJson)
        {
            string path = "/rooms/skip/retention";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, skipRoomsForRetentionInputJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> SetSkipRoomsAvailableForRetentionV30Async(SkipRoomsForRetentionInputJson skipRoomsForRetentionInputJson)
        {
            string path = "/rooms/skip/retention";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, skipRoomsForRetentionInputJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 550 Set the update data field for multiple documents.
        /// </summary>
        /// POST /rooms/setUpdateData
        ///
        /// <param name="documentsUpdateDataSetJson">documentsUpdateDataSetJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson SetUpdateDataV30(DocumentsUpdateDataSetJson documentsUpdateDataSetJson)
        {
            // SetUpdateData and SetModifiedDate share the "/rooms/set..." path style. Both return
            // BulkOperationResultJson.
            string path = "/rooms/setUpdateData";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, documentsUpdateDataSetJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> SetUpdateDataV30Async(DocumentsUpdateDataSetJson documentsUpdateDataSetJson)
        {
            string path = "/rooms/setUpdateData";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, documentsUpdateDataSetJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 791 Sets the room to be shareable/unshareable and sets recipients of invitation
        /// </summary>
        /// POST /rooms/share
        ///
        /// <param name="shareRoomJson">shareRoomJson</param>
        /// <returns>BulkOperationResultJson</returns>
        [Obsolete]
        public BulkOperationResultJson ShareRoomV30(ShareRoomJson shareRoomJson)
        {
            string path = "/rooms/share";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, shareRoomJson, "application/json", APIVersion.v3_0, null, null);
        }
        [Obsolete]
        public Task<BulkOperationResultJson> ShareRoomV30Async(ShareRoomJson shareRoomJson)
        {
            string path = "/rooms/share";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, shareRoomJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 745 Given a conflicted document guid alias and a room id, submit a new document version with the conflicted doc as the parent.
        /// </summary>
        /// POST /rooms/documents/submitConflicted
        ///
        /// <param name="submitConflictedVdrJson">submitConflictedVdrJson</param>
        /// <returns>SubmitDocumentResultJson</returns>
        public SubmitDocumentResultJson SubmitConflictedV30(SubmitConflictedVdrJson submitConflictedVdrJson)
        {
            // The conflicted document and the room are identified in the request body, not in the
            // path.
            string path = "/rooms/documents/submitConflicted";

            return m_ApiRunner.SendAPIRequest<SubmitDocumentResultJson>(RequestMethod.POST, path, submitConflictedVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<SubmitDocumentResultJson> SubmitConflictedV30Async(SubmitConflictedVdrJson submitConflictedVdrJson)
        {
            string path = "/rooms/documents/submitConflicted";

            return m_ApiRunner.SendAPIRequestAsync<SubmitDocumentResultJson>(RequestMethod.POST, path, submitConflictedVdrJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 740 Adds a new version of the doc to the room if it does not exist. Otherwise it adds the doc
        /// </summary>
        /// POST /rooms/{roomId}/documents/submitIfNew
        ///
        /// <param name="roomId">roomId</param>
        /// <param name="submitDocumentVdrJson">submitDocumentVdrJson</param>
        /// <returns>SubmitIfNewJson</returns>
        public SubmitIfNewJson SubmitDocumentIfNewV30(string roomId, SubmitDocumentVdrJson submitDocumentVdrJson)
        {
            // The server decides whether a new version is added. The SubmitIfNewJson result
            // reports which outcome happened.
            string path = "/rooms/{roomId}/documents/submitIfNew".Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequest<SubmitIfNewJson>(RequestMethod.POST, path, submitDocumentVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<SubmitIfNewJson> SubmitDocumentIfNewV30Async(string roomId, SubmitDocumentVdrJson submitDocumentVdrJson)
        {
            string path = "/rooms/{roomId}/documents/submitIfNew".Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequestAsync<SubmitIfNewJson>(RequestMethod.POST, path, submitDocumentVdrJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 734 Submits a list of docs to the specified room.
        /// </summary>
        /// POST /rooms/{roomId}/documents/submit
        ///
        /// <param name="roomId">roomId</param>
        /// <param name="submitDocumentsVdrJson">submitDocumentsVdrJson</param>
        /// <returns>ItemListJson&lt;SubmitDocumentResultJson&gt;</returns>
        public ItemListJson<SubmitDocumentResultJson> SubmitDocumentsV30(string roomId, SubmitDocumentsVdrJson submitDocumentsVdrJson)
        {
            // Results come back as an ItemListJson of per-document results, not as one
            // BulkOperationResultJson.
            string path = "/rooms/{roomId}/documents/submit".Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequest<ItemListJson<SubmitDocumentResultJson>>(RequestMethod.POST, path, submitDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<ItemListJson<SubmitDocumentResultJson>> SubmitDocumentsV30Async(string roomId, SubmitDocumentsVdrJson submitDocumentsVdrJson)
        {
            string path = "/rooms/{roomId}/documents/submit".Replace("{roomId}", roomId);

            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<SubmitDocumentResultJson>>(RequestMethod.POST, path, submitDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 745 Submits a new version of a doc that's in a room
        /// </summary>
        /// POST /rooms/documents/submitVersion
        ///
        /// <param name="submitVersionVdrJson">submitVersionVdrJson</param>
        /// <returns>SubmitDocumentResultJson</returns>
        public SubmitDocumentResultJson SubmitVersionV30(SubmitVersionVdrJson submitVersionVdrJson)
        {
            string path = "/rooms/documents/submitVersion";

            return m_ApiRunner.SendAPIRequest<SubmitDocumentResultJson>(RequestMethod.POST, path, submitVersionVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<SubmitDocumentResultJson> SubmitVersionV30Async(SubmitVersionVdrJson submitVersionVdrJson)
        {
            string path = "/rooms/documents/submitVersion";

            return m_ApiRunner.SendAPIRequestAsync<SubmitDocumentResultJson>(RequestMethod.POST, path, submitVersionVdrJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 698 Unlock a list of documents in a room.
        /// </summary>
        /// POST /rooms/documents/unlock
        ///
        /// <param name="unlockDocumentsRequestJson">unlockDocumentsRequestJson</param>
        /// <returns>BulkOperationResultJson</returns>
        public BulkOperationResultJson UnlockDocumentsV30(UnlockDocumentsRequestJson unlockDocumentsRequestJson)
        {
            string path = "/rooms/documents/unlock";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, unlockDocumentsRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> UnlockDocumentsV30Async(UnlockDocumentsRequestJson unlockDocumentsRequestJson)
        {
            string path = "/rooms/documents/unlock";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, unlockDocumentsRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// 61 Submit a new version of an existing file in a room.
        /// </summary>
        /// POST /rooms/{roomId}/documents/{guid}/update
        ///
        /// <param name="guid">guid</param>
        /// <param name="roomId">roomId</param>
        /// <param name="data">data</param>
        /// <param name="deviceType">deviceType</param>
        /// <param name="documentName">documentName</param>
        /// <param name="mailBody">mailBody</param>
        /// <param name="mailSubject">mailSubject</param>
        /// <param name="sendMail">The workspace owner will be notified of this update by email with mail. To disable notification, set sendMail = false</param>
        /// <param name="progressedChanged">Callback function to monitor progress</param>
        /// <returns>string</returns>
        [Obsolete]
        public string UpdateDocumentV30(string guid, string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, string mailBody, string mailSubject, bool sendMail = false, IProgressChanged progressedChanged = null)
        {
            // The {guid} placeholder is replaced before {roomId}, and neither id is URL-encoded,
            // so each value lands in the path exactly as given. A null id makes String.Replace
            // drop the placeholder and leaves an empty segment, for example
            // "/rooms//documents/x/update".
            string path = "/rooms/{roomId}/documents/{guid}/update".Replace("{guid}", guid).Replace("{roomId}", roomId);

            // These entries travel as query parameters beside the file body. The values stay boxed
            // objects (an enum, strings and a bool), so the runner decides how each one is
            // rendered.
            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["mailBody"] = mailBody;
            queryParameters["mailSubject"] = mailSubject;
            // sendMail is always sent, even when it keeps its default of false, so the server
            // never has to assume a notification setting.
            queryParameters["sendMail"] = sendMail;

            // The FileInfo overload gives the runner only the file. The runner, not this method,
            // opens and reads it.
            return m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }
        [Obsolete]
        public Task<string> UpdateDocumentV30Async(string guid, string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, string mailBody, string mailSubject, bool sendMail = false, IProgressChanged progressedChanged = null)
        {
            // Keep this path and these parameters identical to the synchronous UpdateDocumentV30
            // above. The two differ only in the runner call they make.
            string path = "/rooms/{roomId}/documents/{guid}/update".Replace("{guid}", guid).Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["mailBody"] = mailBody;
            queryParameters["mailSubject"] = mailSubject;
            queryParameters["sendMail"] = sendMail;

            return m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }

        /// <summary>
        /// 435 Uploads binary data from a client device to a workspace, returning a new GUID. A POST request should also be made to add the file to a workspace.
        /// </summary>
        /// POST /rooms/{roomId}/documents/upload
        ///
        /// <param name="roomId">roomId</param>
        /// <param name="data">data</param>
        /// <param name="deviceType">deviceType</param>
        /// <param name="documentName">documentName</param>
        /// <param name="fileName">fileName</param>
        /// <param name="progressedChanged">Callback function to monitor progress</param>
        /// <returns>GuidJson</returns>
        public GuidJson UploadBlobV30(string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, string fileName, IProgressChanged progressedChanged = null)
        {
            // This endpoint has no {guid} segment because the server creates the GUID and returns
            // it in GuidJson. The upload alone does not place the file in the room; a separate
            // submit call has to follow.
            string path = "/rooms/{roomId}/documents/upload".Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["fileName"] = fileName;

            return m_ApiRunner.SendAPIUploadRequest<GuidJson>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }
        public Task<GuidJson> UploadBlobV30Async(string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, string fileName, IProgressChanged progressedChanged = null)
        {
            // Same path and parameters as UploadBlobV30. Change both together.
            string path = "/rooms/{roomId}/documents/upload".Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["fileName"] = fileName;

            return m_ApiRunner.SendAPIUploadRequestAsync<GuidJson>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }

        /// <summary>
        /// 454 Submits base64 encoded binary data from a client device to a workspace.
        /// </summary>
        /// POST /rooms/{roomId}/documents/{guid}/uploadBase64
        ///
        /// <param name="documentGuid">documentGuid</param>
        /// <param name="roomId">roomId</param>
        /// <param name="data">data</param>
        /// <param name="deviceType">deviceType</param>
        /// <param name="documentName">documentName</param>
        /// <param name="progressedChanged">Callback function to monitor progress</param>
        /// <returns>string</returns>
        public string UploadDocumentBase64V30(string documentGuid, string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, IProgressChanged progressedChanged = null)
        {
            // The parameter is named documentGuid, but it fills the {guid} placeholder. The same
            // path template is used by the other per-document calls.
            string path = "/rooms/{roomId}/documents/{guid}/uploadBase64".Replace("{guid}", documentGuid).Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;

            // Only deviceType and documentName go in the query here, with no fileName, unlike the
            // other upload calls.
            return m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }
        public Task<string> UploadDocumentBase64V30Async(string documentGuid, string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, IProgressChanged progressedChanged = null)
        {
            string path = "/rooms/{roomId}/documents/{guid}/uploadBase64".Replace("{guid}", documentGuid).Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;

            return m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }

        /// <summary>
        /// 452 Upload a partial segment to a document by POST request. Supports resumeable uploads.
        /// </summary>
        /// POST /rooms/{roomId}/documents/{guid}/upload
        ///
        /// <param name="documentGuid">documentGuid</param>
        /// <param name="roomId">roomId</param>
        /// <param name="data">data</param>
        /// <param name="deviceType">deviceType</param>
        /// <param name="documentName">documentName</param>
        /// <param name="fileName">fileName</param>
        /// <param name="start">start</param>
        /// <param name="progressedChanged">Callback function to monitor progress</param>
        /// <returns>string</returns>
        public string UploadDocumentByPostV30(string documentGuid, string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            // This path matches UploadBlobV30 apart from the added {guid} segment. Dropping the
            // guid would send the segment to the blob-creating endpoint instead.
            string path = "/rooms/{roomId}/documents/{guid}/upload".Replace("{guid}", documentGuid).Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["fileName"] = fileName;
            // start is the offset of this segment within the whole document, which is what allows
            // an upload to resume. It is passed through unchecked, so negative or out-of-range
            // values are left to the server.
            queryParameters["start"] = start;

            return m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }
        public Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, System.IO.FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string path = "/rooms/{roomId}/documents/{guid}/upload".Replace("{guid}", documentGuid).Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["fileName"] = fileName;
            queryParameters["start"] = start;

            return m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, queryParameters, progressedChanged);
        }

        /// <summary>
        /// Stream overload of the resumable segment upload, for data that is not in a file on disk.
        /// The path and query parameters must stay identical to the FileInfo overload above.
        /// </summary>
        public string UploadDocumentByPostV30(string documentGuid, string roomId, Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string path = "/rooms/{roomId}/documents/{guid}/upload".Replace("{guid}", documentGuid).Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["fileName"] = fileName;
            queryParameters["start"] = start;

            // With a Stream there is no file name to read, so documentName is handed to the runner
            // separately, in addition to appearing in the query.
            return m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, documentName, queryParameters, progressedChanged);
        }
        public Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            // Asynchronous twin of the Stream overload. Keep both in step.
            string path = "/rooms/{roomId}/documents/{guid}/upload".Replace("{guid}", documentGuid).Replace("{roomId}", roomId);

            Dictionary<string, object> queryParameters = new Dictionary<string, object>();

            queryParameters["deviceType"] = deviceType;
            queryParameters["documentName"] = documentName;
            queryParameters["fileName"] = fileName;
            queryParameters["start"] = start;

            // documentName is passed both here and in the query, as in the synchronous Stream
            // overload.
            return m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, documentName, queryParameters, progressedChanged);
        }

    }
}
