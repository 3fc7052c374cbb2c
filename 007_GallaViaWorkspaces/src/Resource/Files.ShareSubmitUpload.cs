using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GallaVia.Workspaces;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using GallaVia.Workspaces.Core;

namespace GallaVia.Workspaces.Resource
{
    public partial class Files
    {
        /// <summary>
        /// Every blocking method here has an awaitable twin below it. Both must keep the same path,
        /// verb, content type and API version, or the two forms will reach different endpoints.
        /// </summary>
        public BulkOperationResultJson ReconvertV30(ReconvertJson reconvertJson)
        {
            // String.Format with no arguments returns the literal unchanged. It only keeps the
            // path built the same way as the paths that take a guid.
            string _path = String.Format("/documents/reconvert");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, reconvertJson, "application/json", APIVersion.v3_0); 
        }

        public async Task<BulkOperationResultJson> ReconvertV30Async(ReconvertJson reconvertJson)
        {
            string _path = String.Format("/documents/reconvert");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, reconvertJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method removes user from receiving a shared annotation. 
        /// </summary>
        public BulkOperationResultJson RemoveUserDocumentAnnotationSharingV30(string guid,RemoveShareDocumentAnnotationJson removeShareDocumentAnnotationJson)
        {
            // The guid goes into the path as-is, with no escaping. It must be a bare identifier: a
            // '/' or '?' in it would change which endpoint is hit. A null guid formats as empty
            // text and gives "/documents//annotations/removeShare".
            string _path = String.Format("/documents/{0}/annotations/removeShare", guid);
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, removeShareDocumentAnnotationJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method removes user from receiving a shared annotation. 
        /// </summary>
        public async Task<BulkOperationResultJson> RemoveUserDocumentAnnotationSharingV30Async(string guid,RemoveShareDocumentAnnotationJson removeShareDocumentAnnotationJson)
        {
            string _path = String.Format("/documents/{0}/annotations/removeShare", guid);
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, removeShareDocumentAnnotationJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Rename document in the workspace. then returns the new name
        /// </summary>
        public String RenameDocumentV30(string guid,UpdateDocumentJson updateDocumentJson)
        {
            // Same guid rule as the other paths: it is inserted unescaped. A null guid leaves an
            // empty path segment.
            string _path = String.Format("/documents/{0}/rename", guid);
            // The reply is read as a String rather than a JSON type, because the endpoint returns
            // the new name.
            return this.m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, _path, updateDocumentJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Rename document in the workspace. then returns the new name
        /// </summary>
        public async Task<String> RenameDocumentV30Async(string guid,UpdateDocumentJson updateDocumentJson)
        {
            string _path = String.Format("/documents/{0}/rename", guid);
            return await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, _path, updateDocumentJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Note that APPROVING a request triggers the user having the request to proceed; Other users who might have shared to the 
        /// same user as the request will receive an email after this operation 
        /// </summary>
        public BulkOperationResultJson ResolveActionForDocumentPermissionRequestV30(ResolveActionForDocumentPermissionRequestJson resolveActionForDocumentPermissionRequestJson)
        {
            string _path = String.Format("/documents/permissions/requests/resolve");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, resolveActionForDocumentPermissionRequestJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Note that APPROVING a request triggers the user having the request to proceed; Other users who might have shared to the 
        /// same user as the request will receive an email after this operation 
        /// </summary>
        public async Task<BulkOperationResultJson> ResolveActionForDocumentPermissionRequestV30Async(ResolveActionForDocumentPermissionRequestJson resolveActionForDocumentPermissionRequestJson)
        {
            string _path = String.Format("/documents/permissions/requests/resolve");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, resolveActionForDocumentPermissionRequestJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public BulkOperationResultJson RestoreExchangesRecycleBinDocumentsV30(RestoreExchangesRecycleBinDocumentsJson restoreExchangesRecycleBinDocumentsJson)
        {
            // The result is a BulkOperationResultJson, not an exception, for partial success.
            // Callers must inspect the result for each document instead of treating a returned
            // value as full success.
            string _path = String.Format("/documents/recycleBin/restore");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, restoreExchangesRecycleBinDocumentsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public async Task<BulkOperationResultJson> RestoreExchangesRecycleBinDocumentsV30Async(RestoreExchangesRecycleBinDocumentsJson restoreExchangesRecycleBinDocumentsJson)
        {
            string _path = String.Format("/documents/recycleBin/restore");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, restoreExchangesRecycleBinDocumentsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public BulkOperationResultJson RevokePermissionsV30(SdsRevokePermissionsJson sdsRevokePermissionsJson)
        {
            string _path = String.Format("/documents/permissions/revoke");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, sdsRevokePermissionsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public async Task<BulkOperationResultJson> RevokePermissionsV30Async(SdsRevokePermissionsJson sdsRevokePermissionsJson)
        {
            string _path = String.Format("/documents/permissions/revoke");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, sdsRevokePermissionsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// search documents in the workspace 
        /// </summary>
        public PagingItemListJson<BaseJson> SearchDocumentsV30(SearchDocumentsSdsJson searchDocumentsSdsJson)
        {
            string _path = String.Format("/documents/search");
            // The items come back typed as the BaseJson base. Callers that need a specific
            // document type must check or cast each item.
            return this.m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, _path, searchDocumentsSdsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// search documents in the workspace 
        /// </summary>
        public async Task<PagingItemListJson<BaseJson>> SearchDocumentsV30Async(SearchDocumentsSdsJson searchDocumentsSdsJson)
        {
            string _path = String.Format("/documents/search");
            return await m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, _path, searchDocumentsSdsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// send an email with the document for the contacts and users given 
        /// </summary>
        public void SendEmailV30(string guid,SendEmailJson sendEmailJson)
        {
            string _path = String.Format("/documents/{0}/email", guid);
            // The String reply is read and then dropped, so this method gives the caller no server
            // result, only failures that SendAPIRequest surfaces.
            this.m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, _path, sendEmailJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// send an email with the document for the contacts and users given 
        /// </summary>
        public async Task SendEmailV30Async(string guid,SendEmailJson sendEmailJson)
        {
            string _path = String.Format("/documents/{0}/email", guid);
            // The reply is discarded here as in the blocking form. The returned Task completes
            // once the request finishes.
            await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, _path, sendEmailJson, "application/json", APIVersion.v3_0); 
        }

        public void SendNotificationsV30(SendNotificationsJson sendNotificationsJson)
        {
            string _path = String.Format("/documents/notifications");
            // The reply is discarded, so callers only learn of failures that the runner surfaces.
            this.m_ApiRunner.SendAPIRequest<String>(RequestMethod.POST, _path, sendNotificationsJson, "application/json", APIVersion.v3_0); 
        }

        public async Task SendNotificationsV30Async(SendNotificationsJson sendNotificationsJson)
        {
            string _path = String.Format("/documents/notifications");
            await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.POST, _path, sendNotificationsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public BulkOperationResultJson SetDocumentCurrentVersionV30(SetDocumentCurrentVersionJson setDocumentCurrentVersionJson)
        {
            string _path = String.Format("/documents/versions/current/set");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, setDocumentCurrentVersionJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public async Task<BulkOperationResultJson> SetDocumentCurrentVersionV30Async(SetDocumentCurrentVersionJson setDocumentCurrentVersionJson)
        {
            string _path = String.Format("/documents/versions/current/set");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, setDocumentCurrentVersionJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method expects the External-Repository-Id header to be specified. Its purpose is to set the given data on the given paths. 
        /// </summary>
        public BulkOperationResultJson SetExternalDataV30(DocumentsExternalDataSetJson documentsExternalDataSetJson)
        {
            // This method sets no External-Repository-Id header itself. That header has to be
            // configured on m_ApiRunner before the call.
            string _path = String.Format("/documents/external/data/set");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, documentsExternalDataSetJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method expects the External-Repository-Id header to be specified. Its purpose is to set the given data on the given paths. 
        /// </summary>
        public async Task<BulkOperationResultJson> SetExternalDataV30Async(DocumentsExternalDataSetJson documentsExternalDataSetJson)
        {
            string _path = String.Format("/documents/external/data/set");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, documentsExternalDataSetJson, "application/json", APIVersion.v3_0); 
        }

        [Obsolete()]
        /// <summary>
        /// This method adds a new read-only user as recipient of a shared annotation. 
        /// It's purpose is to share the annotation to newly added users for iOS sdk 2.0.X and below. 
        /// It returns a JSON with: 
        /// a success boolean that represents if the invitation was successfully sent 
        /// a failure message that represents if there was a problem in the process of sending the invitation
        /// </summary>
        public BulkOperationResultJson ShareUserDocumentAnnotationForiOSV30(string guid,ShareDocumentAnnotationForiOSJson shareDocumentAnnotationForiOSJson)
        {
            string _path = String.Format("/documents/{0}/annotations/shareiOS", guid);
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, shareDocumentAnnotationForiOSJson, "application/json", APIVersion.v3_0); 
        }

        [Obsolete()]
        /// <summary>
        /// This method adds a new read-only user as recipient of a shared annotation. 
        /// It's purpose is to share the annotation to newly added users for iOS sdk 2.0.X and below. 
        /// It returns a JSON with: 
        /// a success boolean that represents if the invitation was successfully sent 
        /// a failure message that represents if there was a problem in the process of sending the invitation
        /// </summary>
        public async Task<BulkOperationResultJson> ShareUserDocumentAnnotationForiOSV30Async(string guid,ShareDocumentAnnotationForiOSJson shareDocumentAnnotationForiOSJson)
        {
            string _path = String.Format("/documents/{0}/annotations/shareiOS", guid);
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, shareDocumentAnnotationForiOSJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method receives emails of new users to receive the annotation shared. 
        /// If the users do not have user accounts in GallaVia Workspaces an email will be sent to them.
        /// </summary>
        public BulkOperationResultJson ShareUserDocumentAnnotationV30(string guid,ShareDocumentAnnotationJson shareDocumentAnnotationJson)
        {
            string _path = String.Format("/documents/{0}/annotations/share", guid);
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, shareDocumentAnnotationJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method receives emails of new users to receive the annotation shared. 
        /// If the users do not have user accounts in GallaVia Workspaces an email will be sent to them.
        /// </summary>
        public async Task<BulkOperationResultJson> ShareUserDocumentAnnotationV30Async(string guid,ShareDocumentAnnotationJson shareDocumentAnnotationJson)
        {
            string _path = String.Format("/documents/{0}/annotations/share", guid);
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, shareDocumentAnnotationJson, "application/json", APIVersion.v3_0); 
        }

        [Obsolete()]
        /// <summary>
        /// this method adds a new user as recipient of a shared document. if the user(s) does not have a user account type an 
        /// email is sent to them 
        /// </summary>
        public BulkOperationResultJson ShareUserDocumentV30(string guid,ShareDocumentJson shareDocumentJson)
        {
            string _path = String.Format("/documents/{0}/share", guid);
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, shareDocumentJson, "application/json", APIVersion.v3_0); 
        }

        [Obsolete()]
        /// <summary>
        /// this method adds a new user as recipient of a shared document. if the user(s) does not have a user account type an 
        /// email is sent to them 
        /// </summary>
        public async Task<BulkOperationResultJson> ShareUserDocumentV30Async(string guid,ShareDocumentJson shareDocumentJson)
        {
            string _path = String.Format("/documents/{0}/share", guid);
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, shareDocumentJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method is used for submitting and re-submitting/versioning. 
        /// First you have to submit the document. 
        /// This will mark your file for that it was already submitted. 
        /// Once you have a document you can upload it's versions.
        /// </summary>
        public ItemListJson<DocumentJson> SubmitDocumentsV30(SubmitDocumentSdsJson submitDocumentSdsJson)
        {
            string _path = String.Format("/documents/submit");
            // The reply holds one DocumentJson per submitted document. A document has to be
            // submitted here before versions can be uploaded for it.
            return this.m_ApiRunner.SendAPIRequest<ItemListJson<DocumentJson>>(RequestMethod.POST, _path, submitDocumentSdsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method is used for submitting and re-submitting/versioning. 
        /// First you have to submit the document. 
        /// This will mark your file for that it was already submitted. 
        /// Once you have a document you can upload it's versions.
        /// </summary>
        public async Task<ItemListJson<DocumentJson>> SubmitDocumentsV30Async(SubmitDocumentSdsJson submitDocumentSdsJson)
        {
            string _path = String.Format("/documents/submit");
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<DocumentJson>>(RequestMethod.POST, _path, submitDocumentSdsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method is used for submitting and re-submitting/versioning a single file. 
        /// It's purpose is to allow to SYNC navigation after submit or resubmit which is not possible when submitting massively. 
        /// </summary>
        public DocumentJson SubmitVersionV30(SubmitVersionSdsJson submitVersionSdsJson)
        {
            string _path = String.Format("/documents/submitVersion");
            // This single-file form returns one DocumentJson, unlike SubmitDocumentsV30, which
            // returns a list.
            return this.m_ApiRunner.SendAPIRequest<DocumentJson>(RequestMethod.POST, _path, submitVersionSdsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method is used for submitting and re-submitting/versioning a single file. 
        /// It's purpose is to allow to SYNC navigation after submit or resubmit which is not possible when submitting massively. 
        /// </summary>
        public async Task<DocumentJson> SubmitVersionV30Async(SubmitVersionSdsJson submitVersionSdsJson)
        {
            string _path = String.Format("/documents/submitVersion");
            return await m_ApiRunner.SendAPIRequestAsync<DocumentJson>(RequestMethod.POST, _path, submitVersionSdsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method receives a list of URLs and return a list of Document guids. 
        /// </summary>
        public ItemListJson<GuidAndAnnotatingUserJson> TranslateLinkV30(UrlListJson urlListJson)
        {
            string _path = String.Format("/documents/translate");
            // Each URL in the request maps to a GuidAndAnnotatingUserJson entry in the reply.
            return this.m_ApiRunner.SendAPIRequest<ItemListJson<GuidAndAnnotatingUserJson>>(RequestMethod.POST, _path, urlListJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// This method receives a list of URLs and return a list of Document guids. 
        /// </summary>
        public async Task<ItemListJson<GuidAndAnnotatingUserJson>> TranslateLinkV30Async(UrlListJson urlListJson)
        {
            string _path = String.Format("/documents/translate");
            return await m_ApiRunner.SendAPIRequestAsync<ItemListJson<GuidAndAnnotatingUserJson>>(RequestMethod.POST, _path, urlListJson, "application/json", APIVersion.v3_0); 
        }

        [Obsolete()]
        /// <summary>
        /// This method allows you to unhide a document that was hidden by calling 
        /// 'Hide Documents By Service' 
        /// or 
        /// 'Allow Document Removal'
        /// </summary>
        public BulkOperationResultJson UnhideDocumentsV30(DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            string _path = String.Format("/documents/unhide");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, documentsSelectionSdsJson, "application/json", APIVersion.v3_0); 
        }

        [Obsolete()]
        /// <summary>
        /// This method allows you to unhide a document that was hidden by calling 
        /// 'Hide Documents By Service' 
        /// or 
        /// 'Allow Document Removal'
        /// </summary>
        public async Task<BulkOperationResultJson> UnhideDocumentsV30Async(DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            string _path = String.Format("/documents/unhide");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, documentsSelectionSdsJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public BulkOperationResultJson UpdateCommentV30(UpdateCommentJson updateCommentJson)
        {
            string _path = String.Format("/documents/comment/update");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, updateCommentJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public async Task<BulkOperationResultJson> UpdateCommentV30Async(UpdateCommentJson updateCommentJson)
        {
            string _path = String.Format("/documents/comment/update");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, updateCommentJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Update document in the workspace. then returns the new document JSON. This API can be used for updating metadata of documents
        /// which are stored on the workspaces server.
        /// </summary>
        public String UpdateDocumentV30(string guid, FileInfo data,DeviceType deviceType,string documentName,string mailBody,string mailSubject,bool sendMail = false, IProgressChanged progressedChanged = null)
        {
            // Only the guid goes in the path. All other values travel in _queryOrFormDict
            // alongside the uploaded file.
            string _path = String.Format("/documents/{0}/update", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            // Dictionary keys are the parameter names sent to the server and must match them
            // exactly. deviceType is stored as the enum value, boxed, so its conversion to text is
            // left to the runner.
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            // mailBody and mailSubject are always added, even when sendMail is false. A null value
            // is stored under its key rather than left out.
            _queryOrFormDict["mailBody"] = mailBody;
            _queryOrFormDict["mailSubject"] = mailSubject;
            // sendMail defaults to false, so no mail is requested unless the caller asks for one.
            _queryOrFormDict["sendMail"] = sendMail;
            // The metadata dictionary and the file share one upload request. progressedChanged may
            // be null and is passed on unchanged.
            return this.m_ApiRunner.SendAPIUploadRequest<String>(_path, APIVersion.v3_0, data, _queryOrFormDict, progressedChanged); 
        }

        /// <summary>
        /// Update document in the workspace. then returns the new document JSON. This API can be used for updating metadata of documents
        /// which are stored on the workspaces server.
        /// </summary>
        public async Task<String> UpdateDocumentV30Async(string guid, FileInfo data,DeviceType deviceType,string documentName,string mailBody,string mailSubject,bool sendMail = false, IProgressChanged progressedChanged = null)
        {
            string _path = String.Format("/documents/{0}/update", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            // Keep these keys identical to the blocking form, so both forms send the same
            // parameters.
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            _queryOrFormDict["mailBody"] = mailBody;
            _queryOrFormDict["mailSubject"] = mailSubject;
            _queryOrFormDict["sendMail"] = sendMail;
            return await m_ApiRunner.SendAPIUploadRequestAsync<String>(_path, APIVersion.v3_0, data, _queryOrFormDict, progressedChanged); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public BulkOperationResultJson UpgradePdfRequestToOnDemandV30(string guid)
        {
            // The document is named by the guid in the path, so this overload sends a null body.
            string _path = String.Format("/documents/{0}/onDemand/pdf", guid);
            // Three overloads share this method name and reach different endpoints: one uses the
            // guid in the path, one an OnDemandRequestJson list, one the unauthenticated GuidJson
            // route. Which endpoint is hit depends only on the argument's static type. A bare null
            // argument matches all three parameter types and does not compile.
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, null, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// In case of partial success the caller gets a result per operation on document-level 
        /// </summary>
        public async Task<BulkOperationResultJson> UpgradePdfRequestToOnDemandV30Async(string guid)
        {
            string _path = String.Format("/documents/{0}/onDemand/pdf", guid);
            // A null body is sent, as in the blocking form, because the guid is carried in the
            // path.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, null, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Request conversion for one or more documents in a given list. The user must be logged-in.
        /// </summary>
        public BulkOperationResultJson UpgradePdfRequestToOnDemandV30(OnDemandRequestJson onDemandRequestJson)
        {
            // The list form sends every document in one request, so the result reports
            // per-document outcomes.
            string _path = String.Format("/documents/onDemand/pdf");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, onDemandRequestJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Request conversion for one or more documents in a given list. The user must be logged-in.
        /// </summary>
        public async Task<BulkOperationResultJson> UpgradePdfRequestToOnDemandV30Async(OnDemandRequestJson onDemandRequestJson)
        {
            string _path = String.Format("/documents/onDemand/pdf");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, onDemandRequestJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Request conversion of a document in a given guid. As this is an unauthenticated call the conversion will only happen if 
        /// the document has no restrictions, as it cannot be known that the user has the permissions to view the content without knowing his identity
        /// </summary>
        public BulkOperationResultJson UpgradePdfRequestToOnDemandV30(GuidJson guidJson)
        {
            // This path is the unauthenticated route. Conversion happens only for documents
            // without restrictions, so a success here does not cover restricted documents.
            string _path = String.Format("/documents/unauth/conversion/onDemand/pdf");
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, _path, guidJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Request conversion of a document in a given guid. As this is an unauthenticated call the conversion will only happen if 
        /// the document has no restrictions, as it cannot be known that the user has the permissions to view the content without knowing his identity
        /// </summary>
        public async Task<BulkOperationResultJson> UpgradePdfRequestToOnDemandV30Async(GuidJson guidJson)
        {
            string _path = String.Format("/documents/unauth/conversion/onDemand/pdf");
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, _path, guidJson, "application/json", APIVersion.v3_0); 
        }

        /// <summary>
        /// Upload file to the workspace. then returns a document saying where it was uploaded
        /// </summary>
        public String UploadDocumentBase64V30(string guid, FileInfo data,DeviceType deviceType,string documentName, IProgressChanged progressedChanged = null)
        {
            // Only deviceType and documentName are sent with the file. The uploadBase64 path
            // differs from the plain upload path below.
            string _path = String.Format("/documents/{0}/uploadBase64", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            return this.m_ApiRunner.SendAPIUploadRequest<String>(_path, APIVersion.v3_0, data, _queryOrFormDict, progressedChanged); 
        }

        /// <summary>
        /// Upload file to the workspace. then returns a document saying where it was uploaded
        /// </summary>
        public async Task<String> UploadDocumentBase64V30Async(string guid, FileInfo data,DeviceType deviceType,string documentName, IProgressChanged progressedChanged = null)
        {
            string _path = String.Format("/documents/{0}/uploadBase64", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            return await m_ApiRunner.SendAPIUploadRequestAsync<String>(_path, APIVersion.v3_0, data, _queryOrFormDict, progressedChanged); 
        }

        /// <summary>
        /// Upload file to the workspace by a 'multi' request. post parameter is '{fileName}' then returns a document saying where it was uploaded
        /// </summary>
        public String UploadDocumentByPostV30(string guid, FileInfo data,DeviceType deviceType,string documentName,string fileName,long start, IProgressChanged progressedChanged = null)
        {
            string _path = String.Format("/documents/{0}/upload", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            // fileName is sent as its own parameter, separate from documentName, and the two may
            // differ.
            _queryOrFormDict["fileName"] = fileName;
            // start is a long offset passed through unchanged. These methods do not check it
            // against the size of data.
            _queryOrFormDict["start"] = start;
            return this.m_ApiRunner.SendAPIUploadRequest<String>(_path, APIVersion.v3_0, data, _queryOrFormDict, progressedChanged); 
        }

        /// <summary>
        /// Upload file to the workspace by a 'multi' request. post parameter is '{fileName}' then returns a document saying where it was uploaded
        /// </summary>
        public async Task<String> UploadDocumentByPostV30Async(string guid, FileInfo data,DeviceType deviceType,string documentName,string fileName,long start, IProgressChanged progressedChanged = null)
        {
            string _path = String.Format("/documents/{0}/upload", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            _queryOrFormDict["fileName"] = fileName;
            _queryOrFormDict["start"] = start;
            return await m_ApiRunner.SendAPIUploadRequestAsync<String>(_path, APIVersion.v3_0, data, _queryOrFormDict, progressedChanged); 
        }

        /// <summary>
        /// Upload file to the workspace by a 'multi' request. post parameter is '{fileName}' then returns a document saying where it was uploaded
        /// </summary>
        public String UploadDocumentByPostV30(string guid, Stream data,DeviceType deviceType,string documentName,string fileName,long start, IProgressChanged progressedChanged = null)
        {
            string _path = String.Format("/documents/{0}/upload", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            _queryOrFormDict["fileName"] = fileName;
            _queryOrFormDict["start"] = start;
            // The Stream overload also passes documentName to the runner as a separate argument,
            // which the FileInfo overload does not. The runner has no file name to take from a
            // Stream, so keep this argument if the overloads are merged. Opening, positioning and
            // disposing the stream are left to the caller.
            return this.m_ApiRunner.SendAPIUploadRequest<String>(_path, APIVersion.v3_0, data, documentName, _queryOrFormDict, progressedChanged); 
        }

        /// <summary>
        /// Upload file to the workspace by a 'multi' request. post parameter is '{fileName}' then returns a document saying where it was uploaded
        /// </summary>
        public async Task<String> UploadDocumentByPostV30Async(string guid, Stream data,DeviceType deviceType,string documentName,string fileName,long start, IProgressChanged progressedChanged = null)
        {
            string _path = String.Format("/documents/{0}/upload", guid);
            Dictionary<string,object> _queryOrFormDict = new Dictionary<string, object>();
            _queryOrFormDict["deviceType"] = deviceType;
            _queryOrFormDict["documentName"] = documentName;
            _queryOrFormDict["fileName"] = fileName;
            _queryOrFormDict["start"] = start;
            // documentName is passed separately here for the same reason as in the blocking Stream
            // overload. Keep the argument order identical between the two forms.
            return await m_ApiRunner.SendAPIUploadRequestAsync<String>(_path, APIVersion.v3_0, data, documentName, _queryOrFormDict, progressedChanged); 
        }

    }

}
