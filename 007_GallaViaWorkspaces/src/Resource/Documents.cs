using System;
using System.IO;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Generic;

using System.Diagnostics.CodeAnalysis;

using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Core;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Wraps the document endpoints of the service. Every method has a blocking form and a
    /// Task-based form, and both forms build the same path and pass the same arguments. Only the
    /// call to SendAPIRequest or SendAPIRequestAsync differs, so a change to a route must be made
    /// in both.
    /// </summary>
    public partial class Documents
    {

        /// <summary>
        /// One runner is created per Documents instance and shared by every call made through it.
        /// No method reassigns it after construction.
        /// </summary>
        private ApiRunner m_ApiRunner;

        public Documents(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            // The connection and session callbacks go to the runner and are not kept here. Session
            // handling therefore lives entirely in ApiRunner.
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /**
         * @deprecated
         * @Deprecated This will be removed in SDS 3.4.0. / Please use /documents/{guid}/license under v3.0 alias.
         * Acquire the encryption license for a given document with the requested version.
         * 
         * @param guid guid
         * @param version version
         * @return DocumentLicenseJson
         */
        [Obsolete]
        public DocumentLicenseJson AcquireLicenseDeprecatedV30(string guid, int version)
        {
            string resourcePath = "/documents/{guid}/{version}/license";
            // Replace inserts the guid text exactly as given, with no escaping here. If guid is
            // null, string.Replace treats it as empty and removes the placeholder, so the path
            // becomes "/documents//{version}/license" before the next step.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // Invariant culture keeps the number in plain ASCII digits with a leading hyphen
            // whatever the thread culture is. For example, guid "abc" and version 3 give
            // "/documents/abc/3/license", and version -1 gives "/documents/abc/-1/license".
            resourcePath = resourcePath.Replace("{" + "version" + "}", version.ToString(CultureInfo.InvariantCulture));
            // Pinned to the v3.0 alias. The GET has no body, which is why the body argument is
            // null while the content type is still given.
            return m_ApiRunner.SendAPIRequest<DocumentLicenseJson>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * @deprecated
         * @Deprecated This will be removed in SDS 3.4.0. / Please use /documents/{guid}/license under v3.0 alias.
         * Acquire the encryption license for a given document with the requested version.
         * sync=false
         * 
         * @param guid guid
         * @param version version
         * @return Task
         */
        [Obsolete]
        public Task<DocumentLicenseJson> AcquireLicenseDeprecatedV30Async(string guid, int version)
        {
            string resourcePath = "/documents/{guid}/{version}/license";
            // Must match the blocking form above, including the null-guid behaviour of Replace.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // Formatted the same way as the blocking form so that both produce identical paths for
            // the same version.
            resourcePath = resourcePath.Replace("{" + "version" + "}", version.ToString(CultureInfo.InvariantCulture));
            return m_ApiRunner.SendAPIRequestAsync<DocumentLicenseJson>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * @deprecated
         * @Deprecated This will be removed in SDS 3.4.0. / Please use POST /documents/license/rms under v3.0 alias.
         * Acquire the encryption license for a given document with the requested version. The encryption license will be mpcrypted with the client RMS application (iOS or Android) ID.
         * 
         * @param guid guid
         * @param version version
         * @param acquireRmsLicenseJson acquireRmsLicenseJson
         * @return DocumentLicenseJson
         */
        [Obsolete]
        public DocumentLicenseJson AcquireLicenseRmsV30(string guid, int version, AcquireRmsLicenseJson acquireRmsLicenseJson)
        {
            // The route carries no placeholders. guid and version are not put into the path or
            // query here, and the request rests entirely on the posted body.
            string resourcePath = "/documents/license/rms";
            // The body object is handed to the runner as is, and POST is what lets it carry the
            // body.
            return m_ApiRunner.SendAPIRequest<DocumentLicenseJson>(RequestMethod.POST, resourcePath, acquireRmsLicenseJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * @deprecated
         * @Deprecated This will be removed in SDS 3.4.0. / Please use POST /documents/license/rms under v3.0 alias.
         * Acquire the encryption license for a given document with the requested version. The encryption license will be mpcrypted with the client RMS application (iOS or Android) ID.
         * sync=false
         * 
         * @param guid guid
         * @param version version
         * @param acquireRmsLicenseJson acquireRmsLicenseJson
         * @return Task
         */
        [Obsolete]
        public Task<DocumentLicenseJson> AcquireLicenseRmsV30Async(string guid, int version, AcquireRmsLicenseJson acquireRmsLicenseJson)
        {
            // Same fixed route as the blocking form. Only the posted body varies between calls.
            string resourcePath = "/documents/license/rms";
            return m_ApiRunner.SendAPIRequestAsync<DocumentLicenseJson>(RequestMethod.POST, resourcePath, acquireRmsLicenseJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * @deprecated
         * @Deprecated This will be removed in SDS 3.4.0. / Please use /documents/license/rms under v3.0 alias.
         * Acquire the encryption license for a given document.
         * 
         * @param guid guid
         * @param version version
         * @return DocumentLicenseJson
         */
        [Obsolete]
        public DocumentLicenseJson AcquireLicenseV30(string guid, int version = -1)
        {
            // Unlike the deprecated route above, the version is not part of the path here; it
            // travels in the query instead.
            string resourcePath = "/documents/{guid}/license";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // A new dictionary is built on every call, so calls share no query state even when
            // they run concurrently on one instance.
            var queryParams = new Dictionary<string, Object>();
            // The key is always added, even when the caller leaves the default of -1. Every
            // request therefore carries a version value, for example version=-1 when none is
            // chosen.
            queryParams.Add("version", version);
            return m_ApiRunner.SendAPIRequest<DocumentLicenseJson>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * @deprecated
         * @Deprecated This will be removed in SDS 3.4.0. / Please use /documents/license/rms under v3.0 alias.
         * Acquire the encryption license for a given document.
         * sync=false
         * 
         * @param guid guid
         * @param version version
         * @return Task
         */
        [Obsolete]
        public Task<DocumentLicenseJson> AcquireLicenseV30Async(string guid, int version = -1)
        {
            // Must stay identical to the blocking form so that both hit the same route.
            string resourcePath = "/documents/{guid}/license";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            var queryParams = new Dictionary<string, Object>();
            // Added unconditionally, as in the blocking form, so the default -1 is sent too.
            queryParams.Add("version", version);
            return m_ApiRunner.SendAPIRequestAsync<DocumentLicenseJson>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Add document permission request. Use this API to request additional document permission.
         * 
         * @param addDocumentPermissionRequestJson addDocumentPermissionRequestJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson AddDocumentPermissionRequestV30(AddDocumentPermissionRequestJson addDocumentPermissionRequestJson)
        {
            // A bulk endpoint: the result object reports the outcome of the request rather than
            // returning the request itself.
            string resourcePath = "/documents/permissions/requests/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, addDocumentPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Add document permission request. Use this API to request additional document permission.
         * sync=false
         * 
         * @param addDocumentPermissionRequestJson addDocumentPermissionRequestJson
         * @return Task
         */
        public Task<BulkOperationResultJson> AddDocumentPermissionRequestV30Async(AddDocumentPermissionRequestJson addDocumentPermissionRequestJson)
        {
            string resourcePath = "/documents/permissions/requests/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, addDocumentPermissionRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Posts an activity log record.
         * 
         * @param guid guid
         * @param createActivityLogRecordJson createActivityLogRecordJson
         * @return void
         */
        public void AddNotificationV30(string guid, CreateActivityLogRecordJson createActivityLogRecordJson)
        {
            // The guid names the document in the path, while the activity details go in the body.
            string resourcePath = "/documents/{guid}/logAction";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // The response is read as a string and then discarded, so callers get no confirmation
            // beyond the absence of an exception from the runner.
            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, resourcePath, createActivityLogRecordJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Posts an activity log record.
         * sync=false
         * 
         * @param guid guid
         * @param createActivityLogRecordJson createActivityLogRecordJson
         * @return Task
         */
        public Task AddNotificationV30Async(string guid, CreateActivityLogRecordJson createActivityLogRecordJson)
        {
            string resourcePath = "/documents/{guid}/logAction";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // The Task<string> is returned as a plain Task, so awaiting it gives completion only
            // and the response text is not exposed.
            return m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, resourcePath, createActivityLogRecordJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Add document persmissions to users
         * 
         * @param sdsAddPermissionsJson sdsAddPermissionsJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson AddPermissionsV30(SdsAddPermissionsJson sdsAddPermissionsJson)
        {
            // Fixed route; the users and permissions to add all come from the body.
            string resourcePath = "/documents/permissions/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, sdsAddPermissionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Add document persmissions to users
         * sync=false
         * 
         * @param sdsAddPermissionsJson sdsAddPermissionsJson
         * @return Task
         */
        public Task<BulkOperationResultJson> AddPermissionsV30Async(SdsAddPermissionsJson sdsAddPermissionsJson)
        {
            string resourcePath = "/documents/permissions/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, sdsAddPermissionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Add document recipients.
         * 
         * @param sdsAddRecipientsJson sdsAddRecipientsJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson AddRecipientsV30(SdsAddRecipientsJson sdsAddRecipientsJson)
        {
            string resourcePath = "/documents/recipients/add";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, sdsAddRecipientsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Add document recipients.
         * sync=false
         * 
         * @param sdsAddRecipientsJson sdsAddRecipientsJson
         * @return Task
         */
        public Task<BulkOperationResultJson> AddRecipientsV30Async(SdsAddRecipientsJson sdsAddRecipientsJson)
        {
            string resourcePath = "/documents/recipients/add";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, sdsAddRecipientsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Copy one to multiple workspaces documents from inbox to library.
         * 
         * @param copyDocumentFromInboxJson copyDocumentFromInboxJson
         * @return DocumentJson
         */
        public DocumentJson CopyDocumentsFromInboxV30(CopyDocumentFromInboxJson copyDocumentFromInboxJson)
        {
            // The return type is a single DocumentJson, even though the body may describe several
            // documents.
            string resourcePath = "/documents/copy";
            return m_ApiRunner.SendAPIRequest<DocumentJson>(RequestMethod.POST, resourcePath, copyDocumentFromInboxJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Copy one to multiple workspaces documents from inbox to library.
         * sync=false
         * 
         * @param copyDocumentFromInboxJson copyDocumentFromInboxJson
         * @return Task
         */
        public Task<DocumentJson> CopyDocumentsFromInboxV30Async(CopyDocumentFromInboxJson copyDocumentFromInboxJson)
        {
            string resourcePath = "/documents/copy";
            return m_ApiRunner.SendAPIRequestAsync<DocumentJson>(RequestMethod.POST, resourcePath, copyDocumentFromInboxJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Copy multiple documents to exchange server
         * 
         * @param copyMultipleDocumentsToExchangeAsyncJson copyMultipleDocumentsToExchangeAsyncJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson CopyMultipleDocumentsToExchangeV30(CopyMultipleDocumentsToExchangeAsyncJson copyMultipleDocumentsToExchangeAsyncJson)
        {
            // The "async" in this route is part of the server path and is unrelated to the
            // Task-based overload below. Both overloads post to it.
            string resourcePath = "/documents/copy/multiple/exchange/async";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, copyMultipleDocumentsToExchangeAsyncJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Copy multiple documents to exchange server
         * sync=false
         * 
         * @param copyMultipleDocumentsToExchangeAsyncJson copyMultipleDocumentsToExchangeAsyncJson
         * @return Task
         */
        public Task<BulkOperationResultJson> CopyMultipleDocumentsToExchangeV30Async(CopyMultipleDocumentsToExchangeAsyncJson copyMultipleDocumentsToExchangeAsyncJson)
        {
            // Same server path as the blocking form; the trailing "async" segment must stay in
            // both.
            string resourcePath = "/documents/copy/multiple/exchange/async";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, copyMultipleDocumentsToExchangeAsyncJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Create new comment.
         * 
         * @param createNewCommentJson createNewCommentJson
         * @return CreateNewCommentResultJson
         */
        public CreateNewCommentResultJson CreateNewCommentV30(CreateNewCommentJson createNewCommentJson)
        {
            string resourcePath = "/documents/comment/create";
            return m_ApiRunner.SendAPIRequest<CreateNewCommentResultJson>(RequestMethod.POST, resourcePath, createNewCommentJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Create new comment.
         * sync=false
         * 
         * @param createNewCommentJson createNewCommentJson
         * @return Task
         */
        public Task<CreateNewCommentResultJson> CreateNewCommentV30Async(CreateNewCommentJson createNewCommentJson)
        {
            string resourcePath = "/documents/comment/create";
            return m_ApiRunner.SendAPIRequestAsync<CreateNewCommentResultJson>(RequestMethod.POST, resourcePath, createNewCommentJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Delete comment.
         * 
         * @param deleteCommentJson deleteCommentJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson DeleteCommentV30(DeleteCommentJson deleteCommentJson)
        {
            string resourcePath = "/documents/comment/delete";
            // Deletion goes through a POST to a ".../delete" route rather than an HTTP DELETE, so
            // the body can carry the selection.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, deleteCommentJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Delete comment.
         * sync=false
         * 
         * @param deleteCommentJson deleteCommentJson
         * @return Task
         */
        public Task<BulkOperationResultJson> DeleteCommentV30Async(DeleteCommentJson deleteCommentJson)
        {
            string resourcePath = "/documents/comment/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, deleteCommentJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Trash multiple workspaces documents
         * 
         * @param deleteDocumentsSelectionSdsJson deleteDocumentsSelectionSdsJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson DeleteDocumentsV30(DeleteDocumentsSelectionSdsJson deleteDocumentsSelectionSdsJson)
        {
            string resourcePath = "/documents/delete";
            // Posts the whole selection in one request, and the bulk result reports per-item
            // outcomes.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, deleteDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Trash multiple workspaces documents
         * sync=false
         * 
         * @param deleteDocumentsSelectionSdsJson deleteDocumentsSelectionSdsJson
         * @return Task
         */
        public Task<BulkOperationResultJson> DeleteDocumentsV30Async(DeleteDocumentsSelectionSdsJson deleteDocumentsSelectionSdsJson)
        {
            string resourcePath = "/documents/delete";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, deleteDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * This API deletes the user defined annotations to the document.
         * 
         * @param guid guid
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson DeleteUserDocumentAnnotationV30(string guid)
        {
            // The guid alone selects the document; no version segment exists on this route.
            string resourcePath = "/documents/{guid}/annotations/delete";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // This call uses GET with no body, so everything the server needs must be in the path.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * This API deletes the user defined annotations to the document.
         * sync=false
         * 
         * @param guid guid
         * @return Task
         */
        public Task<BulkOperationResultJson> DeleteUserDocumentAnnotationV30Async(string guid)
        {
            string resourcePath = "/documents/{guid}/annotations/delete";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Confirms read receipt for provided documents versions. Use this API to indicate that the user has read the document.
         * 
         * @param documentVersionReadConfirmedJson documentVersionReadConfirmedJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson DocumentReadConfirmedV30(DocumentVersionReadConfirmedJson documentVersionReadConfirmedJson)
        {
            // Fixed route; the document versions to confirm are listed in the body.
            string resourcePath = "/documents/read/confirmed";

            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, documentVersionReadConfirmedJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Confirms read receipt for provided documents versions. Use this API to indicate that the user has read the document.
         * sync=false
         * 
         * @param documentVersionReadConfirmedJson documentVersionReadConfirmedJson
         * @return Task
         */
        public Task<BulkOperationResultJson> DocumentReadConfirmedV30Async(DocumentVersionReadConfirmedJson documentVersionReadConfirmedJson)
        {
            string resourcePath = "/documents/read/confirmed";

            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, documentVersionReadConfirmedJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Complete the upload, after the content has been uploaded, send a call tmo the server to complete the process.
         * 
         * @param documentGuid documentGuid
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson DocumentUploadCompleteV30(string documentGuid)
        {
            // The placeholder here is named documentGuid, not guid. The text passed to Replace
            // must match the template exactly, or the literal "{documentGuid}" stays in the path.
            string resourcePath = "/documents/{documentGuid}/upload/completed";
            // Meant to be called once the content has been uploaded by other means. This method
            // sends no content of its own.
            resourcePath = resourcePath.Replace("{" + "documentGuid" + "}", documentGuid);
            // A POST with a null body: the document is identified only by the path.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Complete the upload, after the content has been uploaded, send a call tmo the server to complete the process.
         * sync=false
         * 
         * @param documentGuid documentGuid
         * @return Task
         */
        public Task<BulkOperationResultJson> DocumentUploadCompleteV30Async(string documentGuid)
        {
            string resourcePath = "/documents/{documentGuid}/upload/completed";
            // Uses the same documentGuid placeholder name as the blocking form.
            resourcePath = resourcePath.Replace("{" + "documentGuid" + "}", documentGuid);
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, null, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Set documents read confirmation edit flag to enable or disable the need to confirm reading a document.
         * 
         * @param documentsReadConfirmationEditJson documentsReadConfirmationEditJson
         * @return BulkOperationResultJson
         */
        public BulkOperationResultJson DocumentsReadConfirmationEditV30(DocumentsReadConfirmationEditJson documentsReadConfirmationEditJson)
        {
            // The flag and the documents it applies to both travel in the body.
            string resourcePath = "/documents/read/confirmation/edit";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourcePath, documentsReadConfirmationEditJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Set documents read confirmation edit flag to enable or disable the need to confirm reading a document.
         * sync=false
         * 
         * @param documentsReadConfirmationEditJson documentsReadConfirmationEditJson
         * @return Task
         */
        public Task<BulkOperationResultJson> DocumentsReadConfirmationEditV30Async(DocumentsReadConfirmationEditJson documentsReadConfirmationEditJson)
        {
            string resourcePath = "/documents/read/confirmation/edit";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourcePath, documentsReadConfirmationEditJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Returns the zip content if single.
         * 
         * @param downloadCommentsJson downloadCommentsJson
         * @return Stream
         */
        public Stream DownloadCommentsV30(DownloadCommentsJson downloadCommentsJson)
        {
            string resourcePath = "/documents/comment/download";
            // The response is requested as a Stream, so the runner hands back raw content instead
            // of deserializing JSON. The content type still describes the posted body.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, resourcePath, downloadCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Returns the zip content if single.
         * sync=false
         * 
         * @param downloadCommentsJson downloadCommentsJson
         * @return Task
         */
        public Task<Stream> DownloadCommentsV30Async(DownloadCommentsJson downloadCommentsJson)
        {
            string resourcePath = "/documents/comment/download";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, resourcePath, downloadCommentsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /**
         * 
         * Download cross browser converted to pdf and and both redacted and annotated version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsOriginalCrossBrowserV30(string filename, string guid, string versionUuid, string user)
        {
            // Both cross-browser overloads take filename first. Because all parameters are
            // strings, the compiler cannot catch a caller that passes guid or user in its place.
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/originalCrossBrowser/{filename}";
            // Placeholders are replaced one at a time. Values are inserted verbatim, so a slash
            // inside guid, versionUuid or filename adds extra path segments.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            // A null filename becomes empty, leaving the path ending in "originalCrossBrowser/".
            // For example, guid "g", versionUuid "v" and filename "a.pdf" give
            // "/documents/g/v/annotations/originalCrossBrowser/a.pdf".
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            // The user key is added even when user is null, because Dictionary accepts null
            // values. How a null value is written into the query depends on the runner.
            queryParams.Add("user", user);
            // Read as a Stream, so the document bytes reach the caller without JSON parsing.
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download cross browser converted to pdf and and both redacted and annotated version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsOriginalCrossBrowserV30Async(string filename, string guid, string versionUuid, string user)
        {
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/originalCrossBrowser/{filename}";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            // Null handling for filename must match the blocking form so that both produce the
            // same path.
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download cross browser converted to pdf and and both redacted and annotated version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsOriginalCrossBrowserV30(string filename, string guid, string user)
        {
            // This overload omits versionUuid, and the route drops that segment with it. Which
            // route is used depends only on the number of string arguments given.
            string resourcePath = "/documents/{guid}/annotations/originalCrossBrowser/{filename}";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // A null filename again leaves a trailing slash after "originalCrossBrowser".
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download cross browser converted to pdf and and both redacted and annotated version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsOriginalCrossBrowserV30Async(string filename, string guid, string user)
        {
            string resourcePath = "/documents/{guid}/annotations/originalCrossBrowser/{filename}";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // Kept in step with the blocking three-argument form.
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document.
         * 
         * @param guid guid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsOriginalForWebV30(string guid, string user)
        {
            // The two-argument form addresses the document without a version segment. The
            // three-argument form further down inserts versionUuid between the guid and
            // "annotations".
            string resourcePath = "/documents/{guid}/annotations/originalForWeb";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            var queryParams = new Dictionary<string, Object>();
            // Sent on every call, null included, as in the other download routes.
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document.
         * 
         * @param guid guid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsOriginalForWebV30Async(string guid, string user)
        {
            string resourcePath = "/documents/{guid}/annotations/originalForWeb";
            // Same versionless route as the blocking two-argument form.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document.
         * 
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsOriginalForWebV30(string guid, string versionUuid, string user)
        {
            // All three parameters are strings, so swapping guid and versionUuid compiles but
            // builds a path with the segments reversed.
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/originalForWeb";
            // guid is replaced before versionUuid. Each placeholder occurs once, so the order
            // matters only if a value itself contains placeholder text.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document.
         * 
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsOriginalForWebV30Async(string guid, string versionUuid, string user)
        {
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/originalForWeb";
            // Mirrors the blocking three-argument form.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document。.
         * 
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsOriginalV30(string guid, string versionUuid, string user)
        {
            // The "original" route differs from the "originalForWeb" routes above only in its last
            // segment. A typo here would silently target the other endpoint.
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/original";
            // A null guid or versionUuid removes its placeholder and leaves an empty segment,
            // giving for example "/documents//v/annotations/original".
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document。.
         * sync=false
         * 
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsOriginalV30Async(string guid, string versionUuid, string user)
        {
            // Must stay identical to the blocking form.
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/original";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document。.
         * 
         * @param guid guid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsOriginalV30(string guid, string user)
        {
            // The versionless form of the "original" route, selected by passing two arguments
            // instead of three.
            string resourcePath = "/documents/{guid}/annotations/original";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download document with both redacted and annotated version of document。.
         * 
         * @param guid guid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsOriginalV30Async(string guid, string user)
        {
            // Same two-argument route as the blocking form.
            string resourcePath = "/documents/{guid}/annotations/original";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download cross browser converted to pdf and protected version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsProtectedCrossBrowserV30(string filename, string guid, string versionUuid, string user)
        {
            // The protected cross-browser routes follow the same pattern as the original ones.
            // Only the "protectedCrossBrowser" segment tells them apart, and filename comes first
            // here as well.
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/protectedCrossBrowser/{filename}";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            // A null filename becomes empty, so the path ends with "protectedCrossBrowser/".
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download cross browser converted to pdf and protected version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsProtectedCrossBrowserV30Async(string filename, string guid, string versionUuid, string user)
        {
            // Kept in step with the blocking four-argument form.
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/protectedCrossBrowser/{filename}";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download cross browser converted to pdf and protected version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsProtectedCrossBrowserV30(string filename, string guid, string user)
        {
            // Versionless protected cross-browser route. Passing three strings selects it over the
            // four-argument form.
            string resourcePath = "/documents/{guid}/annotations/protectedCrossBrowser/{filename}";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // Same null-to-empty rule for filename as the other cross-browser routes.
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download cross browser converted to pdf and protected version of document.
         * 
         * @param filename filename
         * @param guid guid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsProtectedCrossBrowserV30Async(string filename, string guid, string user)
        {
            string resourcePath = "/documents/{guid}/annotations/protectedCrossBrowser/{filename}";
            // Mirrors the blocking three-argument form.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "filename" + "}", filename != null ? filename.ToString() : "");
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download protected version of document.
         * 
         * @param guid guid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsProtectedForWebV30(string guid, string user)
        {
            // Versionless protected route for the web. The three-argument form below inserts
            // versionUuid after the guid.
            string resourcePath = "/documents/{guid}/annotations/protectedForWeb";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            var queryParams = new Dictionary<string, Object>();
            // Added whether or not user is null.
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download protected version of document.
         * 
         * @param guid guid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsProtectedForWebV30Async(string guid, string user)
        {
            string resourcePath = "/documents/{guid}/annotations/protectedForWeb";
            // Same route as the blocking two-argument form.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download protected version of document.
         * 
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Stream
         */
        public Stream DownloadDocumentAnnotationsProtectedForWebV30(string guid, string versionUuid, string user)
        {
            // The argument order is guid, then versionUuid, then user. All are strings, so a swap
            // is not caught at compile time.
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/protectedForWeb";
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            // A null versionUuid leaves an empty segment, as in
            // "/documents/g//annotations/protectedForWeb".
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /**
         * 
         * Download protected version of document.
         * 
         * @param guid guid
         * @param versionUuid versionUuid
         * @param user user
         * @return Task
         */
        public Task<Stream> DownloadDocumentAnnotationsProtectedForWebV30Async(string guid, string versionUuid, string user)
        {
            string resourcePath = "/documents/{guid}/{versionUuid}/annotations/protectedForWeb";
            // Must match the blocking three-argument form.
            resourcePath = resourcePath.Replace("{" + "guid" + "}", guid);
            resourcePath = resourcePath.Replace("{" + "versionUuid" + "}", versionUuid);
            var queryParams = new Dictionary<string, Object>();
            queryParams.Add("user", user);
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, resourcePath, null, "application/json", APIVersion.v3_0, null, queryParams);
        }
    }
}
