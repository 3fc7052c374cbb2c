using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Resource
{
    public partial class Documents
    {
        /// <summary>
        /// Sends a reconversion request for documents.
        /// </summary>
        /// <param name="reconvertJson">ReconvertJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson ReconvertV30(ReconvertJson reconvertJson)
        {
            // Each blocking method and its Async version must use the identical path string.
            // Changing one alone makes the two calls reach different endpoints.
            string url = "/documents/reconvert";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, reconvertJson, "application/json");
        }

        /// <summary>
        /// Sends a reconversion request for documents.
        /// </summary>
        /// <param name="reconvertJson">ReconvertJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> ReconvertV30Async(ReconvertJson reconvertJson)
        {
            string url = "/documents/reconvert";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, reconvertJson, "application/json");
        }

        /// <summary>
        /// Removes one or more users from the annotation sharing session of a document.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="removeShareDocumentAnnotationJson">RemoveShareDocumentAnnotationJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson RemoveUserDocumentAnnotationSharingV30(string guid, RemoveShareDocumentAnnotationJson removeShareDocumentAnnotationJson)
        {
            // The guid is joined into the path unencoded, so it must not contain path or query
            // characters. An empty guid gives "/documents//annotations/removeShare".
            string url = "/documents/" + guid + "/annotations/removeShare";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, removeShareDocumentAnnotationJson, "application/json");
        }

        /// <summary>
        /// Removes one or more users from the annotation sharing session of a document.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="removeShareDocumentAnnotationJson">RemoveShareDocumentAnnotationJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> RemoveUserDocumentAnnotationSharingV30Async(string guid, RemoveShareDocumentAnnotationJson removeShareDocumentAnnotationJson)
        {
            string url = "/documents/" + guid + "/annotations/removeShare";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, removeShareDocumentAnnotationJson, "application/json");
        }

        /// <summary>
        /// Renames a document.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="updateDocumentJson">UpdateDocumentJson.</param>
        /// <returns>string.</returns>
        public string RenameDocumentV30(string guid, UpdateDocumentJson updateDocumentJson)
        {
            string url = "/documents/" + guid + "/rename";
            // The reply is returned as a raw string, not parsed into a JSON type.
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, updateDocumentJson, "application/json");
        }

        /// <summary>
        /// Renames a document.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="updateDocumentJson">UpdateDocumentJson.</param>
        /// <returns>Task&lt;string&gt;.</returns>
        public async Task<string> RenameDocumentV30Async(string guid, UpdateDocumentJson updateDocumentJson)
        {
            string url = "/documents/" + guid + "/rename";
            return await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, updateDocumentJson, "application/json");
        }

        /// <summary>
        /// Accept or Decline a document share invite.
        /// </summary>
        /// <param name="resolveActionForDocumentPermissionRequestJson">ResolveActionForDocumentPermissionRequestJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson ResolveActionForDocumentPermissionRequestV30(ResolveActionForDocumentPermissionRequestJson resolveActionForDocumentPermissionRequestJson)
        {
            string url = "/documents/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, resolveActionForDocumentPermissionRequestJson, "application/json");
        }

        /// <summary>
        /// Accept or Decline a document share invite.
        /// </summary>
        /// <param name="resolveActionForDocumentPermissionRequestJson">ResolveActionForDocumentPermissionRequestJson.</param>
        /// <returns>Task<see cref="BulkOperationResultJson"/>.</returns>
        public async Task<BulkOperationResultJson> ResolveActionForDocumentPermissionRequestV30Async(ResolveActionForDocumentPermissionRequestJson resolveActionForDocumentPermissionRequestJson)
        {
            string url = "/documents/permissions/requests/resolve";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, resolveActionForDocumentPermissionRequestJson, "application/json");
        }

        /// <summary>
        /// Restore to the original folders on Exchanges Documents from the Exchanges Recycle Bin.
        /// </summary>
        /// <param name="restoreExchangesRecycleBinDocumentsJson">RestoreExchangesRecycleBinDocumentsJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson RestoreExchangesRecycleBinDocumentsV30(RestoreExchangesRecycleBinDocumentsJson restoreExchangesRecycleBinDocumentsJson)
        {
            string url = "/documents/recycleBin/restore";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, restoreExchangesRecycleBinDocumentsJson, "application/json");
        }

        /// <summary>
        /// Restore to the original folders on Exchanges Documents from the Exchanges Recycle Bin.
        /// </summary>
        /// <param name="restoreExchangesRecycleBinDocumentsJson">RestoreExchangesRecycleBinDocumentsJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> RestoreExchangesRecycleBinDocumentsV30Async(RestoreExchangesRecycleBinDocumentsJson restoreExchangesRecycleBinDocumentsJson)
        {
            string url = "/documents/recycleBin/restore";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, restoreExchangesRecycleBinDocumentsJson, "application/json");
        }

        /// <summary>
        /// Removes an exchanges users permission on a document(s).
        /// </summary>
        /// <param name="sdsRevokePermissionsJson">SdsRevokePermissionsJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson RevokePermissionsV30(SdsRevokePermissionsJson sdsRevokePermissionsJson)
        {
            string url = "/documents/permissions/revoke";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, sdsRevokePermissionsJson, "application/json");
        }

        /// <summary>
        /// Removes an exchanges users permission on a document(s).
        /// </summary>
        /// <param name="sdsRevokePermissionsJson">SdsRevokePermissionsJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> RevokePermissionsV30Async(SdsRevokePermissionsJson sdsRevokePermissionsJson)
        {
            string url = "/documents/permissions/revoke";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, sdsRevokePermissionsJson, "application/json");
        }

        /// <summary>
        /// Searches document.
        /// </summary>
        /// <param name="searchDocumentsSdsJson">SearchDocumentsSdsJson.</param>
        /// <returns>PagingItemListJson&lt;BaseJson&gt;.</returns>
        public PagingItemListJson<BaseJson> SearchDocumentsV30(SearchDocumentsSdsJson searchDocumentsSdsJson)
        {
            string url = "/documents/search";
            // Items come back typed as BaseJson, so callers must cast them to the concrete kind
            // they expect.
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, url, searchDocumentsSdsJson, "application/json");
        }

        /// <summary>
        /// Searches document.
        /// </summary>
        /// <param name="searchDocumentsSdsJson">SearchDocumentsSdsJson.</param>
        /// <returns>Task&lt;PagingItemListJson&lt;BaseJson&gt;&gt;.</returns>
        public async Task<PagingItemListJson<BaseJson>> SearchDocumentsV30Async(SearchDocumentsSdsJson searchDocumentsSdsJson)
        {
            string url = "/documents/search";
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, url, searchDocumentsSdsJson, "application/json");
        }

        /// <summary>
        /// Sends an email containing a link to download the document.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="sendEmailJson">SendEmailJson.</param>
        public void SendEmailV30(string guid, SendEmailJson sendEmailJson)
        {
            string url = "/documents/" + guid + "/email";
            // The reply is read as a string and thrown away. The method is void, so the caller
            // learns of success only because no exception is thrown.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, sendEmailJson, "application/json");
        }

        /// <summary>
        /// Sends an email containing a link to download the document.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="sendEmailJson">SendEmailJson.</param>
        /// <returns>Task.</returns>
        public async Task SendEmailV30Async(string guid, SendEmailJson sendEmailJson)
        {
            string url = "/documents/" + guid + "/email";
            await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, sendEmailJson, "application/json");
        }

        /// <summary>
        /// Sends comment notifications related to a document to account owner plus the synced exchange users.
        /// </summary>
        /// <param name="sendNotificationsJson">SendNotificationsJson.</param>
        public void SendNotificationsV30(SendNotificationsJson sendNotificationsJson)
        {
            string url = "/documents/notifications";
            // As with SendEmailV30, the reply is typed as a string only to satisfy the generic
            // call, and it is thrown away.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, url, sendNotificationsJson, "application/json");
        }

        /// <summary>
        /// Sends comment notifications related to a document to account owner plus the synced exchange users.
        /// </summary>
        /// <param name="sendNotificationsJson">SendNotificationsJson.</param>
        /// <returns>Task.</returns>
        public async Task SendNotificationsV30Async(SendNotificationsJson sendNotificationsJson)
        {
            string url = "/documents/notifications";
            await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, url, sendNotificationsJson, "application/json");
        }

        /// <summary>
        /// Change the current version of a document.
        /// </summary>
        /// <param name="setDocumentCurrentVersionJson">SetDocumentCurrentVersionJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson SetDocumentCurrentVersionV30(SetDocumentCurrentVersionJson setDocumentCurrentVersionJson)
        {
            string url = "/documents/versions/current/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, setDocumentCurrentVersionJson, "application/json");
        }

        /// <summary>
        /// Change the current version of a document.
        /// </summary>
        /// <param name="setDocumentCurrentVersionJson">SetDocumentCurrentVersionJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> SetDocumentCurrentVersionV30Async(SetDocumentCurrentVersionJson setDocumentCurrentVersionJson)
        {
            string url = "/documents/versions/current/set";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, setDocumentCurrentVersionJson, "application/json");
        }

        /// <summary>
        /// Sets document external data to any other provided data.
        /// </summary>
        /// <param name="documentsExternalDataSetJson">DocumentsExternalDataSetJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson SetExternalDataV30(DocumentsExternalDataSetJson documentsExternalDataSetJson)
        {
            string url = "/documents/external/data/set";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, documentsExternalDataSetJson, "application/json");
        }

        /// <summary>
        /// Sets document external data to any other provided data.
        /// </summary>
        /// <param name="documentsExternalDataSetJson">DocumentsExternalDataSetJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> SetExternalDataV30Async(DocumentsExternalDataSetJson documentsExternalDataSetJson)
        {
            string url = "/documents/external/data/set";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, documentsExternalDataSetJson, "application/json");
        }

        /// <summary>
        /// <para>Shares a document with a list of users for annotation.</para>
        /// <para>Endpoint /documents/{guid}/annotations/{comma-separatedEmails} is notadvised to use, because the URL length is limited and may not
        /// support more than 255 emails.</para>
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="shareDocumentAnnotationForiOSJson">ShareDocumentAnnotationForiOSJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        [System.Obsolete]
        public BulkOperationResultJson ShareUserDocumentAnnotationForiOSV30(string guid, ShareDocumentAnnotationForiOSJson shareDocumentAnnotationForiOSJson)
        {
            string url = "/documents/" + guid + "/annotations/shareiOS";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, shareDocumentAnnotationForiOSJson, "application/json");
        }

        /// <summary>
        /// <para>Shares a document with a list of users for annotation.</para>
        /// <para>Endpoint /documents/{guid}/annotations/{comma-separatedEmails} is notadvised to use, because the URL length is limited and may not
        /// support more than 255 emails.</para>
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="shareDocumentAnnotationForiOSJson">ShareDocumentAnnotationForiOSJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        [System.Obsolete]
        public async Task<BulkOperationResultJson> ShareUserDocumentAnnotationForiOSV30Async(string guid, ShareDocumentAnnotationForiOSJson shareDocumentAnnotationForiOSJson)
        {
            string url = "/documents/" + guid + "/annotations/shareiOS";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, shareDocumentAnnotationForiOSJson, "application/json");
        }

        /// <summary>
        /// Shares a document with a list of users for annotation.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="shareDocumentAnnotationJson">ShareDocumentAnnotationJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson ShareUserDocumentAnnotationV30(string guid, ShareDocumentAnnotationJson shareDocumentAnnotationJson)
        {
            string url = "/documents/" + guid + "/annotations/share";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, shareDocumentAnnotationJson, "application/json");
        }

        /// <summary>
        /// Shares a document with a list of users for annotation.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="shareDocumentAnnotationJson">ShareDocumentAnnotationJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> ShareUserDocumentAnnotationV30Async(string guid, ShareDocumentAnnotationJson shareDocumentAnnotationJson)
        {
            string url = "/documents/" + guid + "/annotations/share";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, shareDocumentAnnotationJson, "application/json");
        }

        /// <summary>
        /// Shares a document with a list of users.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="shareDocumentJson">ShareDocumentJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        [System.Obsolete]
        public BulkOperationResultJson ShareUserDocumentV30(string guid, ShareDocumentJson shareDocumentJson)
        {
            string url = "/documents/" + guid + "/share";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, shareDocumentJson, "application/json");
        }

        /// <summary>
        /// Shares a document with a list of users.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="shareDocumentJson">ShareDocumentJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        [System.Obsolete]
        public async Task<BulkOperationResultJson> ShareUserDocumentV30Async(string guid, ShareDocumentJson shareDocumentJson)
        {
            string url = "/documents/" + guid + "/share";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, shareDocumentJson, "application/json");
        }

        /// <summary>
        ///<para> Submits a list of document file system paths from user’s machine or other sources
        /// to user’s SDS-My Workspaces.</para>
        ///<para> It is used to directly submit documents to user’s <see cref="FolderFileRights.Rights.MY_WORKSPACES"/>
        /// in SDS from user’s machine file system without submit to Cache first.</para>
        /// <para> This function creates the HTTP request needed to submit multiple documents to
        /// <see cref="FolderFileRights.Rights.MY_WORKSPACES"/> in SDS. This is non-blocking method.</para>
        /// </summary>
        /// <param name="submitDocumentSdsJson">SubmitDocumentSdsJson.</param>
        /// <returns>ItemListJson&lt;DocumentJson&gt;.</returns>
        public ItemListJson<DocumentJson> SubmitDocumentsV30(SubmitDocumentSdsJson submitDocumentSdsJson)
        {
            // One request submits many documents, and one DocumentJson per created document comes
            // back in the list.
            string url = "/documents/submit";
            return m_ApiRunner.SendAPIRequest<ItemListJson<DocumentJson>>(RequestMethod.POST, url, submitDocumentSdsJson, "application/json");
        }

        /// <summary>
        ///<para> Submits a list of document file system paths from user’s machine or other sources
        /// to user’s SDS-My Workspaces.</para>
        ///<para> It is used to directly submit documents to user’s <see cref="FolderFileRights.Rights.MY_WORKSPACES"/>
        /// in SDS from user’s machine file system without submit to Cache first.</para>
        /// <para> This function creates the HTTP request needed to submit multiple documents to
        /// <see cref="FolderFileRights.Rights.MY_WORKSPACES"/> in SDS. This is non-blocking method.</para>
        /// </summary>
        /// <param name="submitDocumentSdsJson">SubmitDocumentSdsJson.</param>
        /// <returns>Task&lt;ItemListJson&lt;DocumentJson&gt;&gt;.</returns>
        public async Task<ItemListJson<DocumentJson>> SubmitDocumentsV30Async(SubmitDocumentSdsJson submitDocumentSdsJson)
        {
            string url = "/documents/submit";
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentJson>>(RequestMethod.POST, url, submitDocumentSdsJson, "application/json");
        }

        /// <summary>
        /// Creates a new version for an existing document.
        /// </summary>
        /// <param name="submitVersionSdsJson">SubmitVersionSdsJson.</param>
        /// <returns>DocumentJson.</returns>
        public DocumentJson SubmitVersionV30(SubmitVersionSdsJson submitVersionSdsJson)
        {
            string url = "/documents/submitVersion";
            return m_ApiRunner.SendAPIRequest<DocumentJson>(RequestMethod.POST, url, submitVersionSdsJson, "application/json");
        }

        /// <summary>
        /// Creates a new version for an existing document.
        /// </summary>
        /// <param name="submitVersionSdsJson">SubmitVersionSdsJson.</param>
        /// <returns>Task&lt;DocumentJson&gt;.</returns>
        public async Task<DocumentJson> SubmitVersionV30Async(SubmitVersionSdsJson submitVersionSdsJson)
        {
            string url = "/documents/submitVersion";
            return await m_ApiRunner.SendAPIRequestAsync<DocumentJson>(RequestMethod.POST, url, submitVersionSdsJson, "application/json");
        }

        /// <summary>
        /// Translates a <see cref="FolderFileRights.Rights.MY_WORKSPACES"/> document share url into the document's GUID.
        /// Prerequisite:the caller has access to this document.
        /// </summary>
        /// <param name="urlListJson">UrlListJson.</param>
        /// <returns>ItemListJson&lt;GuidAndAnnotatingUserJson&gt;.</returns>
        public ItemListJson<GuidAndAnnotatingUserJson> TranslateLinkV30(UrlListJson urlListJson)
        {
            // Several share URLs can be translated in one request, and the list holds one entry
            // for each.
            string url = "/documents/translate";
            return m_ApiRunner.SendAPIRequest<ItemListJson<GuidAndAnnotatingUserJson>>(RequestMethod.POST, url, urlListJson, "application/json");
        }

        /// <summary>
        /// Translates a <see cref="FolderFileRights.Rights.MY_WORKSPACES"/> document share url into the document's GUID.
        /// Prerequisite:the caller has access to this document.
        /// </summary>
        /// <param name="urlListJson">UrlListJson.</param>
        /// <returns>Task&lt;ItemListJson&lt;GuidAndAnnotatingUserJson&gt;&gt;.</returns>
        public async Task<ItemListJson<GuidAndAnnotatingUserJson>> TranslateLinkV30Async(UrlListJson urlListJson)
        {
            string url = "/documents/translate";
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<GuidAndAnnotatingUserJson>>(RequestMethod.POST, url, urlListJson, "application/json");
        }

        /// <summary>
        /// Unhide documents.
        /// </summary>
        /// <param name="documentsSelectionSdsJson">DocumentsSelectionSdsJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        [System.Obsolete]
        public BulkOperationResultJson UnhideDocumentsV30(DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            string url = "/documents/unhide";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, documentsSelectionSdsJson, "application/json");
        }

        /// <summary>
        /// Unhides documents.
        /// </summary>
        /// <param name="documentsSelectionSdsJson">DocumentsSelectionSdsJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        [System.Obsolete]
        public async Task<BulkOperationResultJson> UnhideDocumentsV30Async(DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            string url = "/documents/unhide";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, documentsSelectionSdsJson, "application/json");
        }

        /// <summary>
        /// Adds a comment to a document.
        /// </summary>
        /// <param name="updateCommentJson">UpdateCommentJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson UpdateCommentV30(UpdateCommentJson updateCommentJson)
        {
            // Although the method is named Update, the path is /comment/update and the reply is a
            // bulk result, so it can report each item on its own.
            string url = "/documents/comment/update";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, updateCommentJson, "application/json");
        }

        /// <summary>
        /// Adds a comment to a document.
        /// </summary>
        /// <param name="updateCommentJson">UpdateCommentJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> UpdateCommentV30Async(UpdateCommentJson updateCommentJson)
        {
            string url = "/documents/comment/update";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, updateCommentJson, "application/json");
        }

        /// <summary>
        /// Updates document content but doesn’t create new version. Please use this to create a new document version.
        /// Warning Do not use this to update across platforms.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="mailBody">(Optional) Email text sent with <see cref="sendMail"/> set to true.</param>
        /// <param name="mailSubject">(Optional) Email title sent with <see cref="sendMail"/> set to true.</param>
        /// <param name="sendMail">Whether to send an email to document owner when update is finished.</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>string.</returns>
        public string UpdateDocumentV30(string guid, FileInfo data, DeviceType deviceType, string documentName, string mailBody, string mailSubject, bool sendMail = false, IProgressChanged progressedChanged = null)
        {
            // sendMail is always sent, even when false, so the server never has to fall back on a
            // default of its own. mailBody and mailSubject are sent even when they are null.
            string url = "/documents/" + guid + "/update";
            // The keys in this dictionary are the form field names the server reads. A typo here
            // would silently drop a field rather than fail to compile.
            var parameter = new Dictionary<string, object>();
            parameter["deviceType"] = deviceType;
            parameter["documentName"] = documentName;
            parameter["mailBody"] = mailBody;
            parameter["mailSubject"] = mailSubject;
            parameter["sendMail"] = sendMail;
            // Upload calls name APIVersion.v3_0 themselves, while the JSON calls in this class
            // pass no version to SendAPIRequest.
            return m_ApiRunner.SendAPIUploadRequest<string>(url, APIVersion.v3_0, data, parameter, progressedChanged);
        }

        /// <summary>
        /// Updates document content but doesn’t create new version. Please use this to create a new document version.
        /// Warning Do not use this to update across platforms.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="mailBody">(Optional) Email text sent with <see cref="sendMail"/> set to true.</param>
        /// <param name="mailSubject">(Optional) Email title sent with <see cref="sendMail"/> set to true.</param>
        /// <param name="sendMail">Whether to send an email to document owner when update is finished.</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>Task&lt;string&gt;.</returns>
        public async Task<string> UpdateDocumentV30Async(string guid, FileInfo data, DeviceType deviceType, string documentName, string mailBody, string mailSubject, bool sendMail = false, IProgressChanged progressedChanged = null)
        {
            // The async version builds the same dictionary as UpdateDocumentV30. A field added to
            // one must be added to the other.
            string url = "/documents/" + guid + "/update";
            var parameter = new Dictionary<string, object>();
            parameter["deviceType"] = deviceType;
            parameter["documentName"] = documentName;
            parameter["mailBody"] = mailBody;
            parameter["mailSubject"] = mailSubject;
            parameter["sendMail"] = sendMail;
            return await m_ApiRunner.SendAPIUploadRequestAsync<string>(url, APIVersion.v3_0, data, parameter, progressedChanged);
        }

        /// <summary>
        /// This function creates the HTTP request needed to fill document pdf version if not available and returns the rendition URL
        /// (which redirects to a conversion display page) to download pdf version file from SDS and the rendering language.
        /// The SDS sends the HTML content as response body.
        /// If you need to display pdf version but don’t have {pdfVersion}, please call getLatestPdfVersionNumber API to retrieve the Pdf version number.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson UpgradePdfRequestToOnDemandV30(string guid)
        {
            // Only the guid goes in the path here, and the body is sent as null while the content
            // type is still declared as JSON.
            string url = "/documents/" + guid + "/onDemand/pdf";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, null, "application/json");
        }

        /// <summary>
        /// This function creates the HTTP request needed to fill document pdf version if not available and returns the rendition URL
        /// (which redirects to a conversion display page) to download pdf version file from SDS and the rendering language.
        /// The SDS sends the HTML content as response body.
        /// If you need to display pdf version but don’t have {pdfVersion}, please call getLatestPdfVersionNumber API to retrieve the Pdf version number.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> UpgradePdfRequestToOnDemandV30Async(string guid)
        {
            string url = "/documents/" + guid + "/onDemand/pdf";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, null, "application/json");
        }

        /// <summary>
        /// Mobile Viewer Pdf version conversion on demand.
        /// This function creates the HTTP request needed to fill document pdf version if not available and returns the rendition URL
        /// (which redirects to a conversion display page) to download pdf version file from SDS and the rendering language.
        /// The SDS sends the HTML content as response body.
        /// </summary>
        /// <param name="onDemandRequestJson">OnDemandRequestJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson UpgradePdfRequestToOnDemandV30(OnDemandRequestJson onDemandRequestJson)
        {
            // The document is chosen by the body, not by a path segment, so this path has no guid.
            string url = "/documents/onDemand/pdf";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, onDemandRequestJson, "application/json");
        }

        /// <summary>
        /// Mobile Viewer Pdf version conversion on demand.
        /// This function creates the HTTP request needed to fill document pdf version if not available and returns the rendition URL
        /// (which redirects to a conversion display page) to download pdf version file from SDS and the rendering language.
        /// The SDS sends the HTML content as response body.
        /// </summary>
        /// <param name="onDemandRequestJson">OnDemandRequestJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> UpgradePdfRequestToOnDemandV30Async(OnDemandRequestJson onDemandRequestJson)
        {
            string url = "/documents/onDemand/pdf";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, onDemandRequestJson, "application/json");
        }

        /// <summary>
        /// Mobile Viewer Pdf version conversion on demand for document with SDS Unauthenticated.
        /// This function creates the HTTP request needed to fill document pdf version if not available and returns the rendition URL
        /// (which redirects to a conversion display page) to download pdf version file from SDS and the rendering language.
        /// The SDS sends the HTML content as response body.
        /// </summary>
        /// <param name="guidJson">GuidJson.</param>
        /// <returns>BulkOperationResultJson.</returns>
        public BulkOperationResultJson UpgradePdfRequestToOnDemandV30(GuidJson guidJson)
        {
            // This is the only path in this class under /unauth/, which makes it the way in for a
            // caller without a session. It keeps the same result type as the other on-demand
            // overloads.
            string url = "/documents/unauth/conversion/onDemand/pdf";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, guidJson, "application/json");
        }

        /// <summary>
        /// Mobile Viewer Pdf version conversion on demand for document with SDS Unauthenticated.
        /// This function creates the HTTP request needed to fill document pdf version if not available and returns the rendition URL
        /// (which redirects to a conversion display page) to download pdf version file from SDS and the rendering language.
        /// The SDS sends the HTML content as response body.
        /// </summary>
        /// <param name="guidJson">GuidJson.</param>
        /// <returns>Task&lt;BulkOperationResultJson&gt;.</returns>
        public async Task<BulkOperationResultJson> UpgradePdfRequestToOnDemandV30Async(GuidJson guidJson)
        {
            string url = "/documents/unauth/conversion/onDemand/pdf";
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, guidJson, "application/json");
        }

        /// <summary>
        /// Uploads document with file body base64 encoded instead of using HTTP multipart form data.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>string.</returns>
        public string UploadDocumentBase64V30(string guid, FileInfo data, DeviceType deviceType, string documentName, IProgressChanged progressedChanged = null)
        {
            // Only the path sets this apart from the /upload calls; it goes through the same
            // upload helper with a smaller set of fields.
            string url = "/documents/" + guid + "/uploadBase64";
            var parameter = new Dictionary<string, object>();
            parameter["deviceType"] = deviceType;
            parameter["documentName"] = documentName;
            return m_ApiRunner.SendAPIUploadRequest<string>(url, APIVersion.v3_0, data, parameter, progressedChanged);
        }

        /// <summary>
        /// Uploads document with file body base64 encoded instead of using HTTP multipart form data.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>Task&lt;string&gt;.</returns>
        public async Task<string> UploadDocumentBase64V30Async(string guid, FileInfo data, DeviceType deviceType, string documentName, IProgressChanged progressedChanged = null)
        {
            string url = "/documents/" + guid + "/uploadBase64";
            var parameter = new Dictionary<string, object>();
            parameter["deviceType"] = deviceType;
            parameter["documentName"] = documentName;
            return await m_ApiRunner.SendAPIUploadRequestAsync<string>(url, APIVersion.v3_0, data, parameter, progressedChanged);
        }

        /// <summary>
        /// Uploads document with HTTP multipart form data.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="fileName">(Optional) Name of the file for upload (if it differs from the document name).</param>
        /// <param name="start">(Optional) The seek/start position of the specified file data.</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>string.</returns>
        public string UploadDocumentByPostV30(string guid, FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            // The FileInfo overload gives the upload helper no separate name. Any name comes from
            // the file itself, or from the documentName and fileName fields.
            string url = "/documents/" + guid + "/upload";
            var parameters = new Dictionary<string, object>();
            parameters["deviceType"] = deviceType;
            parameters["documentName"] = documentName;
            parameters["fileName"] = fileName;
            parameters["start"] = start;

            return m_ApiRunner.SendAPIUploadRequest<string>(url, APIVersion.v3_0, data, parameters, progressedChanged);
        }

        /// <summary>
        /// Uploads document with HTTP multipart form data.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="fileName">(Optional) Name of the file for upload (if it differs from the document name).</param>
        /// <param name="start">(Optional) The seek/start position of the specified file data.</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>Task&lt;string&gt;.</returns>
        public async Task<string> UploadDocumentByPostV30Async(string guid, FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string url = "/documents/" + guid + "/upload";
            // These keys are the server's field names and must match the other /upload overloads
            // exactly. Here start is stored as a boxed long, so a start of 0 is still sent as a
            // field.
            var parameters = new Dictionary<string, object>();
            parameters["deviceType"] = deviceType;
            parameters["documentName"] = documentName;
            parameters["fileName"] = fileName;
            parameters["start"] = start;

            // The async version must pass the same arguments in the same order as the blocking
            // one, including the documentName before the parameters.
            return await m_ApiRunner.SendAPIUploadRequestAsync<string>(url, APIVersion.v3_0, data, parameters, progressedChanged);
        }

        /// <summary>
        /// Uploads document with HTTP multipart form data.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="fileName">(Optional) Name of the file for upload (if it differs from the document name).</param>
        /// <param name="start">(Optional) The seek/start position of the specified file data.</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>string.</returns>
        public string UploadDocumentByPostV30(string guid, Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string url = "/documents/" + guid + "/upload";
            var parameters = new Dictionary<string, object>();
            parameters["deviceType"] = deviceType;
            parameters["documentName"] = documentName;
            parameters["fileName"] = fileName;
            parameters["start"] = start;

            return m_ApiRunner.SendAPIUploadRequest<string>(url, APIVersion.v3_0, data, documentName, parameters, progressedChanged);
        }

        /// <summary>
        /// Uploads document with HTTP multipart form data.
        /// </summary>
        /// <param name="guid">{guid}.</param>
        /// <param name="data">The byte data stream of file(s).</param>
        /// <param name="deviceType">Device type of uploaded document(s).</param>
        /// <param name="documentName">(Optional) Name of document(s).</param>
        /// <param name="fileName">(Optional) Name of the file for upload (if it differs from the document name).</param>
        /// <param name="start">(Optional) The seek/start position of the specified file data.</param>
        /// <param name="progressedChanged">(Optional) Handles file upload progress.</param>
        /// <returns>Task&lt;string&gt;.</returns>
        public async Task<string> UploadDocumentByPostV30Async(string guid, Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string url = "/documents/" + guid + "/upload";
            var parameters = new Dictionary<string, object>();
            parameters["deviceType"] = deviceType;
            parameters["documentName"] = documentName;
            parameters["fileName"] = fileName;
            parameters["start"] = start;

            return await m_ApiRunner.SendAPIUploadRequestAsync<string>(url, APIVersion.v3_0, data, documentName, parameters, progressedChanged);
        }
    }
}
