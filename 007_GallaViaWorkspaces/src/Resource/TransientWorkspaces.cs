using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Logger;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Helpers;
using GallaVia.Workspaces.Json;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Web;
using GallaVia.Workspaces.Resource;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// This class provides API methods to handle transient workspaces
    /// </summary>
    public class TransientWorkspaces
    {
        /// <summary>
        /// One runner serves every call made through this instance, so all of them share the
        /// connection and session callbacks given to the constructor.
        /// </summary>
        private ApiRunner m_ApiRunner;
        /// <summary>
        /// Constructor of the component
        /// </summary>
        public TransientWorkspaces(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            // The runner is built once here and never replaced, so a different connection or
            // session needs a new TransientWorkspaces.
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }
        /// <summary>
        /// This method downloads workspace document comments
        /// </summary>
        /// <param name="downloadTransientCommentsJson"><see cref="DownloadTransientCommentsJson"/></param>
        /// <returns>A stream representing a document in zip format that contains the requested workspace document comments. </returns>
        public Stream DownloadCommentsV30(DownloadTransientCommentsJson downloadTransientCommentsJson)
        {
            var apiPath = @"/transient/workspace/comment/download";

            // The request object is sent as the JSON body, and the response is read as a raw
            // stream rather than parsed, because the server answers with a zip archive.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadTransientCommentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Asynchronously downloads workspace document comments
        /// </summary>
        /// <param name="downloadTransientCommentsJson"><see cref="DownloadTransientCommentsJson"/></param>
        /// <returns>A stream representing a document in zip format that contains the requested workspace document comments. </returns>
        public async Task<Stream> DownloadCommentsV30Async(DownloadTransientCommentsJson downloadTransientCommentsJson)
        {
            var apiPath = @"/transient/workspace/comment/download";

            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context. This keeps a caller that blocks on the task from deadlocking, but any code
            // added after the await must not touch state bound to the caller's thread. Every async
            // method in this class follows the same rule.
            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadTransientCommentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method acquires a license for a protected document
        /// </summary>
        /// <param name="acquireTransientRmsLicenseJson"><see cref="AcquireTransientRmsLicenseJson"/></param>
        /// <returns>a <see cref="TransientDocumentLicenseJson"/> with all the relevant license properties</returns>
        public TransientDocumentLicenseJson AcquireLicenseRmsV30(AcquireTransientRmsLicenseJson acquireTransientRmsLicenseJson)
        {
            var apiPath = @"/transient/workspace/license/rms";

            // The RMS variant differs from the plain license call below only in its path and
            // request type; both deserialize into the same TransientDocumentLicenseJson.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientDocumentLicenseJson>(RequestMethod.POST, apiPath, acquireTransientRmsLicenseJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Asynchronously acquires a license for a protected document
        /// </summary>
        /// <param name="acquireTransientRmsLicenseJson"><see cref="AcquireTransientRmsLicenseJson"/></param>
        /// <returns>a <see cref="TransientDocumentLicenseJson"/> with all the relevant license properties</returns>
        public async Task<TransientDocumentLicenseJson> AcquireLicenseRmsV30Async(AcquireTransientRmsLicenseJson acquireTransientRmsLicenseJson)
        {
            var apiPath = @"/transient/workspace/license/rms";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientDocumentLicenseJson>(RequestMethod.POST, apiPath, acquireTransientRmsLicenseJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method acquires a license for a protected document
        /// </summary>
        /// <param name="acquireTransientLicenseResponseJson"><see cref="AcquireTransientLicenseResponseJson"/></param>
        /// <returns>a <see cref="TransientDocumentLicenseJson"/> with all the relevant license properties</returns>
        public TransientDocumentLicenseJson AcquireLicenseV30(AcquireTransientLicenseResponseJson acquireTransientLicenseResponseJson)
        {
            var apiPath = @"/transient/workspace/license";

            // The request type is a "response" JSON, yet it is still sent as the body of this
            // POST. The type decides what the server receives, so it must not be swapped for
            // AcquireTransientRmsLicenseJson.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientDocumentLicenseJson>(RequestMethod.POST, apiPath, acquireTransientLicenseResponseJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Asynchronously acquires a license for a protected document
        /// </summary>
        /// <param name="acquireTransientLicenseResponseJson"><see cref="AcquireTransientLicenseResponseJson"/></param>
        /// <returns>a <see cref="TransientDocumentLicenseJson"/> with all the relevant license properties</returns>
        public async Task<TransientDocumentLicenseJson> AcquireLicenseV30Async(AcquireTransientLicenseResponseJson acquireTransientLicenseResponseJson)
        {
            var apiPath = @"/transient/workspace/license";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientDocumentLicenseJson>(RequestMethod.POST, apiPath, acquireTransientLicenseResponseJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to invite more entities to a document, a folder or a role.
        /// </summary>
        public BulkOperationResultJson AddEntitiesV30(AddEntitiesTransientJson addEntitiesTransientJson)
        {
            var apiPath = @"/transient/workspace/entities/add";

            // Bulk endpoints return a BulkOperationResultJson instead of throwing per item, so
            // callers must inspect the result to learn which entities were added.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, addEntitiesTransientJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to invite more entities to a document, a folder or a role.
        /// </summary>
        public async Task<BulkOperationResultJson> AddEntitiesV30Async(AddEntitiesTransientJson addEntitiesTransientJson)
        {
            var apiPath = @"/transient/workspace/entities/add";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, addEntitiesTransientJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Adds a new notification notification that appears in a documents activity log - This is used by Outlook plugin, when saving an attachment.
        /// </summary>
        /// <param name="createTransientActivityLogRecordJson"><see cref="CreateTransientActivityLogRecordJson"/></param>
        public BulkOperationResultJson AddNotificationV30(CreateTransientActivityLogRecordJson createTransientActivityLogRecordJson)
        {
            var apiPath = @"/transient/workspace/logAction";

            // This is a POST to the logAction path even though the method is named as a
            // notification, and it returns a bulk result like the other write calls.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, createTransientActivityLogRecordJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Adds a new notification notification that appears in a documents activity log - This is used by Outlook plugin, when saving an attachment.
        /// </summary>
        /// <param name="createTransientActivityLogRecordJson"><see cref="CreateTransientActivityLogRecordJson"/></param>
        public async Task<BulkOperationResultJson> AddNotificationV30Async(CreateTransientActivityLogRecordJson createTransientActivityLogRecordJson)
        {
            var apiPath = @"/transient/workspace/logAction";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, createTransientActivityLogRecordJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Submit a request for a different user-right than the one you currently have
        /// </summary>
        /// <param name="addTransientDocumentPermissionRequestJson"><see cref="AddTransientDocumentPermissionRequestJson"/></param>
        public BulkOperationResultJson AddTransientDocumentPermissionRequestV30(AddTransientDocumentPermissionRequestJson addTransientDocumentPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/add";

            // The document and folder permission requests go to separate paths (documents/...
            // against folder/...), so the two methods cannot share a request type or route.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, addTransientDocumentPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Submit a request for a different user-right than the one you currently have
        /// </summary>
        /// <param name="addTransientDocumentPermissionRequestJson"><see cref="AddTransientDocumentPermissionRequestJson"/></param>
        public async Task<BulkOperationResultJson> AddTransientDocumentPermissionRequestV30Async(AddTransientDocumentPermissionRequestJson addTransientDocumentPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/add";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, addTransientDocumentPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Submit a transient folder permission request
        /// </summary>
        /// <param name="addTransientFolderPermissionRequestJson"><see cref="AddTransientFolderPermissionRequestJson"/></param>
        public BulkOperationResultJson AddTransientFolderPermissionRequestV30(AddTransientFolderPermissionRequestJson addTransientFolderPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/add";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, addTransientFolderPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Submit a transient folder permission request
        /// </summary>
        /// <param name="addTransientFolderPermissionRequestJson"><see cref="AddTransientFolderPermissionRequestJson"/></param>
        public async Task<BulkOperationResultJson> AddTransientFolderPermissionRequestV30Async(AddTransientFolderPermissionRequestJson addTransientFolderPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/add";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, addTransientFolderPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Cancels the pre upload operation status
        /// </summary>
        /// <param name="documentGuid">-</param>
        /// <param name="documentName"></param>
        public string CancelUploadDocumentByPostV30(string documentGuid, string roomId, string documentName, string fileName)
        {
            // roomId and documentGuid are concatenated into the path as they are, with no URL
            // encoding. A value containing '/' or '?' changes the route, and a null concatenates
            // as an empty string, which gives an empty path segment.
            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/cancelupload";

            // The keys must match the server's form field names exactly. A collection initializer
            // that repeats a key throws ArgumentException when the dictionary is built.
            var apiParams = new Dictionary<string, object>{
{@"documentName",@documentName},
{@"fileName",@fileName}
};

            // The body argument is null and the content type is multipart form data, so
            // documentName and fileName travel as form parts rather than JSON.
            var apiResult = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, apiPath, null, Constants.MultipartFormData, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// Cancels the pre upload operation status
        /// </summary>
        /// <param name="documentGuid">-</param>
        /// <param name="documentName"></param>
        public async Task<string> CancelUploadDocumentByPostV30Async(string documentGuid, string roomId, string documentName, string fileName)
        {
            // The path is built the same way as in the synchronous version, so the two must be
            // kept in step if the route changes.
            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/cancelupload";

            var apiParams = new Dictionary<string, object>{
{@"documentName",@documentName},
{@"fileName",@fileName}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, apiPath, null, Constants.MultipartFormData, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Updates the transient entity permissions, By default, the API resets all entity permissions to their 'default' (set) level. A use can provide an alternative Json you can pass within the body of the POST request to select [ADMIN, PREVIEW, and DOWNLOAD] for documents; [ADMIN, MANAGE, VIEW, CONTRIBUTE, and DOWNLOAD] for folders and rooms.
        /// In addition to updating entity permissions you can also set workspace default permission, indicating if entities in the room will be shared using the settings you have just assigned.
        /// </summary>
        /// <param name="changeEntitiesTransientJson"><see cref="ChangeEntitiesTransientJson"/></param>
        public BulkOperationResultJson ChangeDefaultPermissionsBulkV30(ChangeEntitiesTransientJson changeEntitiesTransientJson)
        {
            // Per the summary, sending this without explicit permissions resets entities to their
            // default level, so an empty permission set is not a no-op.
            var apiPath = @"/transient/workspace/entities/permissions/change";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, changeEntitiesTransientJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Updates the transient entity permissions, By default, the API resets all entity permissions to their 'default' (set) level. A use can provide an alternative Json you can pass within the body of the POST request to select [ADMIN, PREVIEW, and DOWNLOAD] for documents; [ADMIN, MANAGE, VIEW, CONTRIBUTE, and DOWNLOAD] for folders and rooms.
        /// In addition to updating entity permissions you can also set workspace default permission, indicating if entities in the room will be shared using the settings you have just assigned.
        /// </summary>
        /// <param name="changeEntitiesTransientJson"><see cref="ChangeEntitiesTransientJson"/></param>
        public async Task<BulkOperationResultJson> ChangeDefaultPermissionsBulkV30Async(ChangeEntitiesTransientJson changeEntitiesTransientJson)
        {
            var apiPath = @"/transient/workspace/entities/permissions/change";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, changeEntitiesTransientJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Checks if Box Access token is available
        /// </summary>
        /// <param name="externalRepositoryGuidJson"><see cref="ExternalRepositoryGuidJson"/></param>
        public CheckBoxAccessTokenResultJson CheckForBoxAccessTokenV30(ExternalRepositoryGuidJson externalRepositoryGuidJson)
        {
            // The Box and Dropbox token checks use separate paths and request types
            // (ExternalRepositoryGuidJson against GetDropboxWorkspaceJson), even though both only
            // ask whether a token exists.
            var apiPath = @"/transient/workspace/hasBoxAccessToken";

            var apiResult = m_ApiRunner.SendAPIRequest<CheckBoxAccessTokenResultJson>(RequestMethod.POST, apiPath, externalRepositoryGuidJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Checks if Box Access token is available
        /// </summary>
        /// <param name="externalRepositoryGuidJson"><see cref="ExternalRepositoryGuidJson"/></param>
        public async Task<CheckBoxAccessTokenResultJson> CheckForBoxAccessTokenV30Async(ExternalRepositoryGuidJson externalRepositoryGuidJson)
        {
            var apiPath = @"/transient/workspace/hasBoxAccessToken";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<CheckBoxAccessTokenResultJson>(RequestMethod.POST, apiPath, externalRepositoryGuidJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Check if a Dropbox workspace has credentials
        /// </summary>
        /// <param name="getDropboxWorkspaceJson"><see cref="GetDropboxWorkspaceJson"/></param>
        public CheckDropboxAccessTokenResultJson CheckForCredentialV30(GetDropboxWorkspaceJson getDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/hasDropboxAccessToken";

            var apiResult = m_ApiRunner.SendAPIRequest<CheckDropboxAccessTokenResultJson>(RequestMethod.POST, apiPath, getDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Check if a Dropbox workspace has credentials
        /// </summary>
        /// <param name="getDropboxWorkspaceJson"><see cref="GetDropboxWorkspaceJson"/></param>
        public async Task<CheckDropboxAccessTokenResultJson> CheckForCredentialV30Async(GetDropboxWorkspaceJson getDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/hasDropboxAccessToken";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<CheckDropboxAccessTokenResultJson>(RequestMethod.POST, apiPath, getDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Copies documents and folders from rooms to Exchange. Returns the operation transaction ID.
        /// </summary>
        /// <param name="copyTransientDocumentToExchangeAsyncJson"><see cref="CopyTransientDocumentToExchangeAsyncJson"/></param>
        /// <returns>a <see cref="TransientDocumentsTransactionResultJson"/> with all the documents and folders copies in the job and the transaction ID used to track the copy operations.</returns>
        public TransientDocumentsTransactionResultJson CopyDocumentsFromRoomsToExchangeAsyncV30(CopyTransientDocumentToExchangeAsyncJson copyTransientDocumentToExchangeAsyncJson)
        {
            var apiPath = @"/transient/workspace/copy/exchange/async";

            // The "async" in the path refers to the server-side job. This call itself is
            // synchronous and returns only the transaction ID used for tracking, not the finished
            // copy.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientDocumentsTransactionResultJson>(RequestMethod.POST, apiPath, copyTransientDocumentToExchangeAsyncJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Copies documents and folders from rooms to Exchange. Returns the operation transaction ID.
        /// </summary>
        /// <param name="copyTransientDocumentToExchangeAsyncJson"><see cref="CopyTransientDocumentToExchangeAsyncJson"/></param>
        /// <returns>a <see cref="TransientDocumentsTransactionResultJson"/> with all the documents and folders copies in the job and the transaction ID used to track the copy operations.</returns>
        public async Task<TransientDocumentsTransactionResultJson> CopyDocumentsFromRoomsToExchangeAsyncV30Async(CopyTransientDocumentToExchangeAsyncJson copyTransientDocumentToExchangeAsyncJson)
        {
            var apiPath = @"/transient/workspace/copy/exchange/async";

            // The name ends in AsyncAsync because the server operation is asynchronous and this is
            // also the task-returning client wrapper.
            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientDocumentsTransactionResultJson>(RequestMethod.POST, apiPath, copyTransientDocumentToExchangeAsyncJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method creates a new dropbox workspace.
        /// </summary>
        /// <param name="createDropboxWorkspaceJson"><see cref="CreateDropboxWorkspaceJson"/></param>
        /// <returns>a <see cref="TransientWorkspaceJson"/> with all the relevant properties of the newly created Dropbox workspace</returns>
        public TransientWorkspaceJson CreateDropboxWorkspaceV30(CreateDropboxWorkspaceJson createDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/createDropboxWorkspace";

            // A Dropbox workspace is created through its own path but returns the same
            // TransientWorkspaceJson as CreateRoomV30.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientWorkspaceJson>(RequestMethod.POST, apiPath, createDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method asynchronously creates a new dropbox workspace.
        /// </summary>
        /// <param name="createDropboxWorkspaceJson"><see cref="CreateDropboxWorkspaceJson"/></param>
        /// <returns>a <see cref="TransientWorkspaceJson"/> with all the relevant properties of the newly created Dropbox workspace</returns>
        public async Task<TransientWorkspaceJson> CreateDropboxWorkspaceV30Async(CreateDropboxWorkspaceJson createDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/createDropboxWorkspace";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientWorkspaceJson>(RequestMethod.POST, apiPath, createDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Creates a new Folder inside a room.
        /// </summary>
        /// <param name="createTransientFolderJson"><see cref="CreateTransientFolderJson"/></param>
        /// <returns>a <see cref="TransientFolderJson"/> with all received folder data</returns>
        public TransientFolderJson CreateFolderV30(CreateTransientFolderJson createTransientFolderJson)
        {
            var apiPath = @"/transient/workspace/folder/create";

            var apiResult = m_ApiRunner.SendAPIRequest<TransientFolderJson>(RequestMethod.POST, apiPath, createTransientFolderJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Creates a new Folder inside a room.
        /// </summary>
        /// <param name="createTransientFolderJson"><see cref="CreateTransientFolderJson"/></param>
        /// <returns>a <see cref="TransientFolderJson"/> with all received folder data</returns>
        public async Task<TransientFolderJson> CreateFolderV30Async(CreateTransientFolderJson createTransientFolderJson)
        {
            var apiPath = @"/transient/workspace/folder/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientFolderJson>(RequestMethod.POST, apiPath, createTransientFolderJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This REST API is used to create a comment
        /// </summary>
        /// <param name="createNewTransientCommentJson"><see cref="CreateNewTransientCommentJson"/></param>
        /// <returns>a <see cref="CreateNewTransientCommentResultJson"/> with the new comment ID and a detailed list of comment creation fails if any.</returns>
        public CreateNewTransientCommentResultJson CreateNewCommentV30(CreateNewTransientCommentJson createNewTransientCommentJson)
        {
            var apiPath = @"/transient/workspace/comment/create";

            // The result carries per-comment failures, so a returned object does not mean every
            // comment was created.
            var apiResult = m_ApiRunner.SendAPIRequest<CreateNewTransientCommentResultJson>(RequestMethod.POST, apiPath, createNewTransientCommentJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This REST API is used to create a comment
        /// </summary>
        /// <param name="createNewTransientCommentJson"><see cref="CreateNewTransientCommentJson"/></param>
        /// <returns>a <see cref="CreateNewTransientCommentResultJson"/> with the new comment ID and a detailed list of comment creation fails if any.</returns>
        public async Task<CreateNewTransientCommentResultJson> CreateNewCommentV30Async(CreateNewTransientCommentJson createNewTransientCommentJson)
        {
            var apiPath = @"/transient/workspace/comment/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<CreateNewTransientCommentResultJson>(RequestMethod.POST, apiPath, createNewTransientCommentJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Checks for document by path. If document exists, its permissions are returned, otherwise a new document with the permissions is created.
        /// </summary>
        /// <param name="createNewTransientDocumentJson"><see cref="CreateNewTransientDocumentJson"/></param>
        public SubmitIfNewTransientDocumentJson CreateNewTransientDocumentV30(CreateNewTransientDocumentJson createNewTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/document/new/create";

            // Per the summary, this both looks up and creates: an existing document at the path is
            // returned with its permissions instead of causing an error.
            var apiResult = m_ApiRunner.SendAPIRequest<SubmitIfNewTransientDocumentJson>(RequestMethod.POST, apiPath, createNewTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Checks for document by path. If document exists, its permissions are returned, otherwise a new document with the permissions is created.
        /// </summary>
        /// <param name="createNewTransientDocumentJson"><see cref="CreateNewTransientDocumentJson"/></param>
        public async Task<SubmitIfNewTransientDocumentJson> CreateNewTransientDocumentV30Async(CreateNewTransientDocumentJson createNewTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/document/new/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<SubmitIfNewTransientDocumentJson>(RequestMethod.POST, apiPath, createNewTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method creates a new room.
        /// </summary>
        /// <param name="createTransientWorkspaceJson"><see cref="CreateTransientWorkspaceJson"/></param>
        /// <returns>a <see cref="TransientWorkspaceJson"/> with all the relevant properties of the newly created room</returns>
        public TransientWorkspaceJson CreateRoomV30(CreateTransientWorkspaceJson createTransientWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/create";

            var apiResult = m_ApiRunner.SendAPIRequest<TransientWorkspaceJson>(RequestMethod.POST, apiPath, createTransientWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method asynchronously creates a new room.
        /// </summary>
        /// <param name="createTransientWorkspaceJson"><see cref="CreateTransientWorkspaceJson"/></param>
        /// <returns>a <see cref="TransientWorkspaceJson"/> with all the relevant properties of the newly created room</returns>
        public async Task<TransientWorkspaceJson> CreateRoomV30Async(CreateTransientWorkspaceJson createTransientWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientWorkspaceJson>(RequestMethod.POST, apiPath, createTransientWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Delete a comment
        /// </summary>
        /// <param name="deleteTransientCommentJson"><see cref="DeleteTransientCommentJson"/></param>
        public BulkOperationResultJson DeleteCommentV30(DeleteTransientCommentJson deleteTransientCommentJson)
        {
            var apiPath = @"/transient/workspace/comment/delete";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientCommentJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Delete a comment
        /// </summary>
        /// <param name="deleteTransientCommentJson"><see cref="DeleteTransientCommentJson"/></param>
        public async Task<BulkOperationResultJson> DeleteCommentV30Async(DeleteTransientCommentJson deleteTransientCommentJson)
        {
            var apiPath = @"/transient/workspace/comment/delete";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientCommentJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to delete documents or folders Json received.
        /// </summary>
        /// <param name="deleteTransientDocumentsAndFoldersJson"><see cref="DeleteTransientDocumentsAndFoldersJson"/></param>
        public BulkOperationResultJson DeleteDocumentsAndFoldersV30(DeleteTransientDocumentsAndFoldersJson deleteTransientDocumentsAndFoldersJson)
        {
            var apiPath = @"/transient/workspace/documents/delete";

            // Documents and folders are deleted in one bulk request, and the partial failures are
            // reported in the result.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientDocumentsAndFoldersJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to delete documents or folders Json received.
        /// </summary>
        /// <param name="deleteTransientDocumentsAndFoldersJson"><see cref="DeleteTransientDocumentsAndFoldersJson"/></param>
        public async Task<BulkOperationResultJson> DeleteDocumentsAndFoldersV30Async(DeleteTransientDocumentsAndFoldersJson deleteTransientDocumentsAndFoldersJson)
        {
            var apiPath = @"/transient/workspace/documents/delete";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientDocumentsAndFoldersJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Removes a room.
        /// </summary>
        /// <param name="deleteTransientWorkspaceJson"><see cref="DeleteTransientWorkspaceJson"/></param>
        public BulkOperationResultJson DeleteRoomV30(DeleteTransientWorkspaceJson deleteTransientWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/delete";

            // The room delete is a POST with a JSON body, not an HTTP DELETE, like every other
            // write in this class.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Removes a room.
        /// </summary>
        /// <param name="deleteTransientWorkspaceJson"><see cref="DeleteTransientWorkspaceJson"/></param>
        public async Task<BulkOperationResultJson> DeleteRoomV30Async(DeleteTransientWorkspaceJson deleteTransientWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/delete";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Deletes a document's custom user annotations
        /// </summary>
        /// <param name="deleteTransientDocumentAnnotationsJson"><see cref="DeleteTransientDocumentAnnotationsJson"/></param>
        public BulkOperationResultJson DeleteUserDocumentAnnotationV30(DeleteTransientDocumentAnnotationsJson deleteTransientDocumentAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/document/annotations/delete";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientDocumentAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Deletes a document's custom user annotations
        /// </summary>
        /// <param name="deleteTransientDocumentAnnotationsJson"><see cref="DeleteTransientDocumentAnnotationsJson"/></param>
        public async Task<BulkOperationResultJson> DeleteUserDocumentAnnotationV30Async(DeleteTransientDocumentAnnotationsJson deleteTransientDocumentAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/document/annotations/delete";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, deleteTransientDocumentAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Informs the cloud that the document is uploaded from post request
        /// </summary>
        /// <param name="documentGuid">-</param>
        public BulkOperationResultJson DocumentUploadCompleteV30(string documentGuid, string roomId)
        {
            // This must be called after the upload calls for the same roomId and documentGuid,
            // because it marks the document's upload as complete.
            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/upload/completed";

            // No body is sent; the path alone identifies the document.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Informs the cloud that the document is uploaded from post request
        /// </summary>
        /// <param name="documentGuid">-</param>
        public async Task<BulkOperationResultJson> DocumentUploadCompleteV30Async(string documentGuid, string roomId)
        {
            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/upload/completed";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method downloads the user's original transient document annotations file.
        /// </summary>
        /// <param name="path">The relative path of the document within the workspace.</param>
        /// <param name="user">The name of the user</param>
        /// <param name="workspaceGuid">The workspace ID of the requested document.</param>
        /// <returns>A stream representing the document's original annotations file.</returns>
        public Stream DownloadDocumentAnnotationsOriginalV30(string path, string user, string workspaceGuid)
        {
            var apiPath = @"/transient/workspace/document/annotations/original";

            // These three values are sent URL-encoded in a form body, not as JSON, so a null value
            // depends on how the runner encodes it.
            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"user",@user},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// This method asynchronously downloads the user's original transient document annotations file.
        /// </summary>
        /// <param name="path">The relative path of the document within the workspace.</param>
        /// <param name="user">The name of the user</param>
        /// <param name="workspaceGuid">The workspace ID of the requested document.</param>
        /// <returns>A stream representing the document's original annotations file.</returns>
        public async Task<Stream> DownloadDocumentAnnotationsOriginalV30Async(string path, string user, string workspaceGuid)
        {
            var apiPath = @"/transient/workspace/document/annotations/original";

            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"user",@user},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method downloads Documents but the client sends the request as an HTTP Form Parameters.
        /// </summary>
        /// <param name="documentPaths">List of documents to download.</param>
        /// <param name="downloadType">Enum values: WA_ORIGINAL or MAX_ALLOWED</param>
        /// <param name="folderPaths">List of folders to download.</param>
        /// <param name="wdUniqueDownloadKey">This parameter is used for the WDDownload Control.</param>
        /// <param name="workspaceUuid">The workspace ID of the requested document.</param>
        public Stream DownloadDocumentsFormV30(HashSet<string> documentPaths, HashSet<string> folderPaths, string wdUniqueDownloadKey, string workspaceUuid, string downloadType = "MAX_ALLOWED")
        {
            var apiPath = @"/transient/workspace/download/documents.zip";

            // The HashSet values remove duplicate paths before sending. How a set is written into
            // a URL-encoded form is left to the runner.
            var apiParams = new Dictionary<string, object>{
{@"documentPaths",@documentPaths},
{@"downloadType",@downloadType},
{@"folderPaths",@folderPaths},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceUuid",@workspaceUuid}
};

            // The path ends in documents.zip, and the stream returned is the archive of all
            // requested documents and folders.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// This method downloads Documents but the client sends the request as an HTTP Form Parameters.
        /// </summary>
        /// <param name="documentPaths">List of documents to download.</param>
        /// <param name="downloadType">Enum values: WA_ORIGINAL or MAX_ALLOWED</param>
        /// <param name="folderPaths">List of folders to download.</param>
        /// <param name="wdUniqueDownloadKey">This parameter is used for the WDDownload Control.</param>
        /// <param name="workspaceUuid">The workspace ID of the requested document.</param>
        public async Task<Stream> DownloadDocumentsFormV30Async(HashSet<string> documentPaths, HashSet<string> folderPaths, string wdUniqueDownloadKey, string workspaceUuid, string downloadType = "MAX_ALLOWED")
        {
            // The default downloadType of MAX_ALLOWED is applied here and in the synchronous
            // version separately, so a change to one default must be made in both.
            var apiPath = @"/transient/workspace/download/documents.zip";

            var apiParams = new Dictionary<string, object>{
{@"documentPaths",@documentPaths},
{@"downloadType",@downloadType},
{@"folderPaths",@folderPaths},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceUuid",@workspaceUuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download an encrypted original file
        /// </summary>
        /// <param name="downloadEncryptedTransientDocumentJson"><see cref="DownloadEncryptedTransientDocumentJson"/></param>
        /// <returns>a stream representing the encrypted document</returns>
        public Stream DownloadEncryptedDocumentV30(DownloadEncryptedTransientDocumentJson downloadEncryptedTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/download/encrypted";

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadEncryptedTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download an encrypted original file
        /// </summary>
        /// <param name="downloadEncryptedTransientDocumentJson"><see cref="DownloadEncryptedTransientDocumentJson"/></param>
        /// <returns>a stream representing the encrypted document</returns>
        public async Task<Stream> DownloadEncryptedDocumentV30Async(DownloadEncryptedTransientDocumentJson downloadEncryptedTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/download/encrypted";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadEncryptedTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Downloads the original document from the cloud.
        /// </summary>
        /// <param name="downloadType">-</param>
        /// <param name="forceWatermarks">RM/RightFax (boolean): default true, BITGLASS (boolean)</param>
        /// <param name="workspaceGuid">-</param>
        public Stream DownloadOriginalV30(string workspaceGuid, string documentPath, string downloadType = "ORIGINAL", string forceWatermarks = "false")
        {
            // workspaceGuid becomes a path segment without encoding, while documentPath is passed
            // as a parameter.
            var apiPath = @"/transient/workspace/" + workspaceGuid + "/download";

            // forceWatermarks is a string here ("false"), whereas DownloadSingleDocumentForWebV30
            // takes a bool, so callers of this method pass text.
            var apiParams = new Dictionary<string, object>{
{@"documentPath",@documentPath},
{@"downloadType",@downloadType},
{@"forceWatermarks",@forceWatermarks}
};

            // This is the only GET download. Its parameters go in the argument after the null, not
            // in the slot the POST form methods use, so moving them would change how they are
            // sent.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0, null, apiParams);
            return apiResult;


        }


        /// <summary>
        /// Downloads the original document from the cloud.
        /// </summary>
        /// <param name="downloadType">-</param>
        /// <param name="forceWatermarks">RM/RightFax (boolean): default true, BITGLASS (boolean)</param>
        /// <param name="workspaceGuid">-</param>
        public async Task<Stream> DownloadOriginalV30Async(string workspaceGuid, string documentPath, string downloadType = "ORIGINAL", string forceWatermarks = "false")
        {
            var apiPath = @"/transient/workspace/" + workspaceGuid + "/download";

            var apiParams = new Dictionary<string, object>{
{@"documentPath",@documentPath},
{@"downloadType",@downloadType},
{@"forceWatermarks",@forceWatermarks}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0, null, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForAndroidJson"><see cref="DownloadTransientPdfForAndroidJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public Stream DownloadProtectedPdfForAndroidV30(DownloadTransientPdfForAndroidJson downloadTransientPdfForAndroidJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/android";

            // The four PDF methods (android, gallavia, iPhone, mac) differ only in path segment
            // and request type. Note that "iPhone" is mixed case, and the path is sent exactly as
            // written.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForAndroidJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForAndroidJson"><see cref="DownloadTransientPdfForAndroidJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public async Task<Stream> DownloadProtectedPdfForAndroidV30Async(DownloadTransientPdfForAndroidJson downloadTransientPdfForAndroidJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/android";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForAndroidJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForGallaviaJson"><see cref="DownloadTransientPdfForGallaviaJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public Stream DownloadProtectedPdfForGallaviaV30(DownloadTransientPdfForGallaviaJson downloadTransientPdfForGallaviaJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/gallavia";

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForGallaviaJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForGallaviaJson"><see cref="DownloadTransientPdfForGallaviaJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public async Task<Stream> DownloadProtectedPdfForGallaviaV30Async(DownloadTransientPdfForGallaviaJson downloadTransientPdfForGallaviaJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/gallavia";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForGallaviaJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForIphoneJson"><see cref="DownloadTransientPdfForIphoneJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public Stream DownloadProtectedPdfForIphoneV30(DownloadTransientPdfForIphoneJson downloadTransientPdfForIphoneJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/iPhone";

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForIphoneJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForIphoneJson"><see cref="DownloadTransientPdfForIphoneJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public async Task<Stream> DownloadProtectedPdfForIphoneV30Async(DownloadTransientPdfForIphoneJson downloadTransientPdfForIphoneJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/iPhone";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForIphoneJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForMacJson"><see cref="DownloadTransientPdfForMacJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public Stream DownloadProtectedPdfForMacV30(DownloadTransientPdfForMacJson downloadTransientPdfForMacJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/mac";

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForMacJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to download a transient protected document that is converted to PDF format.
        /// </summary>
        /// <param name="downloadTransientPdfForMacJson"><see cref="DownloadTransientPdfForMacJson"/></param>
        /// <returns>A stream representing the protected document converted to PDF format</returns>
        public async Task<Stream> DownloadProtectedPdfForMacV30Async(DownloadTransientPdfForMacJson downloadTransientPdfForMacJson)
        {
            var apiPath = @"/transient/workspace/download/PDF/mac";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadTransientPdfForMacJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method downloads a document but the client sends the request as an HTTP Form Parameters.
        /// </summary>
        /// <param name="downloadType">Enum values WA_ORIGINAL or MAX_ALLOWED</param>
        /// <param name="forceWatermarks">RM/RightFax (boolean): default true, BITGLASS (boolean)</param>
        /// <param name="wdUniqueDownloadKey">This parameter is used for the WDDownload Control.</param>
        /// <param name="workspaceUuid">The workspace ID of the requested document.</param>
        public Stream DownloadSingleDocumentForWebV30(string documentPath, string downloadType, string wdUniqueDownloadKey, string workspaceUuid, bool forceWatermarks = false)
        {
            var apiPath = @"/transient/workspace/documents/downloadForWeb";

            // forceWatermarks is a bool here but a string in DownloadOriginalV30, so the runner
            // receives different types for the same field name.
            var apiParams = new Dictionary<string, object>{
{@"documentPath",@documentPath},
{@"downloadType",@downloadType},
{@"forceWatermarks",@forceWatermarks},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceUuid",@workspaceUuid}
};

            // This overload sends form fields; the JSON overload below posts to the same
            // downloadForWeb path, and the server is expected to accept both encodings.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// This method downloads a document but the client sends the request as an HTTP Form Parameters.
        /// </summary>
        /// <param name="downloadType">Enum values WA_ORIGINAL or MAX_ALLOWED</param>
        /// <param name="forceWatermarks">RM/RightFax (boolean): default true, BITGLASS (boolean)</param>
        /// <param name="wdUniqueDownloadKey">This parameter is used for the WDDownload Control.</param>
        /// <param name="workspaceUuid">The workspace ID of the requested document.</param>
        public async Task<Stream> DownloadSingleDocumentForWebV30Async(string documentPath, string downloadType, string wdUniqueDownloadKey, string workspaceUuid, bool forceWatermarks = false)
        {
            var apiPath = @"/transient/workspace/documents/downloadForWeb";

            var apiParams = new Dictionary<string, object>{
{@"documentPath",@documentPath},
{@"downloadType",@downloadType},
{@"forceWatermarks",@forceWatermarks},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceUuid",@workspaceUuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method downloads a document but the request sent is a JSON (used mainly for WD)
        /// </summary>
        /// <param name="downloadSingleTransientDocumentForWebJson"><see cref="DownloadSingleTransientDocumentForWebJson"/></param>
        /// <returns>A stream representing the requested document</returns>
        public Stream DownloadSingleDocumentForWebV30(DownloadSingleTransientDocumentForWebJson downloadSingleTransientDocumentForWebJson)
        {
            var apiPath = @"/transient/workspace/documents/downloadForWeb";

            // This has the same path as the form overload above. Overload resolution picks this
            // one whenever a DownloadSingleTransientDocumentForWebJson is passed.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadSingleTransientDocumentForWebJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method downloads a document but the request sent is a JSON (used mainly for WD)
        /// </summary>
        /// <param name="downloadSingleTransientDocumentForWebJson"><see cref="DownloadSingleTransientDocumentForWebJson"/></param>
        /// <returns>A stream representing the requested document</returns>
        public async Task<Stream> DownloadSingleDocumentForWebV30Async(DownloadSingleTransientDocumentForWebJson downloadSingleTransientDocumentForWebJson)
        {
            var apiPath = @"/transient/workspace/documents/downloadForWeb";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadSingleTransientDocumentForWebJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Downloads a single transient document
        /// </summary>
        /// <param name="downloadSingleTransientDocumentJson"><see cref="DownloadSingleTransientDocumentJson"/></param>
        /// <returns>A stream representing the requested document</returns>
        public Stream DownloadSingleDocumentV30(DownloadSingleTransientDocumentJson downloadSingleTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/documents/download";

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, downloadSingleTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Asynchronously downloads a single transient document
        /// </summary>
        /// <param name="downloadSingleTransientDocumentJson"><see cref="DownloadSingleTransientDocumentJson"/></param>
        /// <returns>A stream representing the requested document</returns>
        public async Task<Stream> DownloadSingleDocumentV30Async(DownloadSingleTransientDocumentJson downloadSingleTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/documents/download";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, downloadSingleTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Downloads a document's custom user annotations, in Word Document file format.
        /// </summary>
        /// <param name="path">-</param>
        /// <param name="userAddress">-</param>
        /// <param name="wdUniqueDownloadKey">-</param>
        /// <param name="workspaceGuid">-</param>
        public Stream DownloadUserDocumentAnnotationsInDocFormForWebV30(string path, string userAddress, string wdUniqueDownloadKey, string workspaceGuid)
        {
            var apiPath = @"/transient/workspace/annotations/downloadInDocForWeb";

            // The user is identified by userAddress here, while
            // DownloadDocumentAnnotationsOriginalV30 uses a field named user. The key names are
            // server fields and are not interchangeable.
            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"userAddress",@userAddress},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// Downloads a document's custom user annotations, in Word Document file format.
        /// </summary>
        /// <param name="path">-</param>
        /// <param name="userAddress">-</param>
        /// <param name="wdUniqueDownloadKey">-</param>
        /// <param name="workspaceGuid">-</param>
        public async Task<Stream> DownloadUserDocumentAnnotationsInDocFormForWebV30Async(string path, string userAddress, string wdUniqueDownloadKey, string workspaceGuid)
        {
            var apiPath = @"/transient/workspace/annotations/downloadInDocForWeb";

            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"userAddress",@userAddress},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Downloads multiple users annotations in a ZIP file
        /// </summary>
        /// <param name="path">The document's path</param>
        /// <param name="userAddresses">The users</param>
        /// <param name="wdUniqueDownloadKey">A unique key</param>
        /// <param name="workspaceGuid">The room's ID</param>
        public Stream DownloadUserDocumentAnnotationsInDocFromV30(string path, HashSet<string> userAddresses, string wdUniqueDownloadKey, string workspaceGuid)
        {
            // downloadInDocZip and downloadInDocMultiple take identical parameters; only the path
            // decides the response format.
            var apiPath = @"/transient/workspace/annotations/downloadInDocZip";

            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"userAddresses",@userAddresses},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// Downloads multiple users annotations in a ZIP file
        /// </summary>
        /// <param name="path">The document's path</param>
        /// <param name="userAddresses">The users</param>
        /// <param name="wdUniqueDownloadKey">A unique key</param>
        /// <param name="workspaceGuid">The room's ID</param>
        public async Task<Stream> DownloadUserDocumentAnnotationsInDocFromV30Async(string path, HashSet<string> userAddresses, string wdUniqueDownloadKey, string workspaceGuid)
        {
            var apiPath = @"/transient/workspace/annotations/downloadInDocZip";

            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"userAddresses",@userAddresses},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Downloads multiple users annotations in a ZIP file
        /// </summary>
        /// <param name="path">The document's path</param>
        /// <param name="userAddresses">The users</param>
        /// <param name="wdUniqueDownloadKey">A unique key</param>
        /// <param name="workspaceGuid">The room's ID</param>
        public Stream DownloadUserDocumentAnnotationsInDocMultipleFromV30(string path, HashSet<string> userAddresses, string wdUniqueDownloadKey, string workspaceGuid)
        {
            // This has the same fields as the Zip variant above but a different path, so any
            // change to the parameter set must be made in both.
            var apiPath = @"/transient/workspace/annotations/downloadInDocMultiple";

            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"userAddresses",@userAddresses},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// Downloads multiple users annotations in a ZIP file
        /// </summary>
        /// <param name="path">The document's path</param>
        /// <param name="userAddresses">The users</param>
        /// <param name="wdUniqueDownloadKey">A unique key</param>
        /// <param name="workspaceGuid">The room's ID</param>
        public async Task<Stream> DownloadUserDocumentAnnotationsInDocMultipleFromV30Async(string path, HashSet<string> userAddresses, string wdUniqueDownloadKey, string workspaceGuid)
        {
            var apiPath = @"/transient/workspace/annotations/downloadInDocMultiple";

            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"userAddresses",@userAddresses},
{@"wdUniqueDownloadKey",@wdUniqueDownloadKey},
{@"workspaceGuid",@workspaceGuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Downloads a document's custom user annotations
        /// </summary>
        /// <param name="downloadTransientDocumentAnnotationsJson"><see cref="DownloadTransientDocumentAnnotationsJson"/></param>
        /// <returns>a <see cref="DocumentAnnotationsForUsersJson"/> with a list of all annotations layers and document versions available</returns>
        public DocumentAnnotationsForUsersJson DownloadUserDocumentAnnotationsV30(DownloadTransientDocumentAnnotationsJson downloadTransientDocumentAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/document/annotations/download";

            // Unlike the other annotation downloads, this one parses JSON into
            // DocumentAnnotationsForUsersJson instead of returning a raw stream.
            var apiResult = m_ApiRunner.SendAPIRequest<DocumentAnnotationsForUsersJson>(RequestMethod.POST, apiPath, downloadTransientDocumentAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Downloads a document's custom user annotations
        /// </summary>
        /// <param name="downloadTransientDocumentAnnotationsJson"><see cref="DownloadTransientDocumentAnnotationsJson"/></param>
        /// <returns>a <see cref="DocumentAnnotationsForUsersJson"/> with a list of all annotations layers and document versions available</returns>
        public async Task<DocumentAnnotationsForUsersJson> DownloadUserDocumentAnnotationsV30Async(DownloadTransientDocumentAnnotationsJson downloadTransientDocumentAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/document/annotations/download";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsForUsersJson>(RequestMethod.POST, apiPath, downloadTransientDocumentAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to edit the Download or forward settings,
        /// With or without watermarks (watermark settings only apply to Download.)
        /// </summary>
        /// <param name="transientEditFoldersAndDocumentsSettingsBulkJson"><see cref="TransientEditFoldersAndDocumentsSettingsBulkJson"/></param>
        /// <returns>bulk operation result of the edit settings request</returns>
        public BulkOperationResultJson EditFoldersAndDocumentsSettingsBulkV30(TransientEditFoldersAndDocumentsSettingsBulkJson transientEditFoldersAndDocumentsSettingsBulkJson)
        {
            var apiPath = @"/transient/workspace/folders/documents/settings/edit";

            // Per the summary, watermark settings in this request affect only downloads, not
            // forwarding.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientEditFoldersAndDocumentsSettingsBulkJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to edit the Download or forward settings,
        /// With or without watermarks (watermark settings only apply to Download.)
        /// </summary>
        /// <param name="transientEditFoldersAndDocumentsSettingsBulkJson"><see cref="TransientEditFoldersAndDocumentsSettingsBulkJson"/></param>
        /// <returns>bulk operation result of the edit settings request</returns>
        public async Task<BulkOperationResultJson> EditFoldersAndDocumentsSettingsBulkV30Async(TransientEditFoldersAndDocumentsSettingsBulkJson transientEditFoldersAndDocumentsSettingsBulkJson)
        {
            var apiPath = @"/transient/workspace/folders/documents/settings/edit";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientEditFoldersAndDocumentsSettingsBulkJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export room's activity history of selected workspaces
        /// and that were active within the range of the provided dates.
        /// </summary>
        /// <param name="exportActivityHistoryForTransientRoomsJson"><see cref="ExportActivityHistoryForTransientRoomsJson"/></param>
        /// <returns>a csv file of room's activity history</returns>
        public Stream ExportActivityHistoryForRoomsV30(ExportActivityHistoryForTransientRoomsJson exportActivityHistoryForTransientRoomsJson)
        {
            var apiPath = @"/transient/workspace/activityHistory/csv/create";

            // The server returns CSV, so the result is read as a stream and not deserialized.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, exportActivityHistoryForTransientRoomsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export room's activity history of selected workspaces
        /// and that were active within the range of the provided dates.
        /// </summary>
        /// <param name="exportActivityHistoryForTransientRoomsJson"><see cref="ExportActivityHistoryForTransientRoomsJson"/></param>
        /// <returns>a csv file of room's activity history</returns>
        public async Task<Stream> ExportActivityHistoryForRoomsV30Async(ExportActivityHistoryForTransientRoomsJson exportActivityHistoryForTransientRoomsJson)
        {
            var apiPath = @"/transient/workspace/activityHistory/csv/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, exportActivityHistoryForTransientRoomsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export document's activity log of a specific document.
        /// </summary>
        /// <param name="getTransientDocumentActivityLogRequestJson"><see cref="GetTransientDocumentActivityLogRequestJson"/></param>
        /// <returns>a csv file of the required document's activity log</returns>
        public Stream ExportActivityLogV30(GetTransientDocumentActivityLogRequestJson getTransientDocumentActivityLogRequestJson)
        {
            var apiPath = @"/transient/workspace/activityLog/csv/create";

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, getTransientDocumentActivityLogRequestJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export document's activity log of a specific document.
        /// </summary>
        /// <param name="getTransientDocumentActivityLogRequestJson"><see cref="GetTransientDocumentActivityLogRequestJson"/></param>
        /// <returns>a csv file of the required document's activity log</returns>
        public async Task<Stream> ExportActivityLogV30Async(GetTransientDocumentActivityLogRequestJson getTransientDocumentActivityLogRequestJson)
        {
            var apiPath = @"/transient/workspace/activityLog/csv/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, getTransientDocumentActivityLogRequestJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export user's activity log history by email subscription.
        /// </summary>
        /// <param name="exportSpecificUsersTransientActivityHistoryByMailJson"><see cref="ExportSpecificUsersTransientActivityHistoryByMailJson"/></param>
        /// <returns>bulk operation result of the export user's activity history by mail result</returns>
        public BulkOperationResultJson ExportSpecificUsersActivityHistoryByMailV30(ExportSpecificUsersTransientActivityHistoryByMailJson exportSpecificUsersTransientActivityHistoryByMailJson)
        {
            var apiPath = @"/transient/workspace/users/activityHistory/allProducts/csv/exportByMail";

            // The export is delivered by mail, so only a bulk status comes back, not the CSV.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, exportSpecificUsersTransientActivityHistoryByMailJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export user's activity log history by email subscription.
        /// </summary>
        /// <param name="exportSpecificUsersTransientActivityHistoryByMailJson"><see cref="ExportSpecificUsersTransientActivityHistoryByMailJson"/></param>
        /// <returns>bulk operation result of the export user's activity history by mail result</returns>
        public async Task<BulkOperationResultJson> ExportSpecificUsersActivityHistoryByMailV30Async(ExportSpecificUsersTransientActivityHistoryByMailJson exportSpecificUsersTransientActivityHistoryByMailJson)
        {
            var apiPath = @"/transient/workspace/users/activityHistory/allProducts/csv/exportByMail";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, exportSpecificUsersTransientActivityHistoryByMailJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export user's activity log history of selected users
        /// and that were active within the range of the provided dates.
        /// </summary>
        /// <param name="exportUsersTransientActivityHistoryJson"><see cref="ExportUsersTransientActivityHistoryJson"/></param>
        /// <returns>a csv file of user's activity history</returns>
        public Stream ExportUsersActivityHistoryV30(ExportUsersTransientActivityHistoryJson exportUsersTransientActivityHistoryJson)
        {
            var apiPath = @"/transient/workspace/users/activityHistory/allProducts/csv/create";

            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, exportUsersTransientActivityHistoryJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to export user's activity log history of selected users
        /// and that were active within the range of the provided dates.
        /// </summary>
        /// <param name="exportUsersTransientActivityHistoryJson"><see cref="ExportUsersTransientActivityHistoryJson"/></param>
        /// <returns>a csv file of user's activity history</returns>
        public async Task<Stream> ExportUsersActivityHistoryV30Async(ExportUsersTransientActivityHistoryJson exportUsersTransientActivityHistoryJson)
        {
            var apiPath = @"/transient/workspace/users/activityHistory/allProducts/csv/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, exportUsersTransientActivityHistoryJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Generates a new GUID
        /// </summary>
        /// <returns>a unique guid</returns>
        public GuidJson GenerateGuidV30()
        {
            var apiPath = @"/transient/workspace/guid/create";

            // The no-argument overload posts an empty body to guid/create. The overload below
            // posts to documents/guid/create, so the two are different endpoints, not one call
            // with an optional argument.
            var apiResult = m_ApiRunner.SendAPIRequest<GuidJson>(RequestMethod.POST, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Generates a new GUID
        /// </summary>
        /// <returns>a unique guid</returns>
        public async Task<GuidJson> GenerateGuidV30Async()
        {
            var apiPath = @"/transient/workspace/guid/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<GuidJson>(RequestMethod.POST, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method creates a GUID for the current transient document
        /// </summary>
        /// <param name="generateTransientDocumentGuidJson"><see cref="GenerateTransientDocumentGuidJson"/></param>
        /// <returns>a <see cref="GuidJson"/> with the newly generated GUID.</returns>
        public GuidJson GenerateGuidV30(GenerateTransientDocumentGuidJson generateTransientDocumentGuidJson)
        {
            var apiPath = @"/transient/workspace/documents/guid/create";

            var apiResult = m_ApiRunner.SendAPIRequest<GuidJson>(RequestMethod.POST, apiPath, generateTransientDocumentGuidJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method creates a GUID for the current transient document
        /// </summary>
        /// <param name="generateTransientDocumentGuidJson"><see cref="GenerateTransientDocumentGuidJson"/></param>
        /// <returns>a <see cref="GuidJson"/> with the newly generated GUID.</returns>
        public async Task<GuidJson> GenerateGuidV30Async(GenerateTransientDocumentGuidJson generateTransientDocumentGuidJson)
        {
            var apiPath = @"/transient/workspace/documents/guid/create";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<GuidJson>(RequestMethod.POST, apiPath, generateTransientDocumentGuidJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Exports a xls report with the provided documents activity logs
        /// </summary>
        /// <param name="lastActionPerUser">-</param>
        /// <param name="pageNumber">-</param>
        /// <param name="pageSize">-</param>
        public Stream GetActivityLogV30(string documentPath, string fromDate, string toDate, string workspaceUuid, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            var apiPath = @"/transient/workspace/activityLog/csv/export";

            // pageNumber defaults to 0, so the first page is page 0. With pageSize 100, page 2
            // covers records 200 to 299.
            var apiParams = new Dictionary<string, object>{
{@"documentPath",@documentPath},
{@"fromDate",@fromDate},
{@"lastActionPerUser",@lastActionPerUser},
{@"pageNumber",@pageNumber},
{@"pageSize",@pageSize},
{@"toDate",@toDate},
{@"workspaceUuid",@workspaceUuid}
};

            // This overload returns a CSV stream from activityLog/csv/export. The JSON overload
            // below returns paged records from activityLog, so the two are separate endpoints
            // despite the shared name.
            var apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// Exports a xls report with the provided documents activity logs
        /// </summary>
        /// <param name="lastActionPerUser">-</param>
        /// <param name="pageNumber">-</param>
        /// <param name="pageSize">-</param>
        public async Task<Stream> GetActivityLogV30Async(string documentPath, string fromDate, string toDate, string workspaceUuid, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            var apiPath = @"/transient/workspace/activityLog/csv/export";

            var apiParams = new Dictionary<string, object>{
{@"documentPath",@documentPath},
{@"fromDate",@fromDate},
{@"lastActionPerUser",@lastActionPerUser},
{@"pageNumber",@pageNumber},
{@"pageSize",@pageSize},
{@"toDate",@toDate},
{@"workspaceUuid",@workspaceUuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Gets a list of all the available workspace's activity log (in JSON)
        /// </summary>
        /// <param name="getTransientDocumentActivityLogRequestJson"><see cref="GetTransientDocumentActivityLogRequestJson"/></param>
        /// <returns>a collection of its activity log</returns>
        public PagingItemListJson<ActivityLogRecordJson> GetActivityLogV30(GetTransientDocumentActivityLogRequestJson getTransientDocumentActivityLogRequestJson)
        {
            var apiPath = @"/transient/workspace/activityLog";

            var apiResult = m_ApiRunner.SendAPIRequest<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, apiPath, getTransientDocumentActivityLogRequestJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Gets a list of all the available workspace's activity log (in JSON)
        /// </summary>
        /// <param name="getTransientDocumentActivityLogRequestJson"><see cref="GetTransientDocumentActivityLogRequestJson"/></param>
        /// <returns>a collection of its activity log</returns>
        public async Task<PagingItemListJson<ActivityLogRecordJson>> GetActivityLogV30Async(GetTransientDocumentActivityLogRequestJson getTransientDocumentActivityLogRequestJson)
        {
            var apiPath = @"/transient/workspace/activityLog";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, apiPath, getTransientDocumentActivityLogRequestJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method returns the Box OAuth parameters needed for the Box OAuth.
        /// </summary>
        public BoxOAuthParamsJson GetBoxOAuthParametersV30()
        {
            var apiPath = @"/transient/workspace/boxOauthParams";

            // This is a GET with no body and no parameters; the OAuth parameters depend only on
            // the session.
            var apiResult = m_ApiRunner.SendAPIRequest<BoxOAuthParamsJson>(RequestMethod.GET, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method returns the Box OAuth parameters needed for the Box OAuth.
        /// </summary>
        public async Task<BoxOAuthParamsJson> GetBoxOAuthParametersV30Async()
        {
            var apiPath = @"/transient/workspace/boxOauthParams";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BoxOAuthParamsJson>(RequestMethod.GET, apiPath, null, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This end point returns a document's information from a specified version.
        /// If latestVersion set to true, versionNumber should not be set.
        /// </summary>
        /// <param name="transientDocumentInfoJson"><see cref="TransientDocumentInfoJson"/></param>
        /// <returns>A <see cref="TransientDocumentJson"/> Json with most param about the document.</returns>
        public TransientDocumentJson GetDocumentInfoV30(TransientDocumentInfoJson transientDocumentInfoJson)
        {
            var apiPath = @"/transient/workspace/document/info";

            // Per the summary, set either latestVersion or versionNumber, not both.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientDocumentJson>(RequestMethod.POST, apiPath, transientDocumentInfoJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This end point returns a document's information from a specified version.
        /// If latestVersion set to true, versionNumber should not be set.
        /// </summary>
        /// <param name="transientDocumentInfoJson"><see cref="TransientDocumentInfoJson"/></param>
        /// <returns>A <see cref="TransientDocumentJson"/> Json with most param about the document.</returns>
        public async Task<TransientDocumentJson> GetDocumentInfoV30Async(TransientDocumentInfoJson transientDocumentInfoJson)
        {
            var apiPath = @"/transient/workspace/document/info";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientDocumentJson>(RequestMethod.POST, apiPath, transientDocumentInfoJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method returns the Dropbox OAuth parameters needed for the Dropbox OAuth.
        /// </summary>
        /// <param name="getDropboxWorkspaceJson"><see cref="GetDropboxWorkspaceJson"/></param>
        public DropboxOAuthParamsJson GetDropboxOAuthParametersV30(GetDropboxWorkspaceJson getDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/getDropboxOauthParams";

            // Unlike Box, the Dropbox OAuth parameters are fetched with a POST that names the
            // workspace.
            var apiResult = m_ApiRunner.SendAPIRequest<DropboxOAuthParamsJson>(RequestMethod.POST, apiPath, getDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method returns the Dropbox OAuth parameters needed for the Dropbox OAuth.
        /// </summary>
        /// <param name="getDropboxWorkspaceJson"><see cref="GetDropboxWorkspaceJson"/></param>
        public async Task<DropboxOAuthParamsJson> GetDropboxOAuthParametersV30Async(GetDropboxWorkspaceJson getDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/getDropboxOauthParams";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<DropboxOAuthParamsJson>(RequestMethod.POST, apiPath, getDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method gets one folder's info in transient way
        /// </summary>
        /// <param name="getTransientFolderInfoJson"><see cref="GetTransientFolderInfoJson"/></param>
        /// <returns>a <see cref="TransientFolderInfoResultJson"/> with all the relevant properties of the searched folders and the workspace information.</returns>
        public TransientFolderInfoResultJson GetFolderInfoV30(GetTransientFolderInfoJson getTransientFolderInfoJson)
        {
            var apiPath = @"/transient/workspace/folders/info/list";

            var apiResult = m_ApiRunner.SendAPIRequest<TransientFolderInfoResultJson>(RequestMethod.POST, apiPath, getTransientFolderInfoJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method gets one folder's info in transient way
        /// </summary>
        /// <param name="getTransientFolderInfoJson"><see cref="GetTransientFolderInfoJson"/></param>
        /// <returns>a <see cref="TransientFolderInfoResultJson"/> with all the relevant properties of the searched folders and the workspace information.</returns>
        public async Task<TransientFolderInfoResultJson> GetFolderInfoV30Async(GetTransientFolderInfoJson getTransientFolderInfoJson)
        {
            var apiPath = @"/transient/workspace/folders/info/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientFolderInfoResultJson>(RequestMethod.POST, apiPath, getTransientFolderInfoJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method gets one path's info
        /// </summary>
        /// <param name="getPathInfoJson"><see cref="GetPathInfoJson"/></param>
        /// <returns>a <see cref="TransientPathInfoJson"/> with info about a folder/document in a transient way.</returns>
        public TransientPathInfoJson GetPathInfoV30(GetPathInfoJson getPathInfoJson)
        {
            var apiPath = @"/transient/workspace/path/info/list";

            var apiResult = m_ApiRunner.SendAPIRequest<TransientPathInfoJson>(RequestMethod.POST, apiPath, getPathInfoJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method gets one path's info
        /// </summary>
        /// <param name="getPathInfoJson"><see cref="GetPathInfoJson"/></param>
        /// <returns>a <see cref="TransientPathInfoJson"/> with info about a folder/document in a transient way.</returns>
        public async Task<TransientPathInfoJson> GetPathInfoV30Async(GetPathInfoJson getPathInfoJson)
        {
            var apiPath = @"/transient/workspace/path/info/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientPathInfoJson>(RequestMethod.POST, apiPath, getPathInfoJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get entities permissions for an iOS client.
        /// Result will indicate the effective permission for the user
        /// according to his access rights, applied policies and default powers.
        /// </summary>
        /// <param name="getTransientDocumentPermissionsForIosJson"><see cref="GetTransientDocumentPermissionsForIosJson"/></param>
        /// <returns>a list of all the document's permission</returns>
        public ItemListJson<EntityPermissionJson> GetPermissionsForIOSV30(GetTransientDocumentPermissionsForIosJson getTransientDocumentPermissionsForIosJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/ios";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<EntityPermissionJson>>(RequestMethod.POST, apiPath, getTransientDocumentPermissionsForIosJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get entities permissions for an iOS client.
        /// Result will indicate the effective permission for the user
        /// according to his access rights, applied policies and default powers.
        /// </summary>
        /// <param name="getTransientDocumentPermissionsForIosJson"><see cref="GetTransientDocumentPermissionsForIosJson"/></param>
        /// <returns>a list of all the document's permission</returns>
        public async Task<ItemListJson<EntityPermissionJson>> GetPermissionsForIOSV30Async(GetTransientDocumentPermissionsForIosJson getTransientDocumentPermissionsForIosJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/ios";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<EntityPermissionJson>>(RequestMethod.POST, apiPath, getTransientDocumentPermissionsForIosJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This returns paged TransientDocumentJson results for the paths in the request.
        /// </summary>
        public PagingItemListJson<TransientDocumentJson> GetValidPathInfoListV30(GetValidPathInfoListJson getValidPathInfoListJson)
        {
            var apiPath = @"/transient/workspace/valid/path/info/list";

            var apiResult = m_ApiRunner.SendAPIRequest<PagingItemListJson<TransientDocumentJson>>(RequestMethod.POST, apiPath, getValidPathInfoListJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This is the task-returning form of GetValidPathInfoListV30 and uses the same path.
        /// </summary>
        public async Task<PagingItemListJson<TransientDocumentJson>> GetValidPathInfoListV30Async(GetValidPathInfoListJson getValidPathInfoListJson)
        {
            var apiPath = @"/transient/workspace/valid/path/info/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<TransientDocumentJson>>(RequestMethod.POST, apiPath, getValidPathInfoListJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Get Workspace information: workspace or print (see documentation for logic)
        /// If same name is found in both workspace and print - print path is returned
        /// If a path is found, it will also have the paths overallPath and isPrintPath reflecting the actual path of the found workspace/print
        /// If an error occurred, it will be present and will not have the workspace/print paths data.
        /// </summary>
        /// <param name="getTransientWorkspaceInfoJson"><see cref="GetTransientWorkspaceInfoJson"/></param>
        /// <returns>a <see cref="TransientWorkspaceInfoJson"/> with all the needed information on a room.</returns>
        public TransientWorkspaceInfoJson GetWorkspaceInfoV30(GetTransientWorkspaceInfoJson getTransientWorkspaceInfoJson)
        {
            var apiPath = @"/transient/workspace/workspace/info";

            // Per the summary, when a name matches both a workspace and a print path, the print
            // path wins, and an error in the result means the path data is absent.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientWorkspaceInfoJson>(RequestMethod.POST, apiPath, getTransientWorkspaceInfoJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Get Workspace information: workspace or print (see documentation for logic)
        /// If same name is found in both workspace and print - print path is returned
        /// If a path is found, it will also have the paths overallPath and isPrintPath reflecting the actual path of the found workspace/print
        /// If an error occurred, it will be present and will not have the workspace/print paths data.
        /// </summary>
        /// <param name="getTransientWorkspaceInfoJson"><see cref="GetTransientWorkspaceInfoJson"/></param>
        /// <returns>a <see cref="TransientWorkspaceInfoJson"/> with all the needed information on a room.</returns>
        public async Task<TransientWorkspaceInfoJson> GetWorkspaceInfoV30Async(GetTransientWorkspaceInfoJson getTransientWorkspaceInfoJson)
        {
            var apiPath = @"/transient/workspace/workspace/info";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientWorkspaceInfoJson>(RequestMethod.POST, apiPath, getTransientWorkspaceInfoJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// The request receives a document guid createIfNotExists the RM cloud verify that the document was converted to pdf,
        /// if the document was converted, a conversion status COMPLETED is returned, otherwise the converter try to convert the document or provide a converting status if already converting.
        /// </summary>
        /// <param name="transientInitiateConversionJson"><see cref="TransientInitiateConversionJson"/></param>
        /// <returns>a <see cref="TransientInitiateConversionResultJson"/> with a conversion status to specify the conversion status and document/version guid,name,path</returns>
        public TransientInitiateConversionResultJson InitiateConversionJsonV30(TransientInitiateConversionJson transientInitiateConversionJson)
        {
            var apiPath = @"/transient/workspace/conversion/initiate";

            // This call may start a conversion and return before it finishes, so callers must
            // check the status and call again until it reports COMPLETED.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientInitiateConversionResultJson>(RequestMethod.POST, apiPath, transientInitiateConversionJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// The request receives a document guid createIfNotExists the RM cloud verify that the document was converted to pdf,
        /// if the document was converted, a conversion status COMPLETED is returned, otherwise the converter try to convert the document or provide a converting status if already converting.
        /// </summary>
        /// <param name="transientInitiateConversionJson"><see cref="TransientInitiateConversionJson"/></param>
        /// <returns>a <see cref="TransientInitiateConversionResultJson"/> with a conversion status to specify the conversion status and document/version guid,name,path</returns>
        public async Task<TransientInitiateConversionResultJson> InitiateConversionJsonV30Async(TransientInitiateConversionJson transientInitiateConversionJson)
        {
            var apiPath = @"/transient/workspace/conversion/initiate";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientInitiateConversionResultJson>(RequestMethod.POST, apiPath, transientInitiateConversionJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to invite more workspaces, documents or folderss with the same permissions to another entities (or the same entities).
        /// An email will be sent to them with a link that consists the content that they were invited to.
        /// </summary>
        /// <param name="transientInviteJson"><see cref="TransientInviteJson"/></param>
        public BulkOperationResultJson InviteV30(TransientInviteJson transientInviteJson)
        {
            var apiPath = @"/transient/workspace/invite";

            // InviteV30 is overloaded. This request type goes to workspace/invite, while
            // TransientDocumentInviteJson goes to documents/invite, so the argument type decides
            // the route.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientInviteJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to invite more workspaces, documents or folderss with the same permissions to another entities (or the same entities).
        /// An email will be sent to them with a link that consists the content that they were invited to.
        /// </summary>
        /// <param name="transientInviteJson"><see cref="TransientInviteJson"/></param>
        public async Task<BulkOperationResultJson> InviteV30Async(TransientInviteJson transientInviteJson)
        {
            var apiPath = @"/transient/workspace/invite";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientInviteJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to invite more documents with the same permissions to another entities (or the same entities).
        ///  An email will be sent to invited them with a link that consists a token that they can use to get the invited document details.
        /// </summary>
        /// <param name="transientDocumentInviteJson"><see cref="TransientDocumentInviteJson"/></param>
        public BulkOperationResultJson InviteV30(TransientDocumentInviteJson transientDocumentInviteJson)
        {
            var apiPath = @"/transient/workspace/documents/invite";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientDocumentInviteJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to invite more documents with the same permissions to another entities (or the same entities).
        ///  An email will be sent to invited them with a link that consists a token that they can use to get the invited document details.
        /// </summary>
        /// <param name="transientDocumentInviteJson"><see cref="TransientDocumentInviteJson"/></param>
        public async Task<BulkOperationResultJson> InviteV30Async(TransientDocumentInviteJson transientDocumentInviteJson)
        {
            var apiPath = @"/transient/workspace/documents/invite";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientDocumentInviteJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Lists system and user comments for a document.
        /// </summary>
        /// <param name="listTransientDocumentCommentsJson"><see cref="ListTransientDocumentCommentsJson"/></param>
        /// <returns>a list of comments</returns>
        public ItemListJson<DocumentCommentJson> ListCommentsV30(ListTransientDocumentCommentsJson listTransientDocumentCommentsJson)
        {
            var apiPath = @"/transient/workspace/comment/list";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, apiPath, listTransientDocumentCommentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Lists system and user comments for a document.
        /// </summary>
        /// <param name="listTransientDocumentCommentsJson"><see cref="ListTransientDocumentCommentsJson"/></param>
        /// <returns>a list of comments</returns>
        public async Task<ItemListJson<DocumentCommentJson>> ListCommentsV30Async(ListTransientDocumentCommentsJson listTransientDocumentCommentsJson)
        {
            var apiPath = @"/transient/workspace/comment/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, apiPath, listTransientDocumentCommentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method is used to list all available users of a certain document.
        /// </summary>
        /// <param name="path">The relative path of the document within the workspace.</param>
        /// <param name="workspaceUuid">The workspace ID of the requested document.</param>
        /// <returns>a <see cref="DocumentAnnotationsListJson"/> with a list of every user with annotations [either original file name or encrypted]</returns>
        public DocumentAnnotationsListJson ListDocumentAnnotationsV30(string path, string workspaceUuid)
        {
            var apiPath = @"/transient/workspace/annotations/list";

            // Only path and workspaceUuid are sent, so the result covers every user with
            // annotations on that document.
            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"workspaceUuid",@workspaceUuid}
};

            var apiResult = m_ApiRunner.SendAPIRequest<DocumentAnnotationsListJson>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams);
            return apiResult;


        }


        /// <summary>
        /// This method is used to list all available users of a certain document.
        /// </summary>
        /// <param name="path">The relative path of the document within the workspace.</param>
        /// <param name="workspaceUuid">The workspace ID of the requested document.</param>
        /// <returns>a <see cref="DocumentAnnotationsListJson"/> with a list of every user with annotations [either original file name or encrypted]</returns>
        public async Task<DocumentAnnotationsListJson> ListDocumentAnnotationsV30Async(string path, string workspaceUuid)
        {
            var apiPath = @"/transient/workspace/annotations/list";

            var apiParams = new Dictionary<string, object>{
{@"path",@path},
{@"workspaceUuid",@workspaceUuid}
};

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsListJson>(RequestMethod.POST, apiPath, null, Constants.ApplicationXWwwFormUrlEncoded, APIVersion.v3_0, apiParams).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lists folders and documents starting from the given folder path.
        /// </summary>
        /// <param name="listTransientFoldersAndDocumentsJson"><see cref="ListTransientFoldersAndDocumentsJson"/></param>
        /// <returns>a <see cref="BaseJson"/> list of folders and documents under the given folder path, the list is paged.</returns>
        public PagingItemListJson<BaseJson> ListFoldersAndDocumentsV30(ListTransientFoldersAndDocumentsJson listTransientFoldersAndDocumentsJson)
        {
            var apiPath = @"/transient/workspace/folders/documents/list";

            var apiResult = m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, apiPath, listTransientFoldersAndDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lists folders and documents starting from the given folder path.
        /// </summary>
        /// <param name="listTransientFoldersAndDocumentsJson"><see cref="ListTransientFoldersAndDocumentsJson"/></param>
        /// <returns>a <see cref="BaseJson"/> list of folders and documents under the given folder path, the list is paged.</returns>
        public async Task<PagingItemListJson<BaseJson>> ListFoldersAndDocumentsV30Async(ListTransientFoldersAndDocumentsJson listTransientFoldersAndDocumentsJson)
        {
            var apiPath = @"/transient/workspace/folders/documents/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, apiPath, listTransientFoldersAndDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lists one level of workspaces subFolders, (Only Root Folders Are Allowed).
        ///
        ///  If 'workspaceGuid' is provided than the workspace data is taken from it and the 'workspacePath' can be ignored.
        /// </summary>
        /// <param name="listTransientFoldersJson"><see cref="ListTransientFoldersJson"/></param>
        /// <returns>a <see cref="ListTransientFoldersSingleLevelResultJson"/> with a List of folders belongs to a single room root folder.</returns>
        public ListTransientFoldersSingleLevelResultJson ListFoldersSingleLevelV30(ListTransientFoldersJson listTransientFoldersJson)
        {
            // Per the summary, workspaceGuid takes precedence over workspacePath when both are
            // set.
            var apiPath = @"/transient/workspace/folders/list";

            var apiResult = m_ApiRunner.SendAPIRequest<ListTransientFoldersSingleLevelResultJson>(RequestMethod.POST, apiPath, listTransientFoldersJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lists one level of workspaces subFolders, (Only Root Folders Are Allowed).
        ///
        ///  If 'workspaceGuid' is provided than the workspace data is taken from it and the 'workspacePath' can be ignored.
        /// </summary>
        /// <param name="listTransientFoldersJson"><see cref="ListTransientFoldersJson"/></param>
        /// <returns>a <see cref="ListTransientFoldersSingleLevelResultJson"/> with a List of folders belongs to a single room root folder.</returns>
        public async Task<ListTransientFoldersSingleLevelResultJson> ListFoldersSingleLevelV30Async(ListTransientFoldersJson listTransientFoldersJson)
        {
            var apiPath = @"/transient/workspace/folders/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ListTransientFoldersSingleLevelResultJson>(RequestMethod.POST, apiPath, listTransientFoldersJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Gets a list of last resolved transient document permissions requests
        /// </summary>
        /// <param name="listLastResolvedTransientDocumentPermissionRequestsJson"><see cref="ListLastResolvedTransientDocumentPermissionRequestsJson"/></param>
        /// <returns>a list of permission requests results</returns>
        public ItemListJson<LastResolvedTransientDocumentPermissionRequestResultJson> ListLastResolvedTransientDocumentPermissionRequestsV30(ListLastResolvedTransientDocumentPermissionRequestsJson listLastResolvedTransientDocumentPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/listLastResolve";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<LastResolvedTransientDocumentPermissionRequestResultJson>>(RequestMethod.POST, apiPath, listLastResolvedTransientDocumentPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Gets a list of last resolved transient document permissions requests
        /// </summary>
        /// <param name="listLastResolvedTransientDocumentPermissionRequestsJson"><see cref="ListLastResolvedTransientDocumentPermissionRequestsJson"/></param>
        /// <returns>a list of permission requests results</returns>
        public async Task<ItemListJson<LastResolvedTransientDocumentPermissionRequestResultJson>> ListLastResolvedTransientDocumentPermissionRequestsV30Async(ListLastResolvedTransientDocumentPermissionRequestsJson listLastResolvedTransientDocumentPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/listLastResolve";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<LastResolvedTransientDocumentPermissionRequestResultJson>>(RequestMethod.POST, apiPath, listLastResolvedTransientDocumentPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Gets a list of last resolved transient folder permissions requests
        /// </summary>
        /// <param name="listLastResolvedTransientFolderPermissionRequestsJson"><see cref="ListLastResolvedTransientFolderPermissionRequestsJson"/></param>
        /// <returns>a list of permissions requests results</returns>
        public ItemListJson<LastResolvedTransientFolderPermissionRequestResultJson> ListLastResolvedTransientFolderPermissionRequestsV30(ListLastResolvedTransientFolderPermissionRequestsJson listLastResolvedTransientFolderPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/listLastResolve";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<LastResolvedTransientFolderPermissionRequestResultJson>>(RequestMethod.POST, apiPath, listLastResolvedTransientFolderPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Gets a list of last resolved transient folder permissions requests
        /// </summary>
        /// <param name="listLastResolvedTransientFolderPermissionRequestsJson"><see cref="ListLastResolvedTransientFolderPermissionRequestsJson"/></param>
        /// <returns>a list of permissions requests results</returns>
        public async Task<ItemListJson<LastResolvedTransientFolderPermissionRequestResultJson>> ListLastResolvedTransientFolderPermissionRequestsV30Async(ListLastResolvedTransientFolderPermissionRequestsJson listLastResolvedTransientFolderPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/listLastResolve";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<LastResolvedTransientFolderPermissionRequestResultJson>>(RequestMethod.POST, apiPath, listLastResolvedTransientFolderPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lists permissions entities handling limitations and organization policy
        /// </summary>
        /// <param name="listTransientOrganizationPolicyJson"><see cref="ListTransientOrganizationPolicyJson"/></param>
        /// <returns>a <see cref="OrganizationPolicyJson"/> containing the default sharing permission, the default limitation and a list of policies</returns>
        public OrganizationPolicyJson ListOrganizationPolicyV30(ListTransientOrganizationPolicyJson listTransientOrganizationPolicyJson)
        {
            var apiPath = @"/transient/workspace/policy/document/list";

            var apiResult = m_ApiRunner.SendAPIRequest<OrganizationPolicyJson>(RequestMethod.POST, apiPath, listTransientOrganizationPolicyJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lists permissions entities handling limitations and organization policy
        /// </summary>
        /// <param name="listTransientOrganizationPolicyJson"><see cref="ListTransientOrganizationPolicyJson"/></param>
        /// <returns>a <see cref="OrganizationPolicyJson"/> containing the default sharing permission, the default limitation and a list of policies</returns>
        public async Task<OrganizationPolicyJson> ListOrganizationPolicyV30Async(ListTransientOrganizationPolicyJson listTransientOrganizationPolicyJson)
        {
            var apiPath = @"/transient/workspace/policy/document/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<OrganizationPolicyJson>(RequestMethod.POST, apiPath, listTransientOrganizationPolicyJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method lists permissions entities handling limitations and organization policy
        /// this method hold additional permissions handling for workspace and documents
        /// </summary>
        /// <param name="listTransientPermissionDetailsJson"><see cref="ListTransientPermissionDetailsJson"/></param>
        /// <returns>a <see cref="PermissionDetailsJson"/> with all the detailed permissions of a workspace or a document.</returns>
        public PermissionDetailsJson ListPermissionDetailsV30(ListTransientPermissionDetailsJson listTransientPermissionDetailsJson)
        {
            var apiPath = @"/transient/workspace/permissionDetails/list";

            var apiResult = m_ApiRunner.SendAPIRequest<PermissionDetailsJson>(RequestMethod.POST, apiPath, listTransientPermissionDetailsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lists permissions entities handling limitations and organization policy
        /// this method hold additional permissions handling for workspace and documents
        /// </summary>
        /// <param name="listTransientPermissionDetailsJson"><see cref="ListTransientPermissionDetailsJson"/></param>
        /// <returns>a <see cref="PermissionDetailsJson"/> with all the detailed permissions of a workspace or a document.</returns>
        public async Task<PermissionDetailsJson> ListPermissionDetailsV30Async(ListTransientPermissionDetailsJson listTransientPermissionDetailsJson)
        {
            var apiPath = @"/transient/workspace/permissionDetails/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<PermissionDetailsJson>(RequestMethod.POST, apiPath, listTransientPermissionDetailsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get entities permissions.
        /// Result will indicate the effective permission for the user
        /// according to his access rights, applied policies and default powers.
        /// </summary>
        /// <param name="listPermittedUsersToTransientWorkspaceJson"><see cref="ListPermittedUsersToTransientWorkspaceJson"/></param>
        /// <returns>a list of users with their permissions.</returns>
        [Obsolete]
        public ItemListJson<PermittedEntityToUserJson> ListPermittedUsersToDocumentV30(ListPermittedUsersToTransientWorkspaceJson listPermittedUsersToTransientWorkspaceJson)
        {
            // This is marked [Obsolete], so callers get a compiler warning, though the request is
            // still sent.
            var apiPath = @"/transient/workspace/permissions/users/list";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<PermittedEntityToUserJson>>(RequestMethod.POST, apiPath, listPermittedUsersToTransientWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get entities permissions.
        /// Result will indicate the effective permission for the user
        /// according to his access rights, applied policies and default powers.
        /// </summary>
        /// <param name="listPermittedUsersToTransientWorkspaceJson"><see cref="ListPermittedUsersToTransientWorkspaceJson"/></param>
        /// <returns>a list of users with their permissions.</returns>
        [Obsolete]
        public async Task<ItemListJson<PermittedEntityToUserJson>> ListPermittedUsersToDocumentV30Async(ListPermittedUsersToTransientWorkspaceJson listPermittedUsersToTransientWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/permissions/users/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<PermittedEntityToUserJson>>(RequestMethod.POST, apiPath, listPermittedUsersToTransientWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Lists user's transient starred documents
        /// </summary>
        /// <param name="listStarredTransientDocumentsJson"><see cref="ListStarredTransientDocumentsJson"/></param>
        /// <returns>a <see cref="PagingItemListJson{TransientDocumentJson}" /> object that contains the workspace information, request paging information and the starred documents.</returns>
        public PagingItemListJson<TransientDocumentJson> ListStarredDocumentsV30(ListStarredTransientDocumentsJson listStarredTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/starred/list";

            var apiResult = m_ApiRunner.SendAPIRequest<PagingItemListJson<TransientDocumentJson>>(RequestMethod.POST, apiPath, listStarredTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Lists user's transient starred documents
        /// </summary>
        /// <param name="listStarredTransientDocumentsJson"><see cref="ListStarredTransientDocumentsJson"/></param>
        /// <returns>a <see cref="PagingItemListJson{TransientDocumentJson}" /> object that contains the workspace information, request paging information and the starred documents.</returns>
        public async Task<PagingItemListJson<TransientDocumentJson>> ListStarredDocumentsV30Async(ListStarredTransientDocumentsJson listStarredTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/starred/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<TransientDocumentJson>>(RequestMethod.POST, apiPath, listStarredTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get user transient documents permission requests.
        /// </summary>
        /// <param name="listTransientDocumentsPermissionRequestsJson"><see cref="ListTransientDocumentsPermissionRequestsJson"/></param>
        /// <returns>a list of all the user's current transient document permission requests.</returns>
        public ItemListJson<TransientDocumentPermissionRequestsResultsJson> ListTransientDocumentsPermissionRequestsV30(ListTransientDocumentsPermissionRequestsJson listTransientDocumentsPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/list";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<TransientDocumentPermissionRequestsResultsJson>>(RequestMethod.POST, apiPath, listTransientDocumentsPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get user transient documents permission requests.
        /// </summary>
        /// <param name="listTransientDocumentsPermissionRequestsJson"><see cref="ListTransientDocumentsPermissionRequestsJson"/></param>
        /// <returns>a list of all the user's current transient document permission requests.</returns>
        public async Task<ItemListJson<TransientDocumentPermissionRequestsResultsJson>> ListTransientDocumentsPermissionRequestsV30Async(ListTransientDocumentsPermissionRequestsJson listTransientDocumentsPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<TransientDocumentPermissionRequestsResultsJson>>(RequestMethod.POST, apiPath, listTransientDocumentsPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get user transient folder permission requests.
        /// </summary>
        /// <param name="listTransientFolderPermissionRequestsJson"><see cref="ListTransientFolderPermissionRequestsJson"/></param>
        /// <returns>a list of all the user's current transient folder permission requests.</returns>
        public ItemListJson<TransientFolderPermissionRequestsResultsJson> ListTransientFolderPermissionRequestsV30(ListTransientFolderPermissionRequestsJson listTransientFolderPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/list";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<TransientFolderPermissionRequestsResultsJson>>(RequestMethod.POST, apiPath, listTransientFolderPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to get user transient folder permission requests.
        /// </summary>
        /// <param name="listTransientFolderPermissionRequestsJson"><see cref="ListTransientFolderPermissionRequestsJson"/></param>
        /// <returns>a list of all the user's current transient folder permission requests.</returns>
        public async Task<ItemListJson<TransientFolderPermissionRequestsResultsJson>> ListTransientFolderPermissionRequestsV30Async(ListTransientFolderPermissionRequestsJson listTransientFolderPermissionRequestsJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<TransientFolderPermissionRequestsResultsJson>>(RequestMethod.POST, apiPath, listTransientFolderPermissionRequestsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method is used to list all unread comments that the user was been mentioned with.
        /// </summary>
        /// <param name="transientListUserMentionInUnreadDocumentCommentsJson"><see cref="TransientListUserMentionInUnreadDocumentCommentsJson"/></param>
        /// <returns>a list if comments per document</returns>
        public ItemListJson<DocumentCommentJson> ListUnreadCommentsUserMentionPerDocumentV30(TransientListUserMentionInUnreadDocumentCommentsJson transientListUserMentionInUnreadDocumentCommentsJson)
        {
            var apiPath = @"/transient/workspace/comment/usermention/unread/list";

            var apiResult = m_ApiRunner.SendAPIRequest<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, apiPath, transientListUserMentionInUnreadDocumentCommentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method is used to list all unread comments that the user was been mentioned with.
        /// </summary>
        /// <param name="transientListUserMentionInUnreadDocumentCommentsJson"><see cref="TransientListUserMentionInUnreadDocumentCommentsJson"/></param>
        /// <returns>a list if comments per document</returns>
        public async Task<ItemListJson<DocumentCommentJson>> ListUnreadCommentsUserMentionPerDocumentV30Async(TransientListUserMentionInUnreadDocumentCommentsJson transientListUserMentionInUnreadDocumentCommentsJson)
        {
            var apiPath = @"/transient/workspace/comment/usermention/unread/list";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentCommentJson>>(RequestMethod.POST, apiPath, transientListUserMentionInUnreadDocumentCommentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Mounts a Dropbox shared folder to a workspace
        /// </summary>
        /// <param name="dropboxMountSharedFolderJson"><see cref="DropboxMountSharedFolderJson"/></param>
        /// <returns>a <see cref="DropboxMountSharedFolderResultJson"/> with the mount result and the workspace guid.</returns>
        public DropboxMountSharedFolderResultJson MountDropboxSharedFolderV30(DropboxMountSharedFolderJson dropboxMountSharedFolderJson)
        {
            var apiPath = @"/transient/workspace/mountDropboxSharedFolder";

            var apiResult = m_ApiRunner.SendAPIRequest<DropboxMountSharedFolderResultJson>(RequestMethod.POST, apiPath, dropboxMountSharedFolderJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Mounts a Dropbox shared folder to a workspace
        /// </summary>
        /// <param name="dropboxMountSharedFolderJson"><see cref="DropboxMountSharedFolderJson"/></param>
        /// <returns>a <see cref="DropboxMountSharedFolderResultJson"/> with the mount result and the workspace guid.</returns>
        public async Task<DropboxMountSharedFolderResultJson> MountDropboxSharedFolderV30Async(DropboxMountSharedFolderJson dropboxMountSharedFolderJson)
        {
            var apiPath = @"/transient/workspace/mountDropboxSharedFolder";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<DropboxMountSharedFolderResultJson>(RequestMethod.POST, apiPath, dropboxMountSharedFolderJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This API is used to move documents or folders to another folder or another room. This could also be used to rename documents or folders.
        /// </summary>
        /// <param name="transientMoveJson"><see cref="TransientMoveJson"/></param>
        public BulkOperationResultJson MoveV30(TransientMoveJson transientMoveJson)
        {
            var apiPath = @"/transient/workspace/move";

            // Per the summary, a rename goes through this same move call.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientMoveJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This API is used to move documents or folders to another folder or another room. This could also be used to rename documents or folders.
        /// </summary>
        /// <param name="transientMoveJson"><see cref="TransientMoveJson"/></param>
        public async Task<BulkOperationResultJson> MoveV30Async(TransientMoveJson transientMoveJson)
        {
            var apiPath = @"/transient/workspace/move";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, transientMoveJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Renames a document (transient way)
        /// </summary>
        /// <param name="renameTransientDocumentJson"><see cref="RenameTransientDocumentJson"/></param>
        /// <returns>a <see cref="TransientDocumentJson"/> with the new document's name and other properties</returns>
        public TransientDocumentJson RenameDocumentV30(RenameTransientDocumentJson renameTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/document/rename";

            var apiResult = m_ApiRunner.SendAPIRequest<TransientDocumentJson>(RequestMethod.POST, apiPath, renameTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Renames a document (transient way)
        /// </summary>
        /// <param name="renameTransientDocumentJson"><see cref="RenameTransientDocumentJson"/></param>
        /// <returns>a <see cref="TransientDocumentJson"/> with the new document's name and other properties</returns>
        public async Task<TransientDocumentJson> RenameDocumentV30Async(RenameTransientDocumentJson renameTransientDocumentJson)
        {
            var apiPath = @"/transient/workspace/document/rename";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientDocumentJson>(RequestMethod.POST, apiPath, renameTransientDocumentJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method renames a folder.
        /// </summary>
        /// <param name="renameTransientFolderJson"><see cref="RenameTransientFolderJson"/></param>
        /// <returns>a <see cref="RenameTransientFolderResultJson"/> with the new folder name and data</returns>
        public RenameTransientFolderResultJson RenameFolderV30(RenameTransientFolderJson renameTransientFolderJson)
        {
            var apiPath = @"/transient/workspace/folder/rename";

            var apiResult = m_ApiRunner.SendAPIRequest<RenameTransientFolderResultJson>(RequestMethod.POST, apiPath, renameTransientFolderJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method renames a folder.
        /// </summary>
        /// <param name="renameTransientFolderJson"><see cref="RenameTransientFolderJson"/></param>
        /// <returns>a <see cref="RenameTransientFolderResultJson"/> with the new folder name and data</returns>
        public async Task<RenameTransientFolderResultJson> RenameFolderV30Async(RenameTransientFolderJson renameTransientFolderJson)
        {
            var apiPath = @"/transient/workspace/folder/rename";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<RenameTransientFolderResultJson>(RequestMethod.POST, apiPath, renameTransientFolderJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Resolve permission request on a transient document by approving or denying it.
        /// </summary>
        /// <param name="resolveActionForTransientDocumentPermissionRequestJson"><see cref="ResolveActionForTransientDocumentPermissionRequestJson"/></param>
        public BulkOperationResultJson ResolveActionForTransientDocumentPermissionRequestV30(ResolveActionForTransientDocumentPermissionRequestJson resolveActionForTransientDocumentPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/resolve";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, resolveActionForTransientDocumentPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Resolve permission request on a transient document by approving or denying it.
        /// </summary>
        /// <param name="resolveActionForTransientDocumentPermissionRequestJson"><see cref="ResolveActionForTransientDocumentPermissionRequestJson"/></param>
        public async Task<BulkOperationResultJson> ResolveActionForTransientDocumentPermissionRequestV30Async(ResolveActionForTransientDocumentPermissionRequestJson resolveActionForTransientDocumentPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/documents/permissions/requests/resolve";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, resolveActionForTransientDocumentPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Submit a transient folder permission request
        /// </summary>
        /// <param name="resolveActionForTransientFolderPermissionRequestJson"><see cref="ResolveActionForTransientFolderPermissionRequestJson"/></param>
        public BulkOperationResultJson ResolveActionForTransientFolderPermissionRequestV30(ResolveActionForTransientFolderPermissionRequestJson resolveActionForTransientFolderPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/resolve";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, resolveActionForTransientFolderPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Submit a transient folder permission request
        /// </summary>
        /// <param name="resolveActionForTransientFolderPermissionRequestJson"><see cref="ResolveActionForTransientFolderPermissionRequestJson"/></param>
        public async Task<BulkOperationResultJson> ResolveActionForTransientFolderPermissionRequestV30Async(ResolveActionForTransientFolderPermissionRequestJson resolveActionForTransientFolderPermissionRequestJson)
        {
            var apiPath = @"/transient/workspace/folder/permissions/requests/resolve";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, resolveActionForTransientFolderPermissionRequestJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// The API is used to register new anonymous users who are not yet registered to the cloud,
        /// It can also be used to change credentials of a registered user - by setting his password, or for setting a new kerberos userName
        /// </summary>
        /// <param name="saveTransientWorkspaceCredentialsJson"><see cref="SaveTransientWorkspaceCredentialsJson"/></param>
        /// <returns>a <see cref="TransientFolderJson"/> with the saved credentials</returns>
        public TransientFolderJson SaveTransientWorkspaceCredentialsV30(SaveTransientWorkspaceCredentialsJson saveTransientWorkspaceCredentialsJson)
        {
            var apiPath = @"/transient/workspace/credentials/save";

            // Saving credentials returns a TransientFolderJson, not a user object.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientFolderJson>(RequestMethod.POST, apiPath, saveTransientWorkspaceCredentialsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// The API is used to register new anonymous users who are not yet registered to the cloud,
        /// It can also be used to change credentials of a registered user - by setting his password, or for setting a new kerberos userName
        /// </summary>
        /// <param name="saveTransientWorkspaceCredentialsJson"><see cref="SaveTransientWorkspaceCredentialsJson"/></param>
        /// <returns>a <see cref="TransientFolderJson"/> with the saved credentials</returns>
        public async Task<TransientFolderJson> SaveTransientWorkspaceCredentialsV30Async(SaveTransientWorkspaceCredentialsJson saveTransientWorkspaceCredentialsJson)
        {
            var apiPath = @"/transient/workspace/credentials/save";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientFolderJson>(RequestMethod.POST, apiPath, saveTransientWorkspaceCredentialsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method adds a list of email triggers to the cloud service platform (database), and then the platform send the emails to each document.
        /// </summary>
        /// <param name="sendEmailsToTransientDocumentsJson"><see cref="SendEmailsToTransientDocumentsJson"/></param>
        /// <returns>the bulk request guid, the guid can be used to track the bulk upload progress</returns>
        public string SendBulkEmailV30(SendEmailsToTransientDocumentsJson sendEmailsToTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/emails/send";

            // The result is a plain string holding the bulk request GUID, which is used to track
            // progress.
            var apiResult = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, apiPath, sendEmailsToTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method adds a list of email triggers to the cloud service platform (database), and then the platform send the emails to each document.
        /// </summary>
        /// <param name="sendEmailsToTransientDocumentsJson"><see cref="SendEmailsToTransientDocumentsJson"/></param>
        /// <returns>the bulk request guid, the guid can be used to track the bulk upload progress</returns>
        public async Task<string> SendBulkEmailV30Async(SendEmailsToTransientDocumentsJson sendEmailsToTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/emails/send";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, apiPath, sendEmailsToTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Sets up Box auth token
        /// </summary>
        /// <param name="setupBoxTokenJson"><see cref="SetupBoxTokenJson"/></param>
        public TransientWorkspaceJson SetupBoxAuthTokenV30(SetupBoxTokenJson setupBoxTokenJson)
        {
            var apiPath = @"/transient/workspace/setupBoxAuthToken";

            var apiResult = m_ApiRunner.SendAPIRequest<TransientWorkspaceJson>(RequestMethod.POST, apiPath, setupBoxTokenJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Sets up Box auth token
        /// </summary>
        /// <param name="setupBoxTokenJson"><see cref="SetupBoxTokenJson"/></param>
        public async Task<TransientWorkspaceJson> SetupBoxAuthTokenV30Async(SetupBoxTokenJson setupBoxTokenJson)
        {
            var apiPath = @"/transient/workspace/setupBoxAuthToken";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientWorkspaceJson>(RequestMethod.POST, apiPath, setupBoxTokenJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method shares the user annotation in a specified document
        /// </summary>
        /// <param name="shareTransientDocumentAnnotationJson"><see cref="ShareTransientDocumentAnnotationJson"/></param>
        /// <returns>BulkOperationResult including the Bulk result of the share operation</returns>
        public BulkOperationResultJson ShareUserDocumentAnnotationV30(ShareTransientDocumentAnnotationJson shareTransientDocumentAnnotationJson)
        {
            var apiPath = @"/transient/workspace/annotations/share";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, shareTransientDocumentAnnotationJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method shares the user annotation in a specified document
        /// </summary>
        /// <param name="shareTransientDocumentAnnotationJson"><see cref="ShareTransientDocumentAnnotationJson"/></param>
        /// <returns>BulkOperationResult including the Bulk result of the share operation</returns>
        public async Task<BulkOperationResultJson> ShareUserDocumentAnnotationV30Async(ShareTransientDocumentAnnotationJson shareTransientDocumentAnnotationJson)
        {
            var apiPath = @"/transient/workspace/annotations/share";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, shareTransientDocumentAnnotationJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Reset Box token for a workspace
        /// </summary>
        /// <param name="externalRepositoryGuidJson"><see cref="ExternalRepositoryGuidJson"/></param>
        public BulkOperationResultJson SignOutBoxWorkspaceV30(ExternalRepositoryGuidJson externalRepositoryGuidJson)
        {
            var apiPath = @"/transient/workspace/signOutBox";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, externalRepositoryGuidJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Reset Box token for a workspace
        /// </summary>
        /// <param name="externalRepositoryGuidJson"><see cref="ExternalRepositoryGuidJson"/></param>
        public async Task<BulkOperationResultJson> SignOutBoxWorkspaceV30Async(ExternalRepositoryGuidJson externalRepositoryGuidJson)
        {
            var apiPath = @"/transient/workspace/signOutBox";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, externalRepositoryGuidJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Reset Dropbox token for the given Dropbox workspace
        /// </summary>
        /// <param name="getDropboxWorkspaceJson"><see cref="GetDropboxWorkspaceJson"/></param>
        public BulkOperationResultJson SignOutDropboxWorkspaceV30(GetDropboxWorkspaceJson getDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/signOutDropbox";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, getDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Reset Dropbox token for the given Dropbox workspace
        /// </summary>
        /// <param name="getDropboxWorkspaceJson"><see cref="GetDropboxWorkspaceJson"/></param>
        public async Task<BulkOperationResultJson> SignOutDropboxWorkspaceV30Async(GetDropboxWorkspaceJson getDropboxWorkspaceJson)
        {
            var apiPath = @"/transient/workspace/signOutDropbox";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, getDropboxWorkspaceJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method star or un-star transient documents
        /// </summary>
        /// <param name="starredTransientDocumentsJson"><see cref="StarredTransientDocumentsJson"/></param>
        /// <returns>an operation code (guid) that can be used to track the star process</returns>
        public BulkOperationResultJson StarDocumentsV30(StarredTransientDocumentsJson starredTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/star";

            // The unstar path below is separate even though the summaries are the same.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, starredTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method star or un-star transient documents
        /// </summary>
        /// <param name="starredTransientDocumentsJson"><see cref="StarredTransientDocumentsJson"/></param>
        /// <returns>an operation code (guid) that can be used to track the star process</returns>
        public async Task<BulkOperationResultJson> StarDocumentsV30Async(StarredTransientDocumentsJson starredTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/star";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, starredTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Checks for document by path. If document exists, a new version is created with the provided authentication, otherwise a new document with the permissions is created.
        /// </summary>
        /// <param name="roomId">-</param>
        public SubmitIfNewTransientDocumentJson SubmitDocumentIfNewV30(string roomId, SubmitTransientDocumentVdrJson submitTransientDocumentVdrJson)
        {
            // roomId is inserted into the path without encoding, while the rest of the request
            // travels in the JSON body.
            var apiPath = @"/transient/workspace/" + roomId + "/documents/submitIfNew";

            var apiResult = m_ApiRunner.SendAPIRequest<SubmitIfNewTransientDocumentJson>(RequestMethod.POST, apiPath, submitTransientDocumentVdrJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Checks for document by path. If document exists, a new version is created with the provided authentication, otherwise a new document with the permissions is created.
        /// </summary>
        /// <param name="roomId">-</param>
        public async Task<SubmitIfNewTransientDocumentJson> SubmitDocumentIfNewV30Async(string roomId, SubmitTransientDocumentVdrJson submitTransientDocumentVdrJson)
        {
            var apiPath = @"/transient/workspace/" + roomId + "/documents/submitIfNew";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<SubmitIfNewTransientDocumentJson>(RequestMethod.POST, apiPath, submitTransientDocumentVdrJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Creates a new version by copy of the given document version.
        /// </summary>
        /// <param name="submitTransientVersionVdrJson"><see cref="SubmitTransientVersionVdrJson"/></param>
        public SubmitTransientDocumentResultJson SubmitVersionV30(SubmitTransientVersionVdrJson submitTransientVersionVdrJson)
        {
            var apiPath = @"/transient/workspace/documents/submitVersion";

            var apiResult = m_ApiRunner.SendAPIRequest<SubmitTransientDocumentResultJson>(RequestMethod.POST, apiPath, submitTransientVersionVdrJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Creates a new version by copy of the given document version.
        /// </summary>
        /// <param name="submitTransientVersionVdrJson"><see cref="SubmitTransientVersionVdrJson"/></param>
        public async Task<SubmitTransientDocumentResultJson> SubmitVersionV30Async(SubmitTransientVersionVdrJson submitTransientVersionVdrJson)
        {
            var apiPath = @"/transient/workspace/documents/submitVersion";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<SubmitTransientDocumentResultJson>(RequestMethod.POST, apiPath, submitTransientVersionVdrJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method star or un-star transient documents
        /// </summary>
        /// <param name="unStarredTransientDocumentsJson"><see cref="UnStarredTransientDocumentsJson"/></param>
        /// <returns>an operation code (guid) that can be used to track the star process</returns>
        public BulkOperationResultJson UnstarDocumentsV30(UnStarredTransientDocumentsJson unStarredTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/unstar";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, unStarredTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method star or un-star transient documents
        /// </summary>
        /// <param name="unStarredTransientDocumentsJson"><see cref="UnStarredTransientDocumentsJson"/></param>
        /// <returns>an operation code (guid) that can be used to track the star process</returns>
        public async Task<BulkOperationResultJson> UnstarDocumentsV30Async(UnStarredTransientDocumentsJson unStarredTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/unstar";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, unStarredTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Updates a comment
        /// </summary>
        /// <param name="updateTransientCommentJson"><see cref="UpdateTransientCommentJson"/></param>
        public BulkOperationResultJson UpdateCommentV30(UpdateTransientCommentJson updateTransientCommentJson)
        {
            var apiPath = @"/transient/workspace/comment/update";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, updateTransientCommentJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Updates a comment
        /// </summary>
        /// <param name="updateTransientCommentJson"><see cref="UpdateTransientCommentJson"/></param>
        public async Task<BulkOperationResultJson> UpdateCommentV30Async(UpdateTransientCommentJson updateTransientCommentJson)
        {
            var apiPath = @"/transient/workspace/comment/update";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, updateTransientCommentJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Uploads a document from post request
        /// </summary>
        /// <param name="documentGuid">-</param>
        /// <param name="deviceType">-</param>
        /// <param name="documentName">-</param>
        public string UploadDocumentByPostV30(string documentGuid, string roomId, FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {

            // roomId and documentGuid form the path, so they must be the same values later passed
            // to DocumentUploadCompleteV30 or CancelUploadDocumentByPostV30.
            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/upload";

            // start is sent with the form fields. deviceType is boxed as an enum value, and how it
            // is written out is left to the runner.
            var apiParams = new Dictionary<string, object>{
                {@"deviceType",@deviceType},
                {@"documentName",@documentName},
                {@"fileName",@fileName},
                {@"start",@start}
                };

            // The FileInfo overload gives no separate name to the runner, unlike the Stream
            // overload, which passes documentName.
            var apiResult = m_ApiRunner.SendAPIUploadRequest<string>(apiPath, APIVersion.v3_0, data, apiParams, progressedChanged);

            return apiResult;


        }

        /// <summary>
        /// Uploads a document from post request
        /// </summary>
        /// <param name="documentGuid">-</param>
        /// <param name="deviceType">-</param>
        /// <param name="documentName">-</param>
        public async Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/upload";

            var apiParams = new Dictionary<string, object>{
                {@"deviceType",@deviceType},
                {@"documentName",@documentName},
                {@"fileName",@fileName},
                {@"start",@start}
                };

            var apiResult = await m_ApiRunner.SendAPIUploadRequestAsync<string>(apiPath, APIVersion.v3_0, data, apiParams, progressedChanged).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }
        /// <summary>
        /// Uploads a document from post request
        /// </summary>
        /// <param name="documentGuid">-</param>
        /// <param name="deviceType">-</param>
        /// <param name="documentName">-</param>
        public string UploadDocumentByPostV30(string documentGuid, string roomId, Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {

            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/upload";

            var apiParams = new Dictionary<string, object>{
                {@"deviceType",@deviceType},
                {@"documentName",@documentName},
                {@"fileName",@fileName},
                {@"start",@start}
                };

            // With a Stream there is no file name to read, so documentName is passed explicitly as
            // the upload's name.
            var apiResult = m_ApiRunner.SendAPIUploadRequest<string>(apiPath, APIVersion.v3_0, data, documentName, apiParams, progressedChanged);

            return apiResult;


        }

        /// <summary>
        /// Uploads a document from post request
        /// </summary>
        /// <param name="documentGuid">-</param>
        /// <param name="deviceType">-</param>
        /// <param name="documentName">-</param>
        public async Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            var apiPath = @"/transient/workspace/" + roomId + "/documents/" + documentGuid + "/upload";

            var apiParams = new Dictionary<string, object>{
                {@"deviceType",@deviceType},
                {@"documentName",@documentName},
                {@"fileName",@fileName},
                {@"start",@start}
                };

            // As in the synchronous Stream version, documentName appears both as the upload name
            // and as a form field.
            var apiResult = await m_ApiRunner.SendAPIUploadRequestAsync<string>(apiPath, APIVersion.v3_0, data, documentName, apiParams, progressedChanged).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }

        /// <summary>
        /// This method lets the user to upload a document into DocuSign.
        /// </summary>
        /// <param name="docuSignUploadJson"><see cref="DocuSignUploadJson"/></param>
        /// <returns>a <see cref="DocuSignURLJson"/> with ther url which the user can sign the document in.</returns>
        public DocuSignURLJson UploadToDocuSignV30(DocuSignUploadJson docuSignUploadJson)
        {
            var apiPath = @"/transient/workspace/documents/docuSignUpload";

            // The result holds the URL where the user signs the document, not the signed document
            // itself.
            var apiResult = m_ApiRunner.SendAPIRequest<DocuSignURLJson>(RequestMethod.POST, apiPath, docuSignUploadJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method lets the user to upload a document into DocuSign.
        /// </summary>
        /// <param name="docuSignUploadJson"><see cref="DocuSignUploadJson"/></param>
        /// <returns>a <see cref="DocuSignURLJson"/> with ther url which the user can sign the document in.</returns>
        public async Task<DocuSignURLJson> UploadToDocuSignV30Async(DocuSignUploadJson docuSignUploadJson)
        {
            var apiPath = @"/transient/workspace/documents/docuSignUpload";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<DocuSignURLJson>(RequestMethod.POST, apiPath, docuSignUploadJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Upload user's annotations for the provided document (with device)
        /// </summary>
        /// <param name="uploadUserTransientDocumentAnnotationsJson"><see cref="UploadUserTransientDocumentAnnotationsJson"/></param>
        public BulkOperationResultJson UploadUserDocumentAnnotationV30(UploadUserTransientDocumentAnnotationsJson uploadUserTransientDocumentAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/annotations/uploadWithDevice";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, uploadUserTransientDocumentAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Upload user's annotations for the provided document (with device)
        /// </summary>
        /// <param name="uploadUserTransientDocumentAnnotationsJson"><see cref="UploadUserTransientDocumentAnnotationsJson"/></param>
        public async Task<BulkOperationResultJson> UploadUserDocumentAnnotationV30Async(UploadUserTransientDocumentAnnotationsJson uploadUserTransientDocumentAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/annotations/uploadWithDevice";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, uploadUserTransientDocumentAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This methodis used to validate multiple documents download
        /// </summary>
        /// <param name="validateDownloadTransientDocumentsJson"><see cref="ValidateDownloadTransientDocumentsJson"/></param>
        /// <returns>a bulk result of the validate request</returns>
        public BulkOperationResultJson ValidateDocumentsToDownloadV30(ValidateDownloadTransientDocumentsJson validateDownloadTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/validateDownload";

            // Validation happens before the download and reports problems in the bulk result; it
            // does not return any file.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, validateDownloadTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This methodis used to validate multiple documents download
        /// </summary>
        /// <param name="validateDownloadTransientDocumentsJson"><see cref="ValidateDownloadTransientDocumentsJson"/></param>
        /// <returns>a bulk result of the validate request</returns>
        public async Task<BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(ValidateDownloadTransientDocumentsJson validateDownloadTransientDocumentsJson)
        {
            var apiPath = @"/transient/workspace/documents/validateDownload";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, validateDownloadTransientDocumentsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// Validate Download User Transient Document Annotations as Document Json
        /// </summary>
        /// <param name="validateDownloadUserTransientDocumentAnnotationsInDocJson"><see cref="ValidateDownloadUserTransientDocumentAnnotationsInDocJson"/></param>
        public BulkOperationResultJson ValidateDownloadUserDocumentAnnotationsInDocV30(ValidateDownloadUserTransientDocumentAnnotationsInDocJson validateDownloadUserTransientDocumentAnnotationsInDocJson)
        {
            var apiPath = @"/transient/workspace/annotations/validateDownloadInDoc";

            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, validateDownloadUserTransientDocumentAnnotationsInDocJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// Validate Download User Transient Document Annotations as Document Json
        /// </summary>
        /// <param name="validateDownloadUserTransientDocumentAnnotationsInDocJson"><see cref="ValidateDownloadUserTransientDocumentAnnotationsInDocJson"/></param>
        public async Task<BulkOperationResultJson> ValidateDownloadUserDocumentAnnotationsInDocV30Async(ValidateDownloadUserTransientDocumentAnnotationsInDocJson validateDownloadUserTransientDocumentAnnotationsInDocJson)
        {
            var apiPath = @"/transient/workspace/annotations/validateDownloadInDoc";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, validateDownloadUserTransientDocumentAnnotationsInDocJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// The API is used to validate KCD credentials
        /// </summary>
        /// <param name="validateKCDWorkspaceCredentialsJson"><see cref="ValidateKCDWorkspaceCredentialsJson"/></param>
        /// <returns>a folder with the KCD folder path</returns>
        public TransientFolderJson ValidateKCDCredentialsV30(ValidateKCDWorkspaceCredentialsJson validateKCDWorkspaceCredentialsJson)
        {
            var apiPath = @"/transient/workspace/kcd/credentials/validate";

            // The result is a folder carrying the KCD folder path, not a true or false flag.
            var apiResult = m_ApiRunner.SendAPIRequest<TransientFolderJson>(RequestMethod.POST, apiPath, validateKCDWorkspaceCredentialsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// The API is used to validate KCD credentials
        /// </summary>
        /// <param name="validateKCDWorkspaceCredentialsJson"><see cref="ValidateKCDWorkspaceCredentialsJson"/></param>
        /// <returns>a folder with the KCD folder path</returns>
        public async Task<TransientFolderJson> ValidateKCDCredentialsV30Async(ValidateKCDWorkspaceCredentialsJson validateKCDWorkspaceCredentialsJson)
        {
            var apiPath = @"/transient/workspace/kcd/credentials/validate";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<TransientFolderJson>(RequestMethod.POST, apiPath, validateKCDWorkspaceCredentialsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }


        /// <summary>
        /// This method is used to validate multiple zip download of multiple users annotations
        /// </summary>
        /// <param name="validateDownloadTransientDocumentsAnnotationsJson"><see cref="ValidateDownloadTransientDocumentsAnnotationsJson"/></param>
        /// <returns>a bulk result of the request</returns>
        public BulkOperationResultJson ValidateZipDownloadUserDocumentAnnotationsInDocV30(ValidateDownloadTransientDocumentsAnnotationsJson validateDownloadTransientDocumentsAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/annotations/download/validateDownloadInDocZip";

            // The validate path sits under annotations/download/, unlike the
            // annotations/validateDownloadInDoc path above.
            var apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, apiPath, validateDownloadTransientDocumentsAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0);
            return apiResult;


        }


        /// <summary>
        /// This method is used to validate multiple zip download of multiple users annotations
        /// </summary>
        /// <param name="validateDownloadTransientDocumentsAnnotationsJson"><see cref="ValidateDownloadTransientDocumentsAnnotationsJson"/></param>
        /// <returns>a bulk result of the request</returns>
        public async Task<BulkOperationResultJson> ValidateZipDownloadUserDocumentAnnotationsInDocV30Async(ValidateDownloadTransientDocumentsAnnotationsJson validateDownloadTransientDocumentsAnnotationsJson)
        {
            var apiPath = @"/transient/workspace/annotations/download/validateDownloadInDocZip";

            var apiResult = await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, apiPath, validateDownloadTransientDocumentsAnnotationsJson, Constants.ApplicationJson, APIVersion.v3_0).ConfigureAwait(continueOnCapturedContext: false);
            return apiResult;


        }



    }
}
