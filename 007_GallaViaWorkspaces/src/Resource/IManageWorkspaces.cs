/*
 * Wraps remote workspace endpoints as C# methods, one per call. Each method builds a fixed path
 * under /imanage/workspace and hands it to the single ApiRunner created in the constructor,
 * together with either a request object or a dictionary of fields. Every method has a twin ending
 * in Async that sends the identical path and arguments through the runner's task-returning entry
 * point, so each pair must be edited together. JSON calls pass the request object with
 * "application/json". Form calls leave that argument null and pass a field dictionary with
 * "application/x-www-form-urlencoded". One download passes a query dictionary in the last slot,
 * and uploads use separate runner methods that take the file data and a progress callback. The
 * class keeps no state besides the runner and imposes no call order of its own.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Enums;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// A concrete class despite the leading I, so callers build it with new rather than implement
    /// it. Each instance constructs its own ApiRunner, so two instances over the same connection do
    /// not share a runner.
    /// </summary>
    public class IManageWorkspaces
    {
        /// <summary>
        /// Set only in the constructor and read by every request method. It is the class's only
        /// state, so all calls from one instance go through the same runner, and through it the
        /// same connection and session callbacks.
        /// </summary>
        ApiRunner m_ApiRunner;
 
        /// <summary>
        /// No null check happens here. Both arguments reach the ApiRunner constructor unchanged, so
        /// whatever that constructor does with a missing connection or callbacks object is what
        /// callers get.
        /// </summary>
        public IManageWorkspaces(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }
        /// <summary>
        /// Differs from AcquireLicenseV30 only by the trailing /rms segment. Both send
        /// AcquireIManageLicenseRequestJson and expect TransientDocumentLicenseJson, so calling the
        /// wrong one still compiles and only the path tells them apart. The two trailing nulls fill
        /// the slots where the form methods put their field dictionary and the GET download puts
        /// its query dictionary.
        /// </summary>
        public TransientDocumentLicenseJson AcquireLicenseRmsV30(AcquireIManageLicenseRequestJson acquireIManageLicenseRequestJson)
        {
            string path = "/imanage/workspace/license/rms";
            return m_ApiRunner.SendAPIRequest<TransientDocumentLicenseJson>(RequestMethod.POST, path, acquireIManageLicenseRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns the runner's task directly instead of awaiting it. This method therefore has no
        /// async state machine, and any exception thrown before the runner hands back a task
        /// reaches the caller at the call itself rather than through the task.
        /// </summary>
        public Task<TransientDocumentLicenseJson> AcquireLicenseRmsV30Async(AcquireIManageLicenseRequestJson acquireIManageLicenseRequestJson)
        {
            string path = "/imanage/workspace/license/rms";
            return m_ApiRunner.SendAPIRequestAsync<TransientDocumentLicenseJson>(RequestMethod.POST, path, acquireIManageLicenseRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Base license path, sharing request and result types with the /rms variant above. When
        /// adding another license variant, copy the pattern of a distinct path literal in both the
        /// sync and async methods.
        /// </summary>
        public TransientDocumentLicenseJson AcquireLicenseV30(AcquireIManageLicenseRequestJson acquireIManageLicenseRequestJson)
        {
            string path = "/imanage/workspace/license";
            return m_ApiRunner.SendAPIRequest<TransientDocumentLicenseJson>(RequestMethod.POST, path, acquireIManageLicenseRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The path literal is repeated here rather than shared with the synchronous method, so a
        /// change to one must be copied to the other by hand.
        /// </summary>
        public Task<TransientDocumentLicenseJson> AcquireLicenseV30Async(AcquireIManageLicenseRequestJson acquireIManageLicenseRequestJson)
        {
            string path = "/imanage/workspace/license";
            return m_ApiRunner.SendAPIRequestAsync<TransientDocumentLicenseJson>(RequestMethod.POST, path, acquireIManageLicenseRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Sends the whole AddEntitiesIManageJson as one body and gets one BulkOperationResultJson
        /// back. The same bulk result type is also returned by the delete, permission change,
        /// invite, sign-out and validate calls below, so a single handler can read them all.
        /// </summary>
        public BulkOperationResultJson AddEntitiesV30(AddEntitiesIManageJson addEntitiesIManageJson)
        {
            string path = "/imanage/workspace/entities/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, addEntitiesIManageJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> AddEntitiesV30Async(AddEntitiesIManageJson addEntitiesIManageJson)
        {
            string path = "/imanage/workspace/entities/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, addEntitiesIManageJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The method name says notification, but the path is logAction and the body is an
        /// activity-log record type. When tracing this call, match on the path rather than the
        /// method name.
        /// </summary>
        public BulkOperationResultJson AddNotificationV30(CreateIManageActivityLogRecordJson createIManageActivityLogRecordJson)
        {
            string path = "/imanage/workspace/logAction";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, createIManageActivityLogRecordJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> AddNotificationV30Async(CreateIManageActivityLogRecordJson createIManageActivityLogRecordJson)
        {
            string path = "/imanage/workspace/logAction";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, createIManageActivityLogRecordJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The document and folder permission-request calls form two parallel families (add, list,
        /// listLastResolve, resolve) whose paths differ only in documents versus folder. Each
        /// family has its own request types, so the compiler stops a document request from being
        /// passed to a folder method.
        /// </summary>
        public BulkOperationResultJson AddTransientDocumentPermissionRequestV30(AddIManageDocumentPermissionRequestJson addIManageDocumentPermissionRequestJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, addIManageDocumentPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Must keep the same path as the synchronous add-document-permission-request method above,
        /// because the two literals are independent strings.
        /// </summary>
        public Task<BulkOperationResultJson> AddTransientDocumentPermissionRequestV30Async(AddIManageDocumentPermissionRequestJson addIManageDocumentPermissionRequestJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, addIManageDocumentPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Folder counterpart of the call above. The path uses the singular folder, as do
        /// folder/create and folder/rename, while the listing, info and settings paths use the
        /// plural folders.
        /// </summary>
        public BulkOperationResultJson AddTransientFolderPermissionRequestV30(AddIManageFolderPermissionRequestJson addIManageFolderPermissionRequestJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, addIManageFolderPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> AddTransientFolderPermissionRequestV30Async(AddIManageFolderPermissionRequestJson addIManageFolderPermissionRequestJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, addIManageFolderPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Named for default permissions, but it posts to entities/permissions/change, the sibling
        /// of entities/add. It answers with a bulk result rather than the changed entities.
        /// </summary>
        public BulkOperationResultJson ChangeDefaultPermissionsBulkV30(ChangeEntitiesIManageJson changeEntitiesIManageJson)
        {
            string path = "/imanage/workspace/entities/permissions/change";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, changeEntitiesIManageJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> ChangeDefaultPermissionsBulkV30Async(ChangeEntitiesIManageJson changeEntitiesIManageJson)
        {
            string path = "/imanage/workspace/entities/permissions/change";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, changeEntitiesIManageJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Takes the same CheckIManageCredentialJson type as SignOutIManageWorkspaceV30, so one
        /// request object can be passed to both the check and the sign-out.
        /// </summary>
        public CheckIManageCredentialResultJson CheckForCredentialV30(CheckIManageCredentialJson checkIManageCredentialJson)
        {
            string path = "/imanage/workspace/hasCredential";
            return m_ApiRunner.SendAPIRequest<CheckIManageCredentialResultJson>(RequestMethod.POST, path, checkIManageCredentialJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the credential check, returning a task of the same result type with the
        /// same path literal.
        /// </summary>
        public Task<CheckIManageCredentialResultJson> CheckForCredentialV30Async(CheckIManageCredentialJson checkIManageCredentialJson)
        {
            string path = "/imanage/workspace/hasCredential";
            return m_ApiRunner.SendAPIRequestAsync<CheckIManageCredentialResultJson>(RequestMethod.POST, path, checkIManageCredentialJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The method name already ends in Async because the path ends in /async, yet this member
        /// still returns its result directly rather than a Task. Its task-returning twin is
        /// therefore named AsyncV30Async. The answer is a transaction result, not the copied
        /// documents.
        /// </summary>
        public IManageDocumentsTransactionResultJson CopyDocumentsFromRoomsToExchangeAsyncV30(CopyIManageDocumentToExchangeAsyncJson copyIManageDocumentToExchangeAsyncJson)
        {
            string path = "/imanage/workspace/copy/exchange/async";
            return m_ApiRunner.SendAPIRequest<IManageDocumentsTransactionResultJson>(RequestMethod.POST, path, copyIManageDocumentToExchangeAsyncJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The true asynchronous version of the copy call. It differs from the method above only in
        /// going through SendAPIRequestAsync and returning Task.
        /// </summary>
        public Task<IManageDocumentsTransactionResultJson> CopyDocumentsFromRoomsToExchangeAsyncV30Async(CopyIManageDocumentToExchangeAsyncJson copyIManageDocumentToExchangeAsyncJson)
        {
            string path = "/imanage/workspace/copy/exchange/async";
            return m_ApiRunner.SendAPIRequestAsync<IManageDocumentsTransactionResultJson>(RequestMethod.POST, path, copyIManageDocumentToExchangeAsyncJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Unlike the bulk add and delete calls, this one answers with a single IManageFolderJson
        /// describing the folder, not a BulkOperationResultJson.
        /// </summary>
        public IManageFolderJson CreateFolderV30(CreateIManageFolderJson createIManageFolderJson)
        {
            string path = "/imanage/workspace/folder/create";
            return m_ApiRunner.SendAPIRequest<IManageFolderJson>(RequestMethod.POST, path, createIManageFolderJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<IManageFolderJson> CreateFolderV30Async(CreateIManageFolderJson createIManageFolderJson)
        {
            string path = "/imanage/workspace/folder/create";
            return m_ApiRunner.SendAPIRequestAsync<IManageFolderJson>(RequestMethod.POST, path, createIManageFolderJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns SubmitIfNewIManageDocumentJson, the same result type as SubmitDocumentIfNewV30,
        /// so code that handles that response can serve both calls. The path uses the singular
        /// document segment: document/new/create.
        /// </summary>
        public SubmitIfNewIManageDocumentJson CreateIManageDocumentV30(CreateNewIManageDocumentJson createNewIManageDocumentJson)
        {
            string path = "/imanage/workspace/document/new/create";
            return m_ApiRunner.SendAPIRequest<SubmitIfNewIManageDocumentJson>(RequestMethod.POST, path, createNewIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<SubmitIfNewIManageDocumentJson> CreateIManageDocumentV30Async(CreateNewIManageDocumentJson createNewIManageDocumentJson)
        {
            string path = "/imanage/workspace/document/new/create";
            return m_ApiRunner.SendAPIRequestAsync<SubmitIfNewIManageDocumentJson>(RequestMethod.POST, path, createNewIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Room in the name, workspace in the path. The body is IManageMatterInfoJson and the
        /// answer is a TransientWorkspaceJson. DeleteRoomV30 below removes through
        /// /imanage/workspace/delete.
        /// </summary>
        public TransientWorkspaceJson CreateRoomV30(IManageMatterInfoJson iManageMatterInfoJson)
        {
            string path = "/imanage/workspace/create";
            return m_ApiRunner.SendAPIRequest<TransientWorkspaceJson>(RequestMethod.POST, path, iManageMatterInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<TransientWorkspaceJson> CreateRoomV30Async(IManageMatterInfoJson iManageMatterInfoJson)
        {
            string path = "/imanage/workspace/create";
            return m_ApiRunner.SendAPIRequestAsync<TransientWorkspaceJson>(RequestMethod.POST, path, iManageMatterInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The request type names both documents and folders, while the path mentions only
        /// documents. One bulk result comes back for the whole request.
        /// </summary>
        public BulkOperationResultJson DeleteDocumentsAndFoldersV30(DeleteIManageDocumentsAndFoldersJson deleteIManageDocumentsAndFoldersJson)
        {
            string path = "/imanage/workspace/documents/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteIManageDocumentsAndFoldersJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> DeleteDocumentsAndFoldersV30Async(DeleteIManageDocumentsAndFoldersJson deleteIManageDocumentsAndFoldersJson)
        {
            string path = "/imanage/workspace/documents/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteIManageDocumentsAndFoldersJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Sent as a POST with a JSON body rather than an HTTP DELETE. Both delete calls in this
        /// class pass RequestMethod.POST.
        /// </summary>
        public BulkOperationResultJson DeleteRoomV30(DeleteIManageWorkspaceJson deleteIManageWorkspaceJson)
        {
            string path = "/imanage/workspace/delete";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, deleteIManageWorkspaceJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> DeleteRoomV30Async(DeleteIManageWorkspaceJson deleteIManageWorkspaceJson)
        {
            string path = "/imanage/workspace/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, deleteIManageWorkspaceJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Builds the path by plain string concatenation. Example: roomId "r1" and documentGuid
        /// "g2" give /imanage/workspace/r1/documents/g2/upload/completed. A null argument
        /// concatenates as an empty string, so a null roomId gives
        /// /imanage/workspace//documents/... with no exception raised here. The parameter order,
        /// guid first, is the reverse of the order the values take in the path.
        /// </summary>
        public BulkOperationResultJson DocumentUploadCompleteV30(string documentGuid, string roomId)
        {
            string path = "/imanage/workspace/" + roomId + "/documents/" + documentGuid + "/upload/completed";
            // No request object is sent, yet application/json is still given as the content type.
            // The path mirrors the upload path built in UploadDocumentByPostV30, so both calls
            // need the same roomId and documentGuid pair.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> DocumentUploadCompleteV30Async(string documentGuid, string roomId)
        {
            // Same concatenation as the synchronous version. Keep the two in step if the segment
            // layout changes.
            string path = "/imanage/workspace/" + roomId + "/documents/" + documentGuid + "/upload/completed";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Form-encoded call. Instead of a JSON object, it fills a dictionary, passes it in the
        /// sixth argument slot with application/x-www-form-urlencoded, and leaves the JSON body
        /// argument null. The result is a Stream that this class does not keep, so reading and
        /// disposing it fall to the caller.
        /// </summary>
        public Stream DownloadDocumentsFormV30(HashSet<string> documentItemIds, HashSet<string> folderItemIds, string wdUniqueDownloadKey, string workspaceUuid, string downloadType = "MAX_ALLOWED")
        {
            string path = "/imanage/workspace/download/documents.zip";
            // Indexer assignment overwrites rather than throws, so a repeated key keeps only its
            // last value. Keys are written in alphabetical order, a pattern every dictionary in
            // this class follows.
            var bodyParameters = new Dictionary<string, object>();
            // A HashSet holds each id at most once, so duplicate ids never reach the request, and
            // its enumeration order is unspecified. The set object itself is stored as the value,
            // and turning it into form text is left to the runner.
            bodyParameters["documentItemIds"] = documentItemIds;
            // downloadType defaults to MAX_ALLOWED when the caller omits it. Document and folder
            // id sets are both added, so one request can name items of either kind.
            bodyParameters["downloadType"] = downloadType;
            bodyParameters["folderItemIds"] = folderItemIds;
            bodyParameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            bodyParameters["workspaceUuid"] = workspaceUuid;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, bodyParameters, null);
        }
        /// <summary>
        /// Async twin of the zip download. It builds an identical dictionary and passes the same
        /// content type, so any new field must be added in both places.
        /// </summary>
        public Task<Stream> DownloadDocumentsFormV30Async(HashSet<string> documentItemIds, HashSet<string> folderItemIds, string wdUniqueDownloadKey, string workspaceUuid, string downloadType = "MAX_ALLOWED")
        {
            string path = "/imanage/workspace/download/documents.zip";
            var bodyParameters = new Dictionary<string, object>();
            bodyParameters["documentItemIds"] = documentItemIds;
            bodyParameters["downloadType"] = downloadType;
            bodyParameters["folderItemIds"] = folderItemIds;
            bodyParameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            bodyParameters["workspaceUuid"] = workspaceUuid;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, bodyParameters, null);
        }
        /// <summary>
        /// Shares the Stream result with the other downloads. Only the request type and the
        /// download/encrypted path distinguish it from DownloadSingleDocumentV30.
        /// </summary>
        public Stream DownloadEncryptedDocumentV30(DownloadEncryptedIManageDocumentJson downloadEncryptedIManageDocumentJson)
        {
            string path = "/imanage/workspace/download/encrypted";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadEncryptedIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> DownloadEncryptedDocumentV30Async(DownloadEncryptedIManageDocumentJson downloadEncryptedIManageDocumentJson)
        {
            string path = "/imanage/workspace/download/encrypted";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadEncryptedIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The only GET in the class. The workspace id goes into the path, and the item id and
        /// options go into a query dictionary passed as the last argument, with null in both body
        /// slots. Example: workspaceGuid "w1" and itemId "42" with the defaults give path
        /// /imanage/workspace/w1/download with downloadType ORIGINAL and forceWatermarks false in
        /// the query.
        /// </summary>
        public Stream DownloadOriginalV30(string workspaceGuid, string itemId, string downloadType = "ORIGINAL", string forceWatermarks = "false")
        {
            string path = "/imanage/workspace/" + workspaceGuid + "/download";
            var queryParameters = new Dictionary<string, object>();
            queryParameters["downloadType"] = downloadType;
            // forceWatermarks is a string here, defaulting to "false", whereas the form overload
            // of DownloadSingleDocumentForWebV30 takes a bool. Callers of this method pass text
            // such as "true".
            queryParameters["forceWatermarks"] = forceWatermarks;
            queryParameters["itemId"] = itemId;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParameters);
        }
        /// <summary>
        /// Async twin of the GET download. It repeats the GET method and the query-slot placement,
        /// so changing either must be done in both methods.
        /// </summary>
        public Task<Stream> DownloadOriginalV30Async(string workspaceGuid, string itemId, string downloadType = "ORIGINAL", string forceWatermarks = "false")
        {
            string path = "/imanage/workspace/" + workspaceGuid + "/download";
            var queryParameters = new Dictionary<string, object>();
            queryParameters["downloadType"] = downloadType;
            queryParameters["forceWatermarks"] = forceWatermarks;
            queryParameters["itemId"] = itemId;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, path, null, "application/json", APIVersion.v3_0, null, queryParameters);
        }
        /// <summary>
        /// The PDF download methods differ only by the final path segment (android, iPhone, mac,
        /// gallavia). The gallavia one alone takes its own request type.
        /// </summary>
        public Stream DownloadProtectedPdfForAndroidV30(DownloadIManagePdfJson downloadIManagePdfJson)
        {
            // As with each PDF call, the request object is the entire JSON body and the PDF comes
            // back as a Stream that the caller owns once returned.
            string path = "/imanage/workspace/download/PDF/android";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadIManagePdfJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> DownloadProtectedPdfForAndroidV30Async(DownloadIManagePdfJson downloadIManagePdfJson)
        {
            string path = "/imanage/workspace/download/PDF/android";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadIManagePdfJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Because this call has its own request type, fields added to DownloadIManagePdfJson do
        /// not reach it. Changes meant for all four PDF calls must touch both request types.
        /// </summary>
        public Stream DownloadProtectedPdfForGallaviaV30(DownloadIManagePdfForGallaviaJson downloadIManagePdfForGallaviaJson)
        {
            string path = "/imanage/workspace/download/PDF/gallavia";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadIManagePdfForGallaviaJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> DownloadProtectedPdfForGallaviaV30Async(DownloadIManagePdfForGallaviaJson downloadIManagePdfForGallaviaJson)
        {
            string path = "/imanage/workspace/download/PDF/gallavia";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadIManagePdfForGallaviaJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The segment is iPhone with a capital P, unlike the lower-case android and mac segments.
        /// The async twin repeats the same casing, and any copy of the literal should keep it.
        /// </summary>
        public Stream DownloadProtectedPdfForIphoneV30(DownloadIManagePdfJson downloadIManagePdfJson)
        {
            string path = "/imanage/workspace/download/PDF/iPhone";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadIManagePdfJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> DownloadProtectedPdfForIphoneV30Async(DownloadIManagePdfJson downloadIManagePdfJson)
        {
            string path = "/imanage/workspace/download/PDF/iPhone";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadIManagePdfJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Stream DownloadProtectedPdfForMacV30(DownloadIManagePdfJson downloadIManagePdfJson)
        {
            string path = "/imanage/workspace/download/PDF/mac";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadIManagePdfJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the mac PDF call, with the same path literal and request type.
        /// </summary>
        public Task<Stream> DownloadProtectedPdfForMacV30Async(DownloadIManagePdfJson downloadIManagePdfJson)
        {
            string path = "/imanage/workspace/download/PDF/mac";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadIManagePdfJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Two overloads share the downloadForWeb path. This one sends a request object as JSON,
        /// and the one further down sends loose values as form fields. Both return a Stream.
        /// </summary>
        public Stream DownloadSingleDocumentForWebV30(DownloadSingleIManageDocumentJson downloadSingleIManageDocumentJson)
        {
            string path = "/imanage/workspace/documents/downloadForWeb";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadSingleIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> DownloadSingleDocumentForWebV30Async(DownloadSingleIManageDocumentJson downloadSingleIManageDocumentJson)
        {
            string path = "/imanage/workspace/documents/downloadForWeb";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadSingleIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Form overload of the call above. forceWatermarks is a bool boxed into the dictionary
        /// rather than a string, and downloadType defaults to MAX_ALLOWED. A call that supplies
        /// only the three required strings therefore asks for that type without forced watermarks.
        /// </summary>
        public Stream DownloadSingleDocumentForWebV30(string itemId, string wdUniqueDownloadKey, string workspaceUuid, string downloadType = "MAX_ALLOWED", bool forceWatermarks = false)
        {
            string path = "/imanage/workspace/documents/downloadForWeb";
            var bodyParameters = new Dictionary<string, object>();
            bodyParameters["downloadType"] = downloadType;
            // The bool is stored as a boxed object, so its textual form in the form body depends
            // on how the runner converts field values.
            bodyParameters["forceWatermarks"] = forceWatermarks;
            bodyParameters["itemId"] = itemId;
            bodyParameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            bodyParameters["workspaceUuid"] = workspaceUuid;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, bodyParameters, null);
        }
        /// <summary>
        /// Async form overload. Its dictionary must match the synchronous one key for key, since
        /// the server sees the same path either way.
        /// </summary>
        public Task<Stream> DownloadSingleDocumentForWebV30Async(string itemId, string wdUniqueDownloadKey, string workspaceUuid, string downloadType = "MAX_ALLOWED", bool forceWatermarks = false)
        {
            string path = "/imanage/workspace/documents/downloadForWeb";
            var bodyParameters = new Dictionary<string, object>();
            bodyParameters["downloadType"] = downloadType;
            bodyParameters["forceWatermarks"] = forceWatermarks;
            bodyParameters["itemId"] = itemId;
            bodyParameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            bodyParameters["workspaceUuid"] = workspaceUuid;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, bodyParameters, null);
        }
        /// <summary>
        /// Same request type as the JSON downloadForWeb overload, but the path ends in
        /// documents/download rather than documents/downloadForWeb. The compiler cannot catch a
        /// swap between the two.
        /// </summary>
        public Stream DownloadSingleDocumentV30(DownloadSingleIManageDocumentJson downloadSingleIManageDocumentJson)
        {
            string path = "/imanage/workspace/documents/download";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadSingleIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> DownloadSingleDocumentV30Async(DownloadSingleIManageDocumentJson downloadSingleIManageDocumentJson)
        {
            string path = "/imanage/workspace/documents/download";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadSingleIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The bulk settings request is sent whole, and one BulkOperationResultJson reports on it.
        /// The path is under the plural folders/documents.
        /// </summary>
        public BulkOperationResultJson EditFoldersAndDocumentsSettingsBulkV30(IManageEditFoldersAndDocumentsSettingsBulkJson iManageEditFoldersAndDocumentsSettingsBulkJson)
        {
            string path = "/imanage/workspace/folders/documents/settings/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, iManageEditFoldersAndDocumentsSettingsBulkJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> EditFoldersAndDocumentsSettingsBulkV30Async(IManageEditFoldersAndDocumentsSettingsBulkJson iManageEditFoldersAndDocumentsSettingsBulkJson)
        {
            string path = "/imanage/workspace/folders/documents/settings/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, iManageEditFoldersAndDocumentsSettingsBulkJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Despite the Export name, this posts to a csv/create path and returns the file body as a
        /// Stream. ExportActivityLogV30 uses the same csv/create pattern for the activity log.
        /// </summary>
        public Stream ExportActivityHistoryForRoomsV30(ExportActivityHistoryForTransientRoomsJson exportActivityHistoryForTransientRoomsJson)
        {
            string path = "/imanage/workspace/activityHistory/csv/create";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, exportActivityHistoryForTransientRoomsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> ExportActivityHistoryForRoomsV30Async(ExportActivityHistoryForTransientRoomsJson exportActivityHistoryForTransientRoomsJson)
        {
            string path = "/imanage/workspace/activityHistory/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, exportActivityHistoryForTransientRoomsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Shares GetIManageDocumentActivityLogRequestJson with GetActivityLogV30. The same request
        /// yields a CSV Stream here and a paged record list there, so one request object can feed
        /// both.
        /// </summary>
        public Stream ExportActivityLogV30(GetIManageDocumentActivityLogRequestJson getIManageDocumentActivityLogRequestJson)
        {
            string path = "/imanage/workspace/activityLog/csv/create";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, getIManageDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<Stream> ExportActivityLogV30Async(GetIManageDocumentActivityLogRequestJson getIManageDocumentActivityLogRequestJson)
        {
            string path = "/imanage/workspace/activityLog/csv/create";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, getIManageDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Overloaded by parameter list onto two different paths. With no argument it posts to
        /// guid/create, and with a GenerateTransientDocumentGuidJson it posts to
        /// documents/guid/create. Both return GuidJson, so the result does not show which path was
        /// used.
        /// </summary>
        public GuidJson GenerateGuidV30()
        {
            string path = "/imanage/workspace/guid/create";
            // Nothing is sent as a body, but null and application/json are still passed so that
            // the runner call keeps the same shape as the other JSON calls.
            return m_ApiRunner.SendAPIRequest<GuidJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<GuidJson> GenerateGuidV30Async()
        {
            string path = "/imanage/workspace/guid/create";
            return m_ApiRunner.SendAPIRequestAsync<GuidJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// A call written GenerateGuidV30(null) compiles and selects this overload, because the
        /// parameterless one cannot take an argument. It then posts a null body to the
        /// document-scoped path.
        /// </summary>
        public GuidJson GenerateGuidV30(GenerateTransientDocumentGuidJson generateTransientDocumentGuidJson)
        {
            string path = "/imanage/workspace/documents/guid/create";
            return m_ApiRunner.SendAPIRequest<GuidJson>(RequestMethod.POST, path, generateTransientDocumentGuidJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<GuidJson> GenerateGuidV30Async(GenerateTransientDocumentGuidJson generateTransientDocumentGuidJson)
        {
            string path = "/imanage/workspace/documents/guid/create";
            return m_ApiRunner.SendAPIRequestAsync<GuidJson>(RequestMethod.POST, path, generateTransientDocumentGuidJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns one page of ActivityLogRecordJson inside PagingItemListJson. Paging values
        /// travel inside the request object here, unlike the form overload below, which takes
        /// pageNumber and pageSize as arguments.
        /// </summary>
        public PagingItemListJson<ActivityLogRecordJson> GetActivityLogV30(GetIManageDocumentActivityLogRequestJson getIManageDocumentActivityLogRequestJson)
        {
            string path = "/imanage/workspace/activityLog";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, path, getIManageDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<PagingItemListJson<ActivityLogRecordJson>> GetActivityLogV30Async(GetIManageDocumentActivityLogRequestJson getIManageDocumentActivityLogRequestJson)
        {
            string path = "/imanage/workspace/activityLog";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, path, getIManageDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Same name as the call above but a different path, result and encoding:
        /// activityLog/csv/export, a Stream, and form fields. With the defaults the body carries
        /// lastActionPerUser false, pageNumber 0 and pageSize 100. Passing pageNumber 2 and
        /// pageSize 50 simply replaces those two entries.
        /// </summary>
        public Stream GetActivityLogV30(string documentItemId, string fromDate, string toDate, string workspaceUuid, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            string path = "/imanage/workspace/activityLog/csv/export";
            var bodyParameters = new Dictionary<string, object>();
            // The four strings are required positional arguments and are stored even when null.
            // fromDate and toDate go through as text, with no parsing or range check in this
            // method.
            bodyParameters["documentItemId"] = documentItemId;
            bodyParameters["fromDate"] = fromDate;
            bodyParameters["lastActionPerUser"] = lastActionPerUser;
            bodyParameters["pageNumber"] = pageNumber;
            bodyParameters["pageSize"] = pageSize;
            bodyParameters["toDate"] = toDate;
            bodyParameters["workspaceUuid"] = workspaceUuid;
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, bodyParameters, null);
        }
        /// <summary>
        /// Async twin of the CSV export overload. It shares the same defaults, so a caller
        /// switching between the two gets the same page unless it passes values explicitly.
        /// </summary>
        public Task<Stream> GetActivityLogV30Async(string documentItemId, string fromDate, string toDate, string workspaceUuid, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            string path = "/imanage/workspace/activityLog/csv/export";
            var bodyParameters = new Dictionary<string, object>();
            bodyParameters["documentItemId"] = documentItemId;
            bodyParameters["fromDate"] = fromDate;
            bodyParameters["lastActionPerUser"] = lastActionPerUser;
            bodyParameters["pageNumber"] = pageNumber;
            bodyParameters["pageSize"] = pageSize;
            bodyParameters["toDate"] = toDate;
            bodyParameters["workspaceUuid"] = workspaceUuid;
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, bodyParameters, null);
        }
        /// <summary>
        /// The request type IManageDocumentInfoJson and the result type IManageDocumentJson have
        /// similar names, but the compiler rejects passing one where the other is expected.
        /// </summary>
        public IManageDocumentJson GetDocumentInfoV30(IManageDocumentInfoJson iManageDocumentInfoJson)
        {
            string path = "/imanage/workspace/document/info";
            return m_ApiRunner.SendAPIRequest<IManageDocumentJson>(RequestMethod.POST, path, iManageDocumentInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<IManageDocumentJson> GetDocumentInfoV30Async(IManageDocumentInfoJson iManageDocumentInfoJson)
        {
            string path = "/imanage/workspace/document/info";
            return m_ApiRunner.SendAPIRequestAsync<IManageDocumentJson>(RequestMethod.POST, path, iManageDocumentInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The path ends in info/list, yet the result is one IManageFolderInfoResultJson rather
        /// than an ItemListJson or PagingItemListJson.
        /// </summary>
        public IManageFolderInfoResultJson GetFolderInfoV30(GetIManageFolderInfoJson getIManageFolderInfoJson)
        {
            string path = "/imanage/workspace/folders/info/list";
            return m_ApiRunner.SendAPIRequest<IManageFolderInfoResultJson>(RequestMethod.POST, path, getIManageFolderInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<IManageFolderInfoResultJson> GetFolderInfoV30Async(GetIManageFolderInfoJson getIManageFolderInfoJson)
        {
            string path = "/imanage/workspace/folders/info/list";
            return m_ApiRunner.SendAPIRequestAsync<IManageFolderInfoResultJson>(RequestMethod.POST, path, getIManageFolderInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Uses the same info/list suffix, under path/ instead of folders/.
        /// GetValidIManagePathInfoListV30 below is a separate valid/path/info/list call with a
        /// paged result.
        /// </summary>
        public TransientPathInfoJson GetIManagePathInfoV30(GetIManagePathInfoJson getIManagePathInfoJson)
        {
            string path = "/imanage/workspace/path/info/list";
            return m_ApiRunner.SendAPIRequest<TransientPathInfoJson>(RequestMethod.POST, path, getIManagePathInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<TransientPathInfoJson> GetIManagePathInfoV30Async(GetIManagePathInfoJson getIManagePathInfoJson)
        {
            string path = "/imanage/workspace/path/info/list";
            return m_ApiRunner.SendAPIRequestAsync<TransientPathInfoJson>(RequestMethod.POST, path, getIManagePathInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns ItemListJson, the unpaged list wrapper, of EntityPermissionJson. The path ends
        /// in lower-case /ios, while the method name spells IOS.
        /// </summary>
        public ItemListJson<EntityPermissionJson> GetPermissionsForIOSV30(GetIManageDocumentPermissionsForIosJson getIManageDocumentPermissionsForIosJson)
        {
            string path = "/imanage/workspace/documents/permissions/ios";
            return m_ApiRunner.SendAPIRequest<ItemListJson<EntityPermissionJson>>(RequestMethod.POST, path, getIManageDocumentPermissionsForIosJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<ItemListJson<EntityPermissionJson>> GetPermissionsForIOSV30Async(GetIManageDocumentPermissionsForIosJson getIManageDocumentPermissionsForIosJson)
        {
            string path = "/imanage/workspace/documents/permissions/ios";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<EntityPermissionJson>>(RequestMethod.POST, path, getIManageDocumentPermissionsForIosJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Although named for path info, it returns a paged list of IManageDocumentJson, so callers
        /// iterate over documents rather than path records.
        /// </summary>
        public PagingItemListJson<IManageDocumentJson> GetValidIManagePathInfoListV30(GetValidIManagePathInfoListJson getValidIManagePathInfoListJson)
        {
            string path = "/imanage/workspace/valid/path/info/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<IManageDocumentJson>>(RequestMethod.POST, path, getValidIManagePathInfoListJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<PagingItemListJson<IManageDocumentJson>> GetValidIManagePathInfoListV30Async(GetValidIManagePathInfoListJson getValidIManagePathInfoListJson)
        {
            string path = "/imanage/workspace/valid/path/info/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<IManageDocumentJson>>(RequestMethod.POST, path, getValidIManagePathInfoListJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The path repeats workspace, as in /imanage/workspace/workspace/info, because every path
        /// here begins with /imanage/workspace and this endpoint adds its own workspace segment.
        /// </summary>
        public IManageWorkspaceInfoJson GetWorkspaceInfoV30(GetIManageWorkspaceInfoJson getIManageWorkspaceInfoJson)
        {
            string path = "/imanage/workspace/workspace/info";
            return m_ApiRunner.SendAPIRequest<IManageWorkspaceInfoJson>(RequestMethod.POST, path, getIManageWorkspaceInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<IManageWorkspaceInfoJson> GetWorkspaceInfoV30Async(GetIManageWorkspaceInfoJson getIManageWorkspaceInfoJson)
        {
            string path = "/imanage/workspace/workspace/info";
            return m_ApiRunner.SendAPIRequestAsync<IManageWorkspaceInfoJson>(RequestMethod.POST, path, getIManageWorkspaceInfoJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Starts a conversion and returns a TransientInitiateConversionResultJson. The answer
        /// describes the initiation, not converted content.
        /// </summary>
        public TransientInitiateConversionResultJson InitiateConversionV30(IManageInitiateConversionJson iManageInitiateConversionJson)
        {
            string path = "/imanage/workspace/conversion/initiate";
            return m_ApiRunner.SendAPIRequest<TransientInitiateConversionResultJson>(RequestMethod.POST, path, iManageInitiateConversionJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<TransientInitiateConversionResultJson> InitiateConversionV30Async(IManageInitiateConversionJson iManageInitiateConversionJson)
        {
            string path = "/imanage/workspace/conversion/initiate";
            return m_ApiRunner.SendAPIRequestAsync<TransientInitiateConversionResultJson>(RequestMethod.POST, path, iManageInitiateConversionJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// InviteV30 is overloaded by request type. IManageDocumentInviteJson goes to
        /// documents/invite and IManageInviteJson to /imanage/workspace/invite, so the static type
        /// of the argument alone decides which path is used.
        /// </summary>
        public BulkOperationResultJson InviteV30(IManageDocumentInviteJson iManageDocumentInviteJson)
        {
            string path = "/imanage/workspace/documents/invite";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, iManageDocumentInviteJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> InviteV30Async(IManageDocumentInviteJson iManageDocumentInviteJson)
        {
            string path = "/imanage/workspace/documents/invite";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, iManageDocumentInviteJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Workspace-level invite overload. It returns the same bulk result type as the
        /// document-level one, so callers can handle both responses alike.
        /// </summary>
        public BulkOperationResultJson InviteV30(IManageInviteJson iManageInviteJson)
        {
            string path = "/imanage/workspace/invite";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, iManageInviteJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> InviteV30Async(IManageInviteJson iManageInviteJson)
        {
            string path = "/imanage/workspace/invite";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, iManageInviteJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Items arrive typed only as BaseJson inside a paged list, so callers that need fields
        /// beyond BaseJson have to cast each item themselves.
        /// </summary>
        public PagingItemListJson<BaseJson> ListFoldersAndDocumentsV30(ListIManageFoldersAndDocumentsJson listIManageFoldersAndDocumentsJson)
        {
            string path = "/imanage/workspace/folders/documents/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, path, listIManageFoldersAndDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<PagingItemListJson<BaseJson>> ListFoldersAndDocumentsV30Async(ListIManageFoldersAndDocumentsJson listIManageFoldersAndDocumentsJson)
        {
            string path = "/imanage/workspace/folders/documents/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, path, listIManageFoldersAndDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Single-level folder listing with its own result type rather than a paged list. It sits
        /// beside folders/documents/list, which returns pages.
        /// </summary>
        public ListIManageFoldersSingleLevelResultJson ListFoldersSingleLevelV30(ListIManageFoldersJson listIManageFoldersJson)
        {
            string path = "/imanage/workspace/folders/list";
            return m_ApiRunner.SendAPIRequest<ListIManageFoldersSingleLevelResultJson>(RequestMethod.POST, path, listIManageFoldersJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<ListIManageFoldersSingleLevelResultJson> ListFoldersSingleLevelV30Async(ListIManageFoldersJson listIManageFoldersJson)
        {
            string path = "/imanage/workspace/folders/list";
            return m_ApiRunner.SendAPIRequestAsync<ListIManageFoldersSingleLevelResultJson>(RequestMethod.POST, path, listIManageFoldersJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Document side of the listLastResolve pair. Its item type is the document-specific
        /// last-resolved result, distinct from the folder one below.
        /// </summary>
        public ItemListJson<LastResolvedIManageDocumentPermissionRequestResultJson> ListLastResolvedTransientDocumentPermissionRequestsV30(ListLastResolvedTransientDocumentPermissionRequestsJson listLastResolvedTransientDocumentPermissionRequestsJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/listLastResolve";
            return m_ApiRunner.SendAPIRequest<ItemListJson<LastResolvedIManageDocumentPermissionRequestResultJson>>(RequestMethod.POST, path, listLastResolvedTransientDocumentPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<ItemListJson<LastResolvedIManageDocumentPermissionRequestResultJson>> ListLastResolvedTransientDocumentPermissionRequestsV30Async(ListLastResolvedTransientDocumentPermissionRequestsJson listLastResolvedTransientDocumentPermissionRequestsJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/listLastResolve";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<LastResolvedIManageDocumentPermissionRequestResultJson>>(RequestMethod.POST, path, listLastResolvedTransientDocumentPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Folder side of the listLastResolve pair. It uses the singular folder segment, like the
        /// other folder permission-request paths.
        /// </summary>
        public ItemListJson<LastResolvedIManageFolderPermissionRequestResultJson> ListLastResolvedTransientFolderPermissionRequestsV30(ListLastResolvedTransientFolderPermissionRequestsJson listLastResolvedTransientFolderPermissionRequestsJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/listLastResolve";
            return m_ApiRunner.SendAPIRequest<ItemListJson<LastResolvedIManageFolderPermissionRequestResultJson>>(RequestMethod.POST, path, listLastResolvedTransientFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<ItemListJson<LastResolvedIManageFolderPermissionRequestResultJson>> ListLastResolvedTransientFolderPermissionRequestsV30Async(ListLastResolvedTransientFolderPermissionRequestsJson listLastResolvedTransientFolderPermissionRequestsJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/listLastResolve";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<LastResolvedIManageFolderPermissionRequestResultJson>>(RequestMethod.POST, path, listLastResolvedTransientFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Matters come back in the same PagingItemListJson&lt;BaseJson&gt; shape as folders and
        /// documents, so one paging loop can serve both calls.
        /// </summary>
        public PagingItemListJson<BaseJson> ListMattersV30(ListIManageMattersJson listIManageMattersJson)
        {
            string path = "/imanage/workspace/matters/list";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, path, listIManageMattersJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<PagingItemListJson<BaseJson>> ListMattersV30Async(ListIManageMattersJson listIManageMattersJson)
        {
            string path = "/imanage/workspace/matters/list";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, path, listIManageMattersJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Named as an organization policy list, but the path is policy/document/list and the
        /// result is a single OrganizationPolicyJson, not a list.
        /// </summary>
        public OrganizationPolicyJson ListOrganizationPolicyV30(ListTransientOrganizationPolicyJson listTransientOrganizationPolicyJson)
        {
            string path = "/imanage/workspace/policy/document/list";
            return m_ApiRunner.SendAPIRequest<OrganizationPolicyJson>(RequestMethod.POST, path, listTransientOrganizationPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<OrganizationPolicyJson> ListOrganizationPolicyV30Async(ListTransientOrganizationPolicyJson listTransientOrganizationPolicyJson)
        {
            string path = "/imanage/workspace/policy/document/list";
            return m_ApiRunner.SendAPIRequestAsync<OrganizationPolicyJson>(RequestMethod.POST, path, listTransientOrganizationPolicyJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Returns one PermissionDetailsJson for the request. The path uses permissionDetails as a
        /// single camel-case segment.
        /// </summary>
        public PermissionDetailsJson ListPermissionDetailsV30(ListIManagePermissionDetailsJson listIManagePermissionDetailsJson)
        {
            string path = "/imanage/workspace/permissionDetails/list";
            return m_ApiRunner.SendAPIRequest<PermissionDetailsJson>(RequestMethod.POST, path, listIManagePermissionDetailsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<PermissionDetailsJson> ListPermissionDetailsV30Async(ListIManagePermissionDetailsJson listIManagePermissionDetailsJson)
        {
            string path = "/imanage/workspace/permissionDetails/list";
            return m_ApiRunner.SendAPIRequestAsync<PermissionDetailsJson>(RequestMethod.POST, path, listIManagePermissionDetailsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Document permission-request listing. It returns ItemListJson of
        /// IManageDocumentPermissionRequestsResultsJson, with no paging wrapper.
        /// </summary>
        public ItemListJson<IManageDocumentPermissionRequestsResultsJson> ListTransientDocumentsPermissionRequestsV30(ListTransientDocumentsPermissionRequestsJson listTransientDocumentsPermissionRequestsJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IManageDocumentPermissionRequestsResultsJson>>(RequestMethod.POST, path, listTransientDocumentsPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<ItemListJson<IManageDocumentPermissionRequestsResultsJson>> ListTransientDocumentsPermissionRequestsV30Async(ListTransientDocumentsPermissionRequestsJson listTransientDocumentsPermissionRequestsJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IManageDocumentPermissionRequestsResultsJson>>(RequestMethod.POST, path, listTransientDocumentsPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Folder variant of the listing above. Its item type is named for workspaces rather than
        /// folders, and because the two item types differ, the document and folder lists cannot
        /// share one typed collection.
        /// </summary>
        public ItemListJson<IManageWorkspacePermissionRequestsResultsJson> ListTransientFolderPermissionRequestsV30(ListTransientFolderPermissionRequestsJson listTransientFolderPermissionRequestsJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/list";
            return m_ApiRunner.SendAPIRequest<ItemListJson<IManageWorkspacePermissionRequestsResultsJson>>(RequestMethod.POST, path, listTransientFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<ItemListJson<IManageWorkspacePermissionRequestsResultsJson>> ListTransientFolderPermissionRequestsV30Async(ListTransientFolderPermissionRequestsJson listTransientFolderPermissionRequestsJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/list";
            return m_ApiRunner.SendAPIRequestAsync<ItemListJson<IManageWorkspacePermissionRequestsResultsJson>>(RequestMethod.POST, path, listTransientFolderPermissionRequestsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The method name says favorite, the request type says starred, and the path is
        /// markFavorite. All three refer to this one call.
        /// </summary>
        public BulkOperationResultJson MarkWorkspaceFavoriteV30(MarkIManageWorkspaceStarredJson markIManageWorkspaceStarredJson)
        {
            string path = "/imanage/workspace/markFavorite";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, markIManageWorkspaceStarredJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> MarkWorkspaceFavoriteV30Async(MarkIManageWorkspaceStarredJson markIManageWorkspaceStarredJson)
        {
            string path = "/imanage/workspace/markFavorite";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, markIManageWorkspaceStarredJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Renaming a document returns IManageDocumentJson, while renaming a folder below returns a
        /// dedicated RenameIManageFolderResultJson rather than a folder object.
        /// </summary>
        public IManageDocumentJson RenameDocumentV30(RenameIManageDocumentJson renameIManageDocumentJson)
        {
            string path = "/imanage/workspace/document/rename";
            return m_ApiRunner.SendAPIRequest<IManageDocumentJson>(RequestMethod.POST, path, renameIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<IManageDocumentJson> RenameDocumentV30Async(RenameIManageDocumentJson renameIManageDocumentJson)
        {
            string path = "/imanage/workspace/document/rename";
            return m_ApiRunner.SendAPIRequestAsync<IManageDocumentJson>(RequestMethod.POST, path, renameIManageDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Folder rename on the singular folder path, answering with its own result type.
        /// </summary>
        public RenameIManageFolderResultJson RenameFolderV30(RenameIManageFolderJson renameIManageFolderJson)
        {
            string path = "/imanage/workspace/folder/rename";
            return m_ApiRunner.SendAPIRequest<RenameIManageFolderResultJson>(RequestMethod.POST, path, renameIManageFolderJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<RenameIManageFolderResultJson> RenameFolderV30Async(RenameIManageFolderJson renameIManageFolderJson)
        {
            string path = "/imanage/workspace/folder/rename";
            return m_ApiRunner.SendAPIRequestAsync<RenameIManageFolderResultJson>(RequestMethod.POST, path, renameIManageFolderJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Resolve call for document permission requests. It reports through a bulk result, like
        /// the matching add call.
        /// </summary>
        public BulkOperationResultJson ResolveActionForTransientDocumentPermissionRequestV30(ResolveActionForIManageDocumentPermissionRequestJson resolveActionForIManageDocumentPermissionRequestJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, resolveActionForIManageDocumentPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> ResolveActionForTransientDocumentPermissionRequestV30Async(ResolveActionForIManageDocumentPermissionRequestJson resolveActionForIManageDocumentPermissionRequestJson)
        {
            string path = "/imanage/workspace/documents/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, resolveActionForIManageDocumentPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Folder resolve call. Its request type differs from the document one, so each family's
        /// resolve can only take its own requests.
        /// </summary>
        public BulkOperationResultJson ResolveActionForTransientFolderPermissionRequestV30(ResolveActionForIManageFolderPermissionRequestJson resolveActionForIManageFolderPermissionRequestJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, resolveActionForIManageFolderPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> ResolveActionForTransientFolderPermissionRequestV30Async(ResolveActionForIManageFolderPermissionRequestJson resolveActionForIManageFolderPermissionRequestJson)
        {
            string path = "/imanage/workspace/folder/permissions/requests/resolve";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, resolveActionForIManageFolderPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Saving credentials answers with a TransientFolderJson, a folder object, rather than a
        /// bulk status.
        /// </summary>
        public TransientFolderJson SaveTransientWorkspaceCredentialsV30(SaveTransientWorkspaceCredentialsJson saveTransientWorkspaceCredentialsJson)
        {
            string path = "/imanage/workspace/credentials/save";
            return m_ApiRunner.SendAPIRequest<TransientFolderJson>(RequestMethod.POST, path, saveTransientWorkspaceCredentialsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<TransientFolderJson> SaveTransientWorkspaceCredentialsV30Async(SaveTransientWorkspaceCredentialsJson saveTransientWorkspaceCredentialsJson)
        {
            string path = "/imanage/workspace/credentials/save";
            return m_ApiRunner.SendAPIRequestAsync<TransientFolderJson>(RequestMethod.POST, path, saveTransientWorkspaceCredentialsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// The only SendAPIRequest call typed string, so the response is handed back as text rather
        /// than as a JSON object.
        /// </summary>
        public string SendBulkEmailV30(SendEmailsToIManageDocumentsJson sendEmailsToIManageDocumentsJson)
        {
            string path = "/imanage/workspace/documents/emails/send";
            return m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, path, sendEmailsToIManageDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<string> SendBulkEmailV30Async(SendEmailsToIManageDocumentsJson sendEmailsToIManageDocumentsJson)
        {
            string path = "/imanage/workspace/documents/emails/send";
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, path, sendEmailsToIManageDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Sign-in sends CreateiManageWorkspaceCredentialsJson, with a lower-case i after Create,
        /// and returns SignInIManageResultJson. The type names must be spelled exactly when used.
        /// </summary>
        public SignInIManageResultJson SignInIManageWorkspaceV30(CreateiManageWorkspaceCredentialsJson createiManageWorkspaceCredentialsJson)
        {
            string path = "/imanage/workspace/signIn";
            return m_ApiRunner.SendAPIRequest<SignInIManageResultJson>(RequestMethod.POST, path, createiManageWorkspaceCredentialsJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<SignInIManageResultJson> SignInIManageWorkspaceV30Async(CreateiManageWorkspaceCredentialsJson createiManageWorkspaceCredentialsJson)
        {
            string path = "/imanage/workspace/signIn";
            return m_ApiRunner.SendAPIRequestAsync<SignInIManageResultJson>(RequestMethod.POST, path, createiManageWorkspaceCredentialsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Sign-out reuses the credential-check request type and returns a bulk result, unlike
        /// sign-in, which has its own result type.
        /// </summary>
        public BulkOperationResultJson SignOutIManageWorkspaceV30(CheckIManageCredentialJson checkIManageCredentialJson)
        {
            string path = "/imanage/workspace/signOut";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, checkIManageCredentialJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<BulkOperationResultJson> SignOutIManageWorkspaceV30Async(CheckIManageCredentialJson checkIManageCredentialJson)
        {
            string path = "/imanage/workspace/signOut";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, checkIManageCredentialJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// roomId is the only value in the path, and the document details go in the JSON body.
        /// Example: roomId "r1" gives /imanage/workspace/r1/documents/submitIfNew.
        /// </summary>
        public SubmitIfNewIManageDocumentJson SubmitDocumentIfNewV30(string roomId, SubmitIManageDocumentVdrJson submitIManageDocumentVdrJson)
        {
            string path = "/imanage/workspace/" + roomId + "/documents/submitIfNew";
            return m_ApiRunner.SendAPIRequest<SubmitIfNewIManageDocumentJson>(RequestMethod.POST, path, submitIManageDocumentVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<SubmitIfNewIManageDocumentJson> SubmitDocumentIfNewV30Async(string roomId, SubmitIManageDocumentVdrJson submitIManageDocumentVdrJson)
        {
            string path = "/imanage/workspace/" + roomId + "/documents/submitIfNew";
            return m_ApiRunner.SendAPIRequestAsync<SubmitIfNewIManageDocumentJson>(RequestMethod.POST, path, submitIManageDocumentVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Unlike submitIfNew, this path has no room segment, so everything identifying the version
        /// travels in the body.
        /// </summary>
        public SubmitIManageDocumentResultJson SubmitVersionV30(SubmitIManageVersionVdrJson submitIManageVersionVdrJson)
        {
            string path = "/imanage/workspace/documents/submitVersion";
            return m_ApiRunner.SendAPIRequest<SubmitIManageDocumentResultJson>(RequestMethod.POST, path, submitIManageVersionVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        public Task<SubmitIManageDocumentResultJson> SubmitVersionV30Async(SubmitIManageVersionVdrJson submitIManageVersionVdrJson)
        {
            string path = "/imanage/workspace/documents/submitVersion";
            return m_ApiRunner.SendAPIRequestAsync<SubmitIManageDocumentResultJson>(RequestMethod.POST, path, submitIManageVersionVdrJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Uploads skip the method and content-type arguments and go through SendAPIUploadRequest
        /// with the file and a progress callback. This FileInfo overload passes only the file,
        /// while the Stream overload below also passes documentName as a separate argument. The
        /// path matches the one DocumentUploadCompleteV30 builds, minus /completed.
        /// </summary>
        public string UploadDocumentByPostV30(string documentGuid, string roomId, FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string path = "/imanage/workspace/" + roomId + "/documents/" + documentGuid + "/upload";
            var bodyParameters = new Dictionary<string, object>();
            // deviceType is an enum value boxed into the dictionary, so its form text depends on
            // how the runner converts the value.
            bodyParameters["deviceType"] = deviceType;
            bodyParameters["documentName"] = documentName;
            bodyParameters["fileName"] = fileName;
            // start is a long, so offsets above int.MaxValue (2147483647) fit. It is stored as
            // given, with no comparison against the file's length in this method.
            bodyParameters["start"] = start;
            // progressedChanged defaults to null and is passed on unchanged, so callers that do
            // not track progress can leave it out.
            return m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, bodyParameters, progressedChanged);
        }
        /// <summary>
        /// Async FileInfo upload. It uses SendAPIUploadRequestAsync with the same arguments as the
        /// synchronous version, so the field set must stay identical.
        /// </summary>
        public Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, FileInfo data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string path = "/imanage/workspace/" + roomId + "/documents/" + documentGuid + "/upload";
            var bodyParameters = new Dictionary<string, object>();
            bodyParameters["deviceType"] = deviceType;
            bodyParameters["documentName"] = documentName;
            bodyParameters["fileName"] = fileName;
            bodyParameters["start"] = start;
            return m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, bodyParameters, progressedChanged);
        }
        /// <summary>
        /// The overload is chosen by whether data is a FileInfo or a System.IO.Stream. Because
        /// neither type derives from the other, passing a bare null for data is ambiguous and will
        /// not compile without a cast.
        /// </summary>
        public string UploadDocumentByPostV30(string documentGuid, string roomId, System.IO.Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string path = "/imanage/workspace/" + roomId + "/documents/" + documentGuid + "/upload";
            var bodyParameters = new Dictionary<string, object>();
            bodyParameters["deviceType"] = deviceType;
            bodyParameters["documentName"] = documentName;
            bodyParameters["fileName"] = fileName;
            bodyParameters["start"] = start;
            // documentName reaches the runner twice: once among the form fields and once as its
            // own argument alongside the stream.
            return m_ApiRunner.SendAPIUploadRequest<string>(path, APIVersion.v3_0, data, documentName, bodyParameters, progressedChanged);
        }
        /// <summary>
        /// Async Stream upload. It mirrors the synchronous overload, including the extra
        /// documentName argument to the runner.
        /// </summary>
        public Task<string> UploadDocumentByPostV30Async(string documentGuid, string roomId, System.IO.Stream data, DeviceType deviceType, string documentName, string fileName, long start, IProgressChanged progressedChanged = null)
        {
            string path = "/imanage/workspace/" + roomId + "/documents/" + documentGuid + "/upload";
            var bodyParameters = new Dictionary<string, object>();
            bodyParameters["deviceType"] = deviceType;
            bodyParameters["documentName"] = documentName;
            bodyParameters["fileName"] = fileName;
            bodyParameters["start"] = start;
            return m_ApiRunner.SendAPIUploadRequestAsync<string>(path, APIVersion.v3_0, data, documentName, bodyParameters, progressedChanged);
        }
        /// <summary>
        /// Validation before download reports through a bulk result. None of the download methods
        /// here calls it themselves, so callers that want the check run it first.
        /// </summary>
        public BulkOperationResultJson ValidateDocumentsToDownloadV30(ValidateDownloadIManageDocumentsJson validateDownloadIManageDocumentsJson)
        {
            string path = "/imanage/workspace/documents/validateDownload";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadIManageDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async twin of the validation call, with the same path and request type.
        /// </summary>
        public Task<BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(ValidateDownloadIManageDocumentsJson validateDownloadIManageDocumentsJson)
        {
            string path = "/imanage/workspace/documents/validateDownload";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadIManageDocumentsJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
