using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    public partial class Files
    {
        /// <summary>
        /// Upload document to Docusign
        /// </summary>
        /// <param name="docuSignUploadJson">DocuSignUploadJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 404 : User was not found
        /// 412 : Request failed due to missing/expired docuSignToken header
        /// 500 : Specific error details
        /// </returns>

        public DocuSignURLJson UploadToDocuSignV30(DocuSignUploadJson docuSignUploadJson)
        {
            // Each call builds its path fresh and then forwards it to m_ApiRunner. The v3_0
            // argument selects the API version, so the request is sent against the version 3.0
            // routes. The two trailing null arguments are passed unchanged in every method of this
            // class.
            string path = "/documents/docuSignUpload";
            // The request body is the caller's object, declared as "application/json". The result
            // is typed as DocuSignURLJson. The status codes in the summary above are what the
            // service reports, and how they reach the caller depends on ApiRunner. The 412 case
            // depends on a docuSignToken header, which this method does not set itself.
            return m_ApiRunner.SendAPIRequest<DocuSignURLJson>(RequestMethod.POST, path, docuSignUploadJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Async Upload document to Docusign
        /// </summary>
        /// <param name="docuSignUploadJson">DocuSignUploadJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 404 : User was not found
        /// 412 : Request failed due to missing/expired docuSignToken header
        /// 500 : Specific error details
        /// </returns>
        public Task<DocuSignURLJson> UploadToDocuSignV30Async(DocuSignUploadJson docuSignUploadJson)
        {
            // This is the async twin of UploadToDocuSignV30. It must keep the same path and
            // version so that both forms reach the same endpoint. If one path is changed, change
            // the other as well.
            string path = "/documents/docuSignUpload";
            // The Task is returned directly instead of being awaited here, so any failure surfaces
            // when the caller awaits it.
            return m_ApiRunner.SendAPIRequestAsync<DocuSignURLJson>(RequestMethod.POST, path, docuSignUploadJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Upload user document annotations from device
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="uploadUserDocumentAnnotationsJson">UploadUserDocumentAnnotationsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 403 : User missing required permissions
        /// 404 : Entity was not found
        /// 412 : File share not unlocked
        /// 500 : Specific error details
        /// </returns>
        public BulkOperationResultJson UploadUserDocumentAnnotationV30(string guid, UploadUserDocumentAnnotationsJson uploadUserDocumentAnnotationsJson)
        {
            // The guid is joined into the path as given, with no escaping or check. A null guid
            // becomes an empty segment, giving "/documents//annotations/uploadWithDevice". A guid
            // holding '/' or '?' changes the route, so callers must pass a bare document id.
            string path = "/documents/" + guid + "/annotations/uploadWithDevice";
            // This overload differs from the obsolete one below only by body type and by the
            // "uploadWithDevice" route. Overload resolution picks the route from the static type
            // of the second argument.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, uploadUserDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Upload user document annotations from device
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="uploadUserDocumentAnnotationsJson">UploadUserDocumentAnnotationsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 403 : User missing required permissions
        /// 404 : Entity was not found
        /// 412 : File share not unlocked
        /// 500 : Specific error details
        /// </returns>
        public Task<BulkOperationResultJson> UploadUserDocumentAnnotationV30Async(string guid, UploadUserDocumentAnnotationsJson uploadUserDocumentAnnotationsJson)
        {
            // This path must stay identical to the synchronous uploadWithDevice overload.
            string path = "/documents/" + guid + "/annotations/uploadWithDevice";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, uploadUserDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Upload user document annotations from device
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="documentAnnotationsJson">DocumentAnnotationsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 403 : User missing required permissions
        /// 404 : Entity was not found
        /// 412 : File share not unlocked
        /// 500 : Specific error details
        /// </returns>
        [System.Obsolete]
        public BulkOperationResultJson UploadUserDocumentAnnotationV30(string guid, DocumentAnnotationsJson documentAnnotationsJson)
        {
            // This route is the older "/annotations/upload", not "uploadWithDevice". It is marked
            // Obsolete, so calls compile with a warning but still reach this path.
            string path = "/documents/" + guid + "/annotations/upload";
            // The status codes listed above match the uploadWithDevice overload. The 412 case
            // needs the file share to be unlocked before the call.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, documentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Upload user document annotations from device
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="documentAnnotationsJson">DocumentAnnotationsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 403 : User missing required permissions
        /// 404 : Entity was not found
        /// 412 : File share not unlocked
        /// 500 : Specific error details
        /// </returns>
        [System.Obsolete]
        public Task<BulkOperationResultJson> UploadUserDocumentAnnotationV30Async(string guid, DocumentAnnotationsJson documentAnnotationsJson)
        {
            // The async form of the obsolete overload keeps the "/annotations/upload" route so
            // that both forms stay paired.
            string path = "/documents/" + guid + "/annotations/upload";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, documentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Validate download documents
        /// </summary>
        /// <param name="validateDownloadDocumentsSelectionSdsJson">ValidateDownloadDocumentsSelectionSdsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 412 : No Documents to download due to permission or trash folder
        /// 413 : Amount of items exceeds allowed at once
        /// 500 : Specific error details
        /// </returns>
        public BulkOperationResultJson ValidateDocumentsToDownloadV30(ValidateDownloadDocumentsSelectionSdsJson validateDownloadDocumentsSelectionSdsJson)
        {
            // This route carries no document guid, so the documents being checked travel only in
            // the request body. A 413 means the selection held more items than the service allows
            // at once, and the caller has to split it into smaller batches.
            string path = "/documents/download/validateDownload";
            // A 412 is returned when nothing in the selection can be downloaded, whether because
            // of permissions or because the items sit in the trash folder.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Validate download documents
        /// </summary>
        /// <param name="validateDownloadDocumentsSelectionSdsJson">ValidateDownloadDocumentsSelectionSdsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 412 : No Documents to download due to permission or trash folder
        /// 413 : Amount of items exceeds allowed at once
        /// 500 : Specific error details
        /// </returns>
        public Task<BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(ValidateDownloadDocumentsSelectionSdsJson validateDownloadDocumentsSelectionSdsJson)
        {
            // This path must stay identical to ValidateDocumentsToDownloadV30.
            string path = "/documents/download/validateDownload";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Validate download sentitems documents with recycle bin
        /// </summary>
        /// <param name="validateDownloadSentItemsDocumentsWithRecycleBinJson">ValidateDownloadSentItemsDocumentsWithRecycleBinJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 412 : No Documents to download due to permission or trash folder
        /// 413 : Amount of items exceeds allowed at once
        /// 500 : Specific error details
        /// </returns>
        public BulkOperationResultJson ValidateDownloadSentItemsWithRecycleBinV30(ValidateDownloadSentItemsDocumentsWithRecycleBinJson validateDownloadSentItemsDocumentsWithRecycleBinJson)
        {
            // The "recycleBin" segment separates this check from the plain download validation.
            // Sending the same body to "/documents/download/validateDownload" would not cover
            // items in the recycle bin.
            string path = "/documents/recycleBin/download/validateDownload";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadSentItemsDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Validate download sentitems documents with recycle bin
        /// </summary>
        /// <param name="validateDownloadSentItemsDocumentsWithRecycleBinJson">ValidateDownloadSentItemsDocumentsWithRecycleBinJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 412 : No Documents to download due to permission or trash folder
        /// 413 : Amount of items exceeds allowed at once
        /// 500 : Specific error details
        /// </returns>
        public Task<BulkOperationResultJson> ValidateDownloadSentItemsWithRecycleBinV30Async(ValidateDownloadSentItemsDocumentsWithRecycleBinJson validateDownloadSentItemsDocumentsWithRecycleBinJson)
        {
            // This path must stay identical to the synchronous recycle-bin check.
            string path = "/documents/recycleBin/download/validateDownload";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadSentItemsDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Validate document annotations before download
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson">ValidateDownloadUserDocumentAnnotationsInDocJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 404 : UserDocumentAnnotations not found
        /// 412 : No annotations to download
        /// 500 : Specific error details
        /// </returns>
        public BulkOperationResultJson ValidateDownloadUserDocumentAnnotationsInDocV30(string guid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // This check applies to the current document only. The overload that also takes a
            // versionUuid inserts that extra segment between the guid and "annotations".
            string path = "/documents/" + guid + "/annotations/validateDownloadInDoc";
            // A 412 means the document has no annotations to download.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Validate document annotations before download
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson">ValidateDownloadUserDocumentAnnotationsInDocJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 404 : UserDocumentAnnotations not found
        /// 412 : No annotations to download
        /// 500 : Specific error details
        /// </returns>
        public Task<BulkOperationResultJson> ValidateDownloadUserDocumentAnnotationsInDocV30Async(string guid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // This path must stay identical to the synchronous single-document annotation check.
            string path = "/documents/" + guid + "/annotations/validateDownloadInDoc";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Validate document version annotations before download
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="versionUuid">Version UUID of Document</param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson">ValidateDownloadUserDocumentAnnotationsInDocJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 404 : UserDocumentAnnotations not found
        /// 412 : No annotations to download
        /// 500 : Specific error details
        /// </returns>
        public BulkOperationResultJson ValidateDownloadUserDocumentAnnotationsInDocV30(string guid, string versionUuid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // Both guid and versionUuid are concatenated without escaping. A null versionUuid
            // leaves an empty segment, giving "/documents/{guid}//annotations/...". That is a
            // different route from the overload without a version, not a fallback to it.
            string path = "/documents/" + guid + "/" + versionUuid + "/annotations/validateDownloadInDoc";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Validate document versi on annotations before download
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="versionUuid">Version UUID of Document</param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson">ValidateDownloadUserDocumentAnnotationsInDocJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 404 : UserDocumentAnnotations not found
        /// 412 : No annotations to download
        /// 500 : Specific error details
        /// </returns>
        public Task<BulkOperationResultJson> ValidateDownloadUserDocumentAnnotationsInDocV30Async(string guid, string versionUuid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // This path must stay identical to the synchronous versioned overload, segment for
            // segment.
            string path = "/documents/" + guid + "/" + versionUuid + "/annotations/validateDownloadInDoc";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Validate document annotations before share
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="validateShareDocumentAnnotationJson">ValidateShareDocumentAnnotationJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// </returns>
        public BulkOperationResultJson ValidateShareUserDocumentAnnotationV30(string guid, ValidateShareDocumentAnnotationJson validateShareDocumentAnnotationJson)
        {
            // Only a 400 is documented for this call. This route ends in
            // "/annotations/validateShare", which is not the same as the document-level
            // "/validateShare" check.
            string path = "/documents/" + guid + "/annotations/validateShare";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateShareDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Validate document annotations before share
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="validateShareDocumentAnnotationJson">ValidateShareDocumentAnnotationJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// </returns>
        public Task<BulkOperationResultJson> ValidateShareUserDocumentAnnotationV30Async(string guid, ValidateShareDocumentAnnotationJson validateShareDocumentAnnotationJson)
        {
            // This path must stay identical to ValidateShareUserDocumentAnnotationV30.
            string path = "/documents/" + guid + "/annotations/validateShare";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateShareDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Validate Document before share
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="validateShareDocumentJson">ValidateShareDocumentJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 403 : User does not have permission to share the document
        /// 404 : Document not found
        /// 413 : Amount of items exceeds allowed at once
        /// 500 : Specific error details
        /// </returns>
        public BulkOperationResultJson ValidateShareUserDocumentV30(string guid, ValidateShareDocumentJson validateShareDocumentJson)
        {
            // This is a document-level share check with no "annotations" segment. A 403 means the
            // user lacks share permission, and a 413 means too many items were sent at once.
            string path = "/documents/" + guid + "/validateShare";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateShareDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Validate Document before share
        /// </summary>
        /// <param name="guid">Guid of Document</param>
        /// <param name="validateShareDocumentJson">ValidateShareDocumentJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 403 : User does not have permission to share the document
        /// 404 : Document not found
        /// 413 : Amount of items exceeds allowed at once
        /// 500 : Specific error details
        /// </returns>
        public Task<BulkOperationResultJson> ValidateShareUserDocumentV30Async(string guid, ValidateShareDocumentJson validateShareDocumentJson)
        {
            // This path must stay identical to ValidateShareUserDocumentV30.
            string path = "/documents/" + guid + "/validateShare";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateShareDocumentJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Validate document annotations with file documents before download
        /// </summary>
        /// <param name="validateDownloadDocumentsAnnotationsJson">ValidateDownloadDocumentsAnnotationsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 404 : UserDocument not found
        /// 412 : No annotations to download
        /// 500 : Specific error details
        /// </returns>
        public BulkOperationResultJson ValidateZipDownloadUserDocumentAnnotationsInDocV30(ValidateDownloadDocumentsAnnotationsJson validateDownloadDocumentsAnnotationsJson)
        {
            // This check covers several documents together with their annotations for a zip
            // download, so there is no guid in the path. The "Zip" suffix separates it from the
            // single-document validateDownloadInDoc route.
            string path = "/documents/annotations/download/validateDownloadInDocZip";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Validate document annotations with file documents before download
        /// </summary>
        /// <param name="validateDownloadDocumentsAnnotationsJson">ValidateDownloadDocumentsAnnotationsJson object</param>
        /// <returns>
        /// 400 : Bad or missing required parameter
        /// 404 : UserDocument not found
        /// 412 : No annotations to download
        /// 500 : Specific error details
        /// </returns>
        public Task<BulkOperationResultJson> ValidateZipDownloadUserDocumentAnnotationsInDocV30Async(ValidateDownloadDocumentsAnnotationsJson validateDownloadDocumentsAnnotationsJson)
        {
            // This path must stay identical to the synchronous zip validation.
            string path = "/documents/annotations/download/validateDownloadInDocZip";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, validateDownloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
