/*
 * Wraps a set of document endpoints of a remote API (licenses, permissions, recipients, comments,
 * read confirmations, deletion, uploads and annotation downloads) as methods on one partial class.
 * The constructor builds a single ApiRunner from the given connection and session callbacks, and
 * every method sends its request through it. Each method builds a relative path, sometimes adds a
 * dictionary of query parameters or passes a request object as the body, and calls the runner with
 * a fixed verb, "application/json" and APIVersion.v3_0. Most operations come as a blocking method
 * that returns the runner's result and an Async twin that returns the runner's task.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    public partial class Files
    {
        /// <summary>
        /// Shared by every method in this part of the class; it is assigned only in the
        /// constructor, so all requests from one Files instance use the same connection and session
        /// callbacks.
        /// </summary>
        private ApiRunner m_ApiRunner;

        /// <summary>
        /// Neither argument is checked here; both go straight into the ApiRunner, and whatever it
        /// does with null applies from this point on.
        /// </summary>
        public Files(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /// <summary>
        /// The Obsolete attribute only makes the compiler warn at call sites; the method still
        /// builds and sends its request as usual.
        /// </summary>
        [Obsolete]
        public DocumentLicenseJson AcquireLicenseDeprecatedV30(String guid, int version)
        {
            // Both guid and version become path segments, with the int turned into text by
            // concatenation; for example, guid "g1" and version 4 give "/documents/g1/4/license",
            // and version -1 gives "/documents/g1/-1/license".
            string query = "/documents/" + guid + "/" + version + "/license";

            // GET with a null body, and the last argument is null because this form has no query
            // parameters; compare AcquireLicenseV30, which sends version as a query parameter
            // instead.
            DocumentLicenseJson apiResult = m_ApiRunner.SendAPIRequest<DocumentLicenseJson>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        [Obsolete]
        public Task<DocumentLicenseJson> AcquireLicenseDeprecatedV30Async(String guid, int version)
        {
            // Builds the same path as the blocking variant, so both forms hit the same endpoint.
            string query = "/documents/" + guid + "/" + version + "/license";

            // The runner's task is returned as it is and nothing here awaits it, so the caller
            // sees completion and the result only through that task.
            var apiResult = m_ApiRunner.SendAPIRequestAsync<DocumentLicenseJson>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }
        [Obsolete]
        public DocumentLicenseJson AcquireLicenseRmsV30(String guid, int version, AcquireRmsLicenseJson acquireRmsLicenseJson)
        {
            // The path has no per-document segment, unlike the other license calls; the request
            // object is the only thing sent to the endpoint.
            string query = "/documents/license/rms";

            // POST with acquireRmsLicenseJson passed in the body slot, where the GET calls pass
            // null.
            DocumentLicenseJson apiResult = m_ApiRunner.SendAPIRequest<DocumentLicenseJson>(RequestMethod.POST, query, acquireRmsLicenseJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }
        [Obsolete]
        public Task<DocumentLicenseJson> AcquireLicenseRmsV30Async(String guid, int version, AcquireRmsLicenseJson acquireRmsLicenseJson)
        {
            string query = "/documents/license/rms";

            // Same request as the blocking form, but the task is returned without being awaited.
            var apiResult = m_ApiRunner.SendAPIRequestAsync<DocumentLicenseJson>(RequestMethod.POST, query, acquireRmsLicenseJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }
        [Obsolete]
        public DocumentLicenseJson AcquireLicenseV30(String guid, int version = -1)
        {
            // Only guid goes into the path here; version is not a path segment in this form.
            string query = "/documents/" + guid + "/license";

            // A new dictionary is built on every call, so parameters from one request cannot leak
            // into another.
            var getParams = new Dictionary<string, Object>();
            // The key is always set, so a version is sent even when the caller leaves the default;
            // AcquireLicenseV30("g1") requests "/documents/g1/license" with version = -1 as a
            // query parameter.
            getParams["version"] = version;

            // The parameter dictionary goes in the last argument, the slot that the parameterless
            // calls fill with null.
            DocumentLicenseJson apiResult = m_ApiRunner.SendAPIRequest<DocumentLicenseJson>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }
        [Obsolete]
        public Task<DocumentLicenseJson> AcquireLicenseV30Async(String guid, int version = -1)
        {
            string query = "/documents/" + guid + "/license";

            var getParams = new Dictionary<string, Object>();
            // Same parameter handling as the blocking form, including the default of -1.
            getParams["version"] = version;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<DocumentLicenseJson>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Posts the request object and returns the BulkOperationResultJson the runner produces
        /// from the response.
        /// </summary>
        public BulkOperationResultJson AddDocumentPermissionRequestV30(AddDocumentPermissionRequestJson addDocumentPermissionRequestJson)
        {
            string query = "/documents/permissions/requests/add";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, addDocumentPermissionRequestJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> AddDocumentPermissionRequestV30Async(AddDocumentPermissionRequestJson addDocumentPermissionRequestJson)
        {
            string query = "/documents/permissions/requests/add";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, addDocumentPermissionRequestJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Returns nothing even though the runner is asked for a string response, so the caller
        /// gets no response content from this call.
        /// </summary>
        public void AddNotificationV30(String guid, CreateActivityLogRecordJson createActivityLogRecordJson)
        {
            // guid is inserted into the path as given, between "/documents/" and "/logAction".
            string query = "/documents/" + guid + "/logAction";

            m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, query, createActivityLogRecordJson , "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// The Task&lt;string&gt; from the runner is returned as a plain Task, so awaiting it gives
        /// completion but no access to the response text.
        /// </summary>
        public Task AddNotificationV30Async(String guid, CreateActivityLogRecordJson createActivityLogRecordJson)
        {
            string query = "/documents/" + guid + "/logAction";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, query, createActivityLogRecordJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Follows the same POST-and-return pattern as AddDocumentPermissionRequestV30, but on a
        /// different path with a different request type.
        /// </summary>
        public BulkOperationResultJson AddPermissionsV30(SdsAddPermissionsJson sdsAddPermissionsJson)
        {
            string query = "/documents/permissions/add";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, sdsAddPermissionsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> AddPermissionsV30Async(SdsAddPermissionsJson sdsAddPermissionsJson)
        {
            string query = "/documents/permissions/add";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, sdsAddPermissionsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Recipients are added by posting sdsAddRecipientsJson as the body and reading back a bulk
        /// result.
        /// </summary>
        public BulkOperationResultJson AddRecipientsV30(SdsAddRecipientsJson sdsAddRecipientsJson)
        {
            string query = "/documents/recipients/add";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, sdsAddRecipientsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> AddRecipientsV30Async(SdsAddRecipientsJson sdsAddRecipientsJson)
        {
            string query = "/documents/recipients/add";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, sdsAddRecipientsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// copy inbox selection to documents
        /// </summary>
        public DocumentJson CopyDocumentsFromInboxV30(CopyDocumentFromInboxJson copyDocumentFromInboxJson)
        {
            // The path is fixed; which inbox items are copied comes entirely from
            // copyDocumentFromInboxJson.
            string query = "/documents/copy";

            // The result is one DocumentJson, where most of the other POST calls here return a
            // BulkOperationResultJson.
            DocumentJson apiResult = m_ApiRunner.SendAPIRequest<DocumentJson>(RequestMethod.POST, query, copyDocumentFromInboxJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// copy inbox selection to documents
        /// </summary>
        public Task<DocumentJson> CopyDocumentsFromInboxV30Async(CopyDocumentFromInboxJson copyDocumentFromInboxJson)
        {
            string query = "/documents/copy";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<DocumentJson>(RequestMethod.POST, query, copyDocumentFromInboxJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public BulkOperationResultJson CopyMultipleDocumentsToExchangeV30(CopyMultipleDocumentsToExchangeAsyncJson copyMultipleDocumentsToExchangeAsyncJson)
        {
            // The path ends in an "async" segment, but this method still blocks until the runner
            // returns the bulk result; only the Async variant hands back a task.
            string query = "/documents/copy/multiple/exchange/async";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, copyMultipleDocumentsToExchangeAsyncJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> CopyMultipleDocumentsToExchangeV30Async(CopyMultipleDocumentsToExchangeAsyncJson copyMultipleDocumentsToExchangeAsyncJson)
        {
            string query = "/documents/copy/multiple/exchange/async";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, copyMultipleDocumentsToExchangeAsyncJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// The result type is CreateNewCommentResultJson, not the bulk result that the other
        /// comment call, DeleteCommentV30, returns.
        /// </summary>
        public CreateNewCommentResultJson CreateNewCommentV30(CreateNewCommentJson createNewCommentJson)
        {
            string query = "/documents/comment/create";

            CreateNewCommentResultJson apiResult = m_ApiRunner.SendAPIRequest<CreateNewCommentResultJson>(RequestMethod.POST, query, createNewCommentJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<CreateNewCommentResultJson> CreateNewCommentV30Async(CreateNewCommentJson createNewCommentJson)
        {
            string query = "/documents/comment/create";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<CreateNewCommentResultJson>(RequestMethod.POST, query, createNewCommentJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Deletion is a POST with the request object as the body, on a path parallel to
        /// "/documents/comment/create".
        /// </summary>
        public BulkOperationResultJson DeleteCommentV30(DeleteCommentJson deleteCommentJson)
        {
            string query = "/documents/comment/delete";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, deleteCommentJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> DeleteCommentV30Async(DeleteCommentJson deleteCommentJson)
        {
            string query = "/documents/comment/delete";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, deleteCommentJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Posts the whole selection object in a single request and returns one bulk result for it.
        /// </summary>
        public BulkOperationResultJson DeleteDocumentsV30(DeleteDocumentsSelectionSdsJson deleteDocumentsSelectionSdsJson)
        {
            string query = "/documents/delete";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, deleteDocumentsSelectionSdsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> DeleteDocumentsV30Async(DeleteDocumentsSelectionSdsJson deleteDocumentsSelectionSdsJson)
        {
            string query = "/documents/delete";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, deleteDocumentsSelectionSdsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// This delete sends GET with no body, unlike DeleteCommentV30 and DeleteDocumentsV30,
        /// which POST a request object; the document is named only by the guid in the path.
        /// </summary>
        public BulkOperationResultJson DeleteUserDocumentAnnotationV30(String guid)
        {
            string query = "/documents/" + guid + "/annotations/delete";
            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.GET, query, null,"application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Same verb and path as the blocking form; the task is returned without being awaited.
        /// </summary>
        public Task<BulkOperationResultJson> DeleteUserDocumentAnnotationV30Async(String guid)
        {
            string query = "/documents/" + guid + "/annotations/delete";
            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Posts documentVersionReadConfirmedJson to record a read confirmation and returns the
        /// bulk result.
        /// </summary>
        public BulkOperationResultJson DocumentReadConfirmedV30(DocumentVersionReadConfirmedJson documentVersionReadConfirmedJson)
        {
            string query = "/documents/read/confirmed";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, documentVersionReadConfirmedJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> DocumentReadConfirmedV30Async(DocumentVersionReadConfirmedJson documentVersionReadConfirmedJson)
        {
            string query = "/documents/read/confirmed";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, documentVersionReadConfirmedJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// POST with a null body, so the document is named only by documentGuid in the path, for
        /// example "/documents/d1/upload/completed".
        /// </summary>
        public BulkOperationResultJson DocumentUploadCompleteV30(String documentGuid)
        {
            string query = "/documents/" + documentGuid + "/upload/completed";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, null, "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> DocumentUploadCompleteV30Async(String documentGuid)
        {
            string query = "/documents/" + documentGuid + "/upload/completed";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, null, "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// Posts to "/documents/read/confirmation/edit", a path next to the one
        /// DocumentReadConfirmedV30 uses, with its own request type.
        /// </summary>
        public BulkOperationResultJson DocumentsReadConfirmationEditV30(DocumentsReadConfirmationEditJson documentsReadConfirmationEditJson)
        {
            string query = "/documents/read/confirmation/edit";

            BulkOperationResultJson apiResult = m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, query, documentsReadConfirmationEditJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<BulkOperationResultJson> DocumentsReadConfirmationEditV30Async(DocumentsReadConfirmationEditJson documentsReadConfirmationEditJson)
        {
            string query = "/documents/read/confirmation/edit";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, query, documentsReadConfirmationEditJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// The response is requested as a Stream; nothing in this class disposes it, so the caller
        /// owns the returned stream and should dispose it.
        /// </summary>
        public Stream DownloadCommentsV30(DownloadCommentsJson downloadCommentsJson)
        {
            // This download is a POST, because the selection is sent in the body; the annotation
            // downloads below use GET with query parameters instead.
            string query = "/documents/comment/download";

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, query, downloadCommentsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        public Task<Stream> DownloadCommentsV30Async(DownloadCommentsJson downloadCommentsJson)
        {
            string query = "/documents/comment/download";

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, query, downloadCommentsJson , "application/json", APIVersion.v3_0, null, null);
            return apiResult;
        }

        /// <summary>
        /// filename is the first parameter but becomes the last path segment; the three trailing
        /// strings are all String, so swapped arguments still compile.
        /// </summary>
        public Stream DownloadDocumentAnnotationsOriginalCrossBrowserV30(String filename, String guid, String versionUuid, String user)
        {
            // For example, filename "a.pdf", guid "g", versionUuid "v" give
            // "/documents/g/v/annotations/originalCrossBrowser/a.pdf"; a null filename
            // concatenates as empty, so the path then ends in "/".
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/originalCrossBrowser/" + filename ?? "";

            var getParams = new Dictionary<string, Object>();
            // user is always sent as a query parameter and is stored even when null; how a null
            // value is sent depends on the runner.
            getParams["user"] = user;

            // The response comes back as a Stream that the caller owns, as with
            // DownloadCommentsV30.
            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null,"application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        public Task<Stream> DownloadDocumentAnnotationsOriginalCrossBrowserV30Async(String filename, String guid, String versionUuid, String user)
        {
            // Same path construction as the blocking overload, so the two stay interchangeable.
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/originalCrossBrowser/" + filename ?? "";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// This overload has no versionUuid, so the path goes straight from guid to
        /// "/annotations/originalCrossBrowser/"; the compiler picks between the overloads by
        /// argument count.
        /// </summary>
        public Stream DownloadDocumentAnnotationsOriginalCrossBrowserV30(String filename, String guid, String user)
        {
            // For example, filename "a.pdf" and guid "g" give
            // "/documents/g/annotations/originalCrossBrowser/a.pdf".
            string query = "/documents/" + guid + "/annotations/originalCrossBrowser/" + filename ?? "";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        public Task<Stream> DownloadDocumentAnnotationsOriginalCrossBrowserV30Async(String filename, String guid, String user)
        {
            // Matches the blocking three-argument overload, with the runner's task returned as it
            // is.
            string query = "/documents/" + guid + "/annotations/originalCrossBrowser/" + filename ?? "";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// No filename segment here: the path ends at "originalForWeb", and user travels only as a
        /// query parameter.
        /// </summary>
        public Stream DownloadDocumentAnnotationsOriginalForWebV30(String guid, String user)
        {
            // For guid "g" the path is "/documents/g/annotations/originalForWeb".
            string query = "/documents/" + guid + "/annotations/originalForWeb";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        public Task<Stream> DownloadDocumentAnnotationsOriginalForWebV30Async(String guid, String user)
        {
            string query = "/documents/" + guid + "/annotations/originalForWeb";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Three-string overload of the method above; a version segment is inserted after guid, for
        /// example "/documents/g/v/annotations/originalForWeb".
        /// </summary>
        public Stream DownloadDocumentAnnotationsOriginalForWebV30(String guid, String versionUuid, String user)
        {
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/originalForWeb";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        public Task<Stream> DownloadDocumentAnnotationsOriginalForWebV30Async(String guid, String versionUuid, String user)
        {
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/originalForWeb";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Same layout as OriginalForWeb, with the final segment "original"; the versioned form
        /// puts versionUuid between guid and "annotations".
        /// </summary>
        public Stream DownloadDocumentAnnotationsOriginalV30(String guid, String versionUuid, String user)
        {
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/original";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        public Task<Stream> DownloadDocumentAnnotationsOriginalV30Async(String guid, String versionUuid, String user)
        {
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/original";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null,  "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Unversioned form: guid "g" gives "/documents/g/annotations/original".
        /// </summary>
        public Stream DownloadDocumentAnnotationsOriginalV30(String guid, String user)
        {
            string query = "/documents/" + guid + "/annotations/original";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Returns the runner's task for the same GET the blocking overload sends.
        /// </summary>
        public Task<Stream> DownloadDocumentAnnotationsOriginalV30Async(String guid, String user)
        {
            string query = "/documents/" + guid + "/annotations/original";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// The protected counterpart of the cross-browser download; path, filename placement and
        /// the user parameter follow the same pattern, with "protectedCrossBrowser" as the segment.
        /// </summary>
        public Stream DownloadDocumentAnnotationsProtectedCrossBrowserV30(String filename, String guid, String versionUuid, String user)
        {
            // For example, filename "a.pdf", guid "g" and versionUuid "v" give
            // "/documents/g/v/annotations/protectedCrossBrowser/a.pdf", and a null filename leaves
            // a trailing "/".
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/protectedCrossBrowser/" + filename ?? "";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        public Task<Stream> DownloadDocumentAnnotationsProtectedCrossBrowserV30Async(String filename, String guid, String versionUuid, String user)
        {
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/protectedCrossBrowser/" + filename ?? "";

			var getParams = new Dictionary<string, Object>();
			getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null,  "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Unversioned protected cross-browser overload; it differs from the one above only by the
        /// missing versionUuid segment.
        /// </summary>
        public Stream DownloadDocumentAnnotationsProtectedCrossBrowserV30(String filename, String guid, String user)
        {
            string query = "/documents/" + guid + "/annotations/protectedCrossBrowser/" + filename ?? "";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Same path and query parameter as the blocking three-argument overload.
        /// </summary>
        public Task<Stream> DownloadDocumentAnnotationsProtectedCrossBrowserV30Async(String filename, String guid, String user)
        {
            string query = "/documents/" + guid + "/annotations/protectedCrossBrowser/" + filename ?? "";

			var getParams = new Dictionary<string, Object>();
			getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Protected web download without a version: guid "g" gives
        /// "/documents/g/annotations/protectedForWeb", with user as a query parameter.
        /// </summary>
        public Stream DownloadDocumentAnnotationsProtectedForWebV30(String guid, String user)
        {
            string query = "/documents/" + guid + "/annotations/protectedForWeb";

            var getParams = new Dictionary<string, Object>();
            getParams["user"] = user;

            Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        public Task<Stream> DownloadDocumentAnnotationsProtectedForWebV30Async(String guid, String user)
        {
            string query = "/documents/" + guid + "/annotations/protectedForWeb";

			var getParams = new Dictionary<string, Object>();
			getParams["user"] = user;

            var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null,  "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Versioned protected web download; versionUuid goes between guid and "annotations" in the
        /// path.
        /// </summary>
        public Stream DownloadDocumentAnnotationsProtectedForWebV30(String guid, String versionUuid, String user)
        {
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/protectedForWeb";

			var getParams = new Dictionary<string, Object>();
			getParams["user"] = user;

			Stream apiResult = m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, query, null,  "application/json", APIVersion.v3_0, null, getParams);
            return apiResult;
        }

        /// <summary>
        /// Like every Async method here, it does no awaiting of its own and returns the runner's
        /// task for the caller to await.
        /// </summary>
        public Task<Stream> DownloadDocumentAnnotationsProtectedForWebV30Async(String guid, String versionUuid, String user)
        {
            string query = "/documents/" + guid + "/" + versionUuid + "/annotations/protectedForWeb";

			var getParams = new Dictionary<string, Object>();
			getParams["user"] = user;

			var apiResult = m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, query, null, "application/json", APIVersion.v3_0, null, getParams);
			return apiResult;
        }
    }
}
