using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

// This class contains a set of methods to support REST API v3.0 room things.
namespace GallaVia.Workspaces.Resource
{
  public partial class Rooms
  {
    /// <summary>
    /// Revoke permissions on many documents from many users
    /// </summary>
    public Task<BulkOperationResultJson> RevokePermissionsV30Async(string roomId, VdrRevokePermissionJson vdrRevokePermissionJson)
    {
      // The room id goes into the URL as given, with no escaping or check. For roomId "R1" the
      // path is "/rooms/R1/documents/permissions/revoke". A null id joins as an empty string,
      // which gives "/rooms//documents/permissions/revoke".
      string path = "/rooms/" + roomId + "/documents/permissions/revoke";
      // Only the awaitable form exists here. The blocking revoke, if there is one, must keep this
      // same path and verb.
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, vdrRevokePermissionJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Restore rollback data snapshot
    /// </summary>
    public RollbackToSnapshotRetJson RollbackToSnapshotV30(RollbackToSnapshotJson rollbackToSnapshotJson)
    {
      // There is no room id in this path. Which data the rollback restores is carried entirely by
      // the request body.
      string path = "/rooms/rollback/snapshot";
      // Every JSON call here sends "application/json" with API version v3_0 and passes null for
      // the last two arguments. New methods should keep the same argument order.
      RollbackToSnapshotRetJson response = m_ApiRunner.SendAPIRequest<RollbackToSnapshotRetJson>(RequestMethod.POST, path, rollbackToSnapshotJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Restore rollback data snapshot
    /// </summary>
    public Task<RollbackToSnapshotRetJson> RollbackToSnapshotV30Async(RollbackToSnapshotJson rollbackToSnapshotJson)
    {
      string path = "/rooms/rollback/snapshot";
      // Each awaitable method returns the runner's task directly, so nothing runs after the
      // request inside this method.
      Task<RollbackToSnapshotRetJson> response = m_ApiRunner.SendAPIRequestAsync<RollbackToSnapshotRetJson>(RequestMethod.POST, path, rollbackToSnapshotJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Admin Search the documents list
    /// </summary>
    public PagingItemListJson<DocumentJson> SearchDocumentsForAdminV30(SearchDocumentsVdrJson searchDocumentsVdrJson)
    {
      // The admin search uses "/rooms/admin/documents/search" and takes the same request type as
      // SearchDocumentsV30. Changing the path is what switches between the two scopes.
      string path = "/rooms/admin/documents/search";
      // The response is a paged list. Callers get one page per call, and nothing here loops over
      // further pages.
      PagingItemListJson<DocumentJson> response = m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Admin Search the documents list
    /// </summary>
    public Task<PagingItemListJson<DocumentJson>> SearchDocumentsForAdminV30Async(SearchDocumentsVdrJson searchDocumentsVdrJson)
    {
      string path = "/rooms/admin/documents/search";
      Task<PagingItemListJson<DocumentJson>> response = m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Search the documents list
    /// </summary>
    public PagingItemListJson<DocumentJson> SearchDocumentsV30(SearchDocumentsVdrJson searchDocumentsVdrJson)
    {
      // This is the non-admin counterpart of SearchDocumentsForAdminV30. It uses the same body
      // type and the same paged result.
      string path = "/rooms/documents/search";
      PagingItemListJson<DocumentJson> response = m_ApiRunner.SendAPIRequest<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Search the documents list
    /// </summary>
    public Task<PagingItemListJson<DocumentJson>> SearchDocumentsV30Async(SearchDocumentsVdrJson searchDocumentsVdrJson)
    {
      string path = "/rooms/documents/search";
      Task<PagingItemListJson<DocumentJson>> response = m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<DocumentJson>>(RequestMethod.POST, path, searchDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Send multiple emails for documents
    /// </summary>
    public string SendBulkEmailV30(SendEmailBulkJson sendEmailBulkJson)
    {
      // The bulk email call takes no room id in its path, so the rooms and documents to mail must
      // be named in the body.
      string path = "/rooms/documents/emails/send";
      // The response is read as a plain string, not a JSON type.
      string response = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, sendEmailBulkJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Send multiple emails for documents
    /// </summary>
    public Task<string> SendBulkEmailV30Async(SendEmailBulkJson sendEmailBulkJson)
    {
      string path = "/rooms/documents/emails/send";
      Task<string> response = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, sendEmailBulkJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Send an email for a document in a room
    /// </summary>
    public string SendEmailV30(string guid, string roomId, SendEmailJson sendEmailJson)
    {
      // The argument order is guid then roomId, but the path puts roomId first. For guid "G7" and
      // roomId "R1" the path is "/rooms/R1/documents/G7/email/send". Swapping the arguments at a
      // call site still compiles, because both are strings.
      string path = "/rooms/" + roomId + "/documents/" + guid + "/email/send";
      string response = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, sendEmailJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Send an email for a document in a room
    /// </summary>
    public Task<string> SendEmailV30Async(string guid, string roomId, SendEmailJson sendEmailJson)
    {
      // This must stay identical to the blocking SendEmailV30 path, including the
      // roomId-before-guid order.
      string path = "/rooms/" + roomId + "/documents/" + guid + "/email/send";
      Task<string> response = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, sendEmailJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Set classification for many documents
    /// </summary>
    [Obsolete]
    public string SetClassificationV30(string roomId, SetClassificationJson setClassificationJson)
    {
      // The room id is concatenated unescaped, as in the other room-scoped paths.
      string path = "/rooms/" + roomId + "/documents/classification/set";
      string response = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, setClassificationJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Set classification for many documents
    /// </summary>
    [Obsolete]
    public Task<string> SetClassificationV30Async(string roomId, SetClassificationJson setClassificationJson)
    {
      string path = "/rooms/" + roomId + "/documents/classification/set";
      Task<string> response = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, setClassificationJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Set current document version
    /// </summary>
    public BulkOperationResultJson SetDocumentCurrentVersionV30(SetRoomDocumentCurrentVersionJson setRoomDocumentCurrentVersionJson)
    {
      // The document set is named only in the body, because the path is not room-scoped. The
      // result reports the outcome as one bulk result.
      string path = "/rooms/documents/versions/current/set";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, setRoomDocumentCurrentVersionJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Set current document version
    /// </summary>
    public Task<BulkOperationResultJson> SetDocumentCurrentVersionV30Async(SetRoomDocumentCurrentVersionJson setRoomDocumentCurrentVersionJson)
    {
      string path = "/rooms/documents/versions/current/set";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, setRoomDocumentCurrentVersionJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Set external data for rooms
    /// </summary>
    public BulkOperationResultJson SetExternalDataV30(RoomsExternalDataSetJson roomsExternalDataSetJson)
    {
      // This path is for rooms. Folders use the separate "/rooms/folders/external/data/set" path
      // with their own body type.
      string path = "/rooms/external/data/set";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, roomsExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Set external data for rooms
    /// </summary>
    public Task<BulkOperationResultJson> SetExternalDataV30Async(RoomsExternalDataSetJson roomsExternalDataSetJson)
    {
      string path = "/rooms/external/data/set";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, roomsExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Set external data for folders
    /// </summary>
    public BulkOperationResultJson SetFoldersExternalDataV30(FoldersExternalDataSetJson foldersExternalDataSetJson)
    {
      // This is the folder counterpart of SetExternalDataV30, and the two request body types are
      // not interchangeable.
      string path = "/rooms/folders/external/data/set";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, foldersExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Set external data for folders
    /// </summary>
    public Task<BulkOperationResultJson> SetFoldersExternalDataV30Async(FoldersExternalDataSetJson foldersExternalDataSetJson)
    {
      string path = "/rooms/folders/external/data/set";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, foldersExternalDataSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Set modified date for many documents
    /// </summary>
    [Obsolete]
    public BulkOperationResultJson SetModifiedDateV30(DocumentsModifiedDateSetJson documentsModifiedDateSetJson)
    {
      // The path segment is camelCase, unlike the slash-separated segments used elsewhere. It must
      // be kept as is for the endpoint to match.
      string path = "/rooms/setModifiedDate";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, documentsModifiedDateSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Set modified date for many documents
    /// </summary>
    [Obsolete]
    public Task<BulkOperationResultJson> SetModifiedDateV30Async(DocumentsModifiedDateSetJson documentsModifiedDateSetJson)
    {
      string path = "/rooms/setModifiedDate";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, documentsModifiedDateSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Sharepoint protector on workspaces
    /// </summary>
    public BulkOperationResultJson SetSharepointProtectorV30(BulkWorkspaceProtectorSettingsJson bulkWorkspaceProtectorSettingsJson)
    {
      // The path segment is "protectAnywhere", while the method name says Sharepoint protector.
      // Only the path decides which endpoint is called.
      string path = "/rooms/protectAnywhere/set";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, bulkWorkspaceProtectorSettingsJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Sharepoint protector on workspaces
    /// </summary>
    public Task<BulkOperationResultJson> SetSharepointProtectorV30Async(BulkWorkspaceProtectorSettingsJson bulkWorkspaceProtectorSettingsJson)
    {
      string path = "/rooms/protectAnywhere/set";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, bulkWorkspaceProtectorSettingsJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Sets skip rooms for the retention
    /// </summary>
    public BulkOperationResultJson SetSkipRoomsAvailableForRetentionV30(SkipRoomsForRetentionInputJson skipRoomsForRetentionInputJson)
    {
      // The skip list for retention is named only in the body.
      string path = "/rooms/skip/retention";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, skipRoomsForRetentionInputJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Sets skip rooms for the retention
    /// </summary>
    public Task<BulkOperationResultJson> SetSkipRoomsAvailableForRetentionV30Async(SkipRoomsForRetentionInputJson skipRoomsForRetentionInputJson)
    {
      string path = "/rooms/skip/retention";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, skipRoomsForRetentionInputJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Set modified date and modified by for many documents
    /// </summary>
    public BulkOperationResultJson SetUpdateDataV30(DocumentsUpdateDataSetJson documentsUpdateDataSetJson)
    {
      // SetUpdateDataV30 sets modified date and modified by, where the obsolete SetModifiedDateV30
      // sets only the date. Each has its own path and body type.
      string path = "/rooms/setUpdateData";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, documentsUpdateDataSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Set modified date and modified by for many documents
    /// </summary>
    public Task<BulkOperationResultJson> SetUpdateDataV30Async(DocumentsUpdateDataSetJson documentsUpdateDataSetJson)
    {
      string path = "/rooms/setUpdateData";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, documentsUpdateDataSetJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Share or unshare a room
    /// </summary>
    [Obsolete]
    public BulkOperationResultJson ShareRoomV30(ShareRoomJson shareRoomJson)
    {
      // One POST path serves both share and unshare. The body decides which one happens.
      string path = "/rooms/share";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, shareRoomJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Share or unshare a room
    /// </summary>
    [Obsolete]
    public Task<BulkOperationResultJson> ShareRoomV30Async(ShareRoomJson shareRoomJson)
    {
      string path = "/rooms/share";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, shareRoomJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Submit a document which will automatically be archived if you're an admin with canManageArchive right
    /// </summary>
    public SubmitDocumentResultJson SubmitConflictedV30(SubmitConflictedVdrJson submitConflictedVdrJson)
    {
      // This shares its result type with SubmitVersionV30 but has its own path and body type.
      string path = "/rooms/documents/submitConflicted";
      SubmitDocumentResultJson response = m_ApiRunner.SendAPIRequest<SubmitDocumentResultJson>(RequestMethod.POST, path, submitConflictedVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Submit a document which will automatically be archived if you're an admin with canManageArchive right
    /// </summary>
    public Task<SubmitDocumentResultJson> SubmitConflictedV30Async(SubmitConflictedVdrJson submitConflictedVdrJson)
    {
      string path = "/rooms/documents/submitConflicted";
      Task<SubmitDocumentResultJson> response = m_ApiRunner.SendAPIRequestAsync<SubmitDocumentResultJson>(RequestMethod.POST, path, submitConflictedVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Submit a document if Name, Path and CheckSum not exist already in the room
    /// </summary>
    public SubmitIfNewJson SubmitDocumentIfNewV30(string roomId, SubmitDocumentVdrJson submitDocumentVdrJson)
    {
      // The name, path and checksum check is made by the service. This method only posts the body,
      // and the returned SubmitIfNewJson carries the outcome.
      string path = "/rooms/" + roomId + "/documents/submitIfNew";
      SubmitIfNewJson response = m_ApiRunner.SendAPIRequest<SubmitIfNewJson>(RequestMethod.POST, path, submitDocumentVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Submit a document if Name, Path and CheckSum not exist already in the room
    /// </summary>
    public Task<SubmitIfNewJson> SubmitDocumentIfNewV30Async(string roomId, SubmitDocumentVdrJson submitDocumentVdrJson)
    {
      string path = "/rooms/" + roomId + "/documents/submitIfNew";
      Task<SubmitIfNewJson> response = m_ApiRunner.SendAPIRequestAsync<SubmitIfNewJson>(RequestMethod.POST, path, submitDocumentVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Submit multiple documents to a room
    /// </summary>
    public ItemListJson<SubmitDocumentResultJson> SubmitDocumentsV30(string roomId, SubmitDocumentsVdrJson submitDocumentsVdrJson)
    {
      // The result holds one SubmitDocumentResultJson per item, wrapped in an ItemListJson without
      // paging.
      string path = "/rooms/" + roomId + "/documents/submit";
      ItemListJson<SubmitDocumentResultJson> response = m_ApiRunner.SendAPIRequest<ItemListJson<SubmitDocumentResultJson>>(RequestMethod.POST, path, submitDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Submit multiple documents to a room
    /// </summary>
    public Task<ItemListJson<SubmitDocumentResultJson>> SubmitDocumentsV30Async(string roomId, SubmitDocumentsVdrJson submitDocumentsVdrJson)
    {
      string path = "/rooms/" + roomId + "/documents/submit";
      Task<ItemListJson<SubmitDocumentResultJson>> response = m_ApiRunner.SendAPIRequestAsync<ItemListJson<SubmitDocumentResultJson>>(RequestMethod.POST, path, submitDocumentsVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Submit a document version which will automatically be archived if you're an admin with canManageArchive right
    /// </summary>
    public SubmitDocumentResultJson SubmitVersionV30(SubmitVersionVdrJson submitVersionVdrJson)
    {
      // This path has no room or document id. The target document must be identified inside the
      // body.
      string path = "/rooms/documents/submitVersion";
      SubmitDocumentResultJson response = m_ApiRunner.SendAPIRequest<SubmitDocumentResultJson>(RequestMethod.POST, path, submitVersionVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Submit a document version which will automatically be archived if you're an admin with canManageArchive right
    /// </summary>
    public Task<SubmitDocumentResultJson> SubmitVersionV30Async(SubmitVersionVdrJson submitVersionVdrJson)
    {
      string path = "/rooms/documents/submitVersion";
      Task<SubmitDocumentResultJson> response = m_ApiRunner.SendAPIRequestAsync<SubmitDocumentResultJson>(RequestMethod.POST, path, submitVersionVdrJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Unlock documents
    /// </summary>
    public BulkOperationResultJson UnlockDocumentsV30(UnlockDocumentsRequestJson unlockDocumentsRequestJson)
    {
      // This bulk unlock names its documents in the body. Partial success is reported through the
      // BulkOperationResultJson.
      string path = "/rooms/documents/unlock";
      BulkOperationResultJson response = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, unlockDocumentsRequestJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }
    /// <summary>
    /// Unlock documents
    /// </summary>
    public Task<BulkOperationResultJson> UnlockDocumentsV30Async(UnlockDocumentsRequestJson unlockDocumentsRequestJson)
    {
      string path = "/rooms/documents/unlock";
      Task<BulkOperationResultJson> response = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, unlockDocumentsRequestJson, "application/json", APIVersion.v3_0, null, null);
      return response;
    }

    /// <summary>
    /// Submit a document which will automatically be archived if you're an admin with canManageArchive right
    /// </summary>
    [Obsolete]
    public string UpdateDocumentV30(string guid, string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, string mailBody, string mailSubject, bool sendMail = false, IProgressChanged progressedChanged = null)
    {
      // The room id comes before the document guid here too, even though the parameters list guid
      // first. For guid "G7" and roomId "R1" the path is "/rooms/R1/documents/G7/update".
      string path = "/rooms/" + roomId + "/documents/" + guid + "/update";
      // These form fields go to the upload call alongside the file. A new dictionary is built per
      // call, so no state is shared between requests.
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      // deviceType is stored as the enum value itself, not a string or number. Its form text
      // depends on how the upload call formats objects.
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      parameters["mailBody"] = mailBody;
      parameters["mailSubject"] = mailSubject;
      // sendMail is always sent, false by default. mailBody and mailSubject are stored even when
      // they are null or unused.
      parameters["sendMail"] = sendMail;
      string response = m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }
    /// <summary>
    /// Submit a document which will automatically be archived if you're an admin with canManageArchive right
    /// </summary>
    [Obsolete]
    public Task<string> UpdateDocumentV30Async(string guid, string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, string mailBody, string mailSubject, bool sendMail = false, IProgressChanged progressedChanged = null)
    {
      // This must mirror the blocking UpdateDocumentV30 path and field set exactly, so that both
      // forms hit the same endpoint with the same form.
      string path = "/rooms/" + roomId + "/documents/" + guid + "/update";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      parameters["mailBody"] = mailBody;
      parameters["mailSubject"] = mailSubject;
      parameters["sendMail"] = sendMail;
      Task<string> response = m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }

    /// <summary>
    /// Upload a complete local document blob as one single blob which is a document version
    /// </summary>
    public GuidJson UploadBlobV30(string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, string fileName, IProgressChanged progressedChanged = null)
    {
      // There is no document guid in this path. It targets the room's upload endpoint, and the
      // result is a GuidJson rather than a string.
      string path = "/rooms/" + roomId + "/documents/upload";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      // Both documentName and fileName are sent as separate fields. Neither is derived from data,
      // the FileInfo.
      parameters["fileName"] = fileName;
      GuidJson response = m_ApiRunner.SendAPIUploadRequest<GuidJson>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }
    /// <summary>
    /// Upload a complete local document blob as one single blob which is a document version
    /// </summary>
    public Task<GuidJson> UploadBlobV30Async(string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, string fileName, IProgressChanged progressedChanged = null)
    {
      // This must match the blocking UploadBlobV30 path and fields.
      string path = "/rooms/" + roomId + "/documents/upload";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      parameters["fileName"] = fileName;
      Task<GuidJson> response = m_ApiRunner.SendAPIUploadRequestAsync<GuidJson>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }

    /// <summary>
    /// Upload a complete local document blob as one single blob which is a document version
    /// </summary>
    public string UploadDocumentBase64V30(string documentGuid, string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, IProgressChanged progressedChanged = null)
    {
      // This path ends in "uploadBase64". The FileInfo is handed to the same upload call as the
      // other uploads, and no encoding happens in this method.
      string path = "/rooms/" + roomId + "/documents/" + documentGuid + "/uploadBase64";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      // Only deviceType and documentName are sent here. There is no fileName and no start field.
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      string response = m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }
    /// <summary>
    /// Upload a complete local document blob as one single blob which is a document version
    /// </summary>
    public Task<string> UploadDocumentBase64V30Async(string documentGuid, string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, IProgressChanged progressedChanged = null)
    {
      // This must match the blocking UploadDocumentBase64V30 path and fields.
      string path = "/rooms/" + roomId + "/documents/" + documentGuid + "/uploadBase64";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      Task<string> response = m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }

    /// <summary>
    /// Upload a complete local document blob as post request or partial post when start is set to greater than 0
    /// </summary>
    public string UploadDocumentByPostV30(string documentGuid, string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
    {
      string path = "/rooms/" + roomId + "/documents/" + documentGuid + "/upload";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      parameters["fileName"] = fileName;
      // start is passed unchanged as a boxed long, with no check that it is non-negative or within
      // the file's length. Per the summary, 0 means the whole blob and a value above 0 means a
      // partial post.
      parameters["start"] = start;
      string response = m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }
    /// <summary>
    /// Upload a complete local document blob as post request or partial post when start is set to greater than 0
    /// </summary>
    public Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, FileInfo data, Enums.DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
    {
      // This must match the blocking FileInfo overload of UploadDocumentByPostV30.
      string path = "/rooms/" + roomId + "/documents/" + documentGuid + "/upload";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      parameters["fileName"] = fileName;
      parameters["start"] = start;
      Task<string> response = m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, parameters, progressedChanged);
      return response;
    }

    /// <summary>
    /// Upload a complete local document blob as post request or partial post when start is set to greater than 0
    /// </summary>
    public string UploadDocumentByPostV30(string documentGuid, string roomId, Stream data, Enums.DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
    {
      // This Stream overload shares its path and its four fields with the FileInfo overload. It
      // differs only in the upload call it makes.
      string path = "/rooms/" + roomId + "/documents/" + documentGuid + "/upload";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      parameters["fileName"] = fileName;
      parameters["start"] = start;
      // Unlike the FileInfo overload, this call also passes documentName as a separate argument,
      // since a Stream carries no file name of its own. The stream is not disposed here, so the
      // caller keeps ownership of it.
      string response = m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, documentName, parameters, progressedChanged);
      return response;
    }
    /// <summary>
    /// Upload a complete local document blob as post request or partial post when start is set to greater than 0
    /// </summary>
    public Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, Stream data, Enums.DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
    {
      // This must match the blocking Stream overload, including documentName being passed twice:
      // once as an argument and once as a form field.
      string path = "/rooms/" + roomId + "/documents/" + documentGuid + "/upload";
      Dictionary<string, object> parameters = new Dictionary<string, object>();
      parameters["deviceType"] = deviceType;
      parameters["documentName"] = documentName;
      parameters["fileName"] = fileName;
      parameters["start"] = start;
      // The task is returned without being awaited. The stream must therefore stay open until the
      // task completes.
      Task<string> response = m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, documentName, parameters, progressedChanged);
      return response;
    }
  }
}
