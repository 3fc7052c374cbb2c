/*
 * Wraps version 3.0 document endpoints of the Workspaces API as pairs of blocking and
 * Task-returning methods on the partial Documents class. Each method builds a relative path,
 * sometimes by concatenating a document guid and version id into it. It then passes that path, a
 * JSON request object and the v3_0 version tag to the class's m_ApiRunner as a POST with content
 * type application/json. The runner's result comes back as the typed response, mostly
 * BulkOperationResultJson, or DocuSignURLJson for the DocuSign upload. The methods keep no state
 * of their own and rely only on the shared m_ApiRunner, so they can be called in any order.
 */
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    public partial class Documents
    {
        /// <summary>
        /// V3.0 UploadToDocuSign
        /// </summary>
        /// <param name="docuSignUploadJson"></param>
        /// <returns></returns>
        public DocuSignURLJson UploadToDocuSignV30(DocuSignUploadJson docuSignUploadJson)
        {
            // The path is fixed and carries no document id, so everything the server needs must be
            // inside docuSignUploadJson.
            var uri = "/documents/docuSignUpload";
            // The generic argument tells the runner to read the response as DocuSignURLJson;
            // changing it here without changing the async twin would make the two variants return
            // different shapes.
            return m_ApiRunner.SendAPIRequest<DocuSignURLJson>(RequestMethod.POST, uri, docuSignUploadJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 UploadToDocuSign
        /// </summary>
        /// <param name="docuSignUploadJson"></param>
        /// <returns></returns>
        public async Task<DocuSignURLJson> UploadToDocuSignV30Async(DocuSignUploadJson docuSignUploadJson)
        {
            // Must stay identical to the blocking variant's path so both overloads reach the same
            // endpoint.
            var uri = "/documents/docuSignUpload";
            // Awaits the runner's async request and returns its DocuSignURLJson, with the same
            // method, content type and version as the blocking call.
            return await m_ApiRunner.SendAPIRequestAsync<DocuSignURLJson>(RequestMethod.POST, uri, docuSignUploadJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 UploadUserDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="uploadUserDocumentAnnotationsJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson UploadUserDocumentAnnotationV30(string guid, UploadUserDocumentAnnotationsJson uploadUserDocumentAnnotationsJson)
        {
            // The guid is concatenated as given with no encoding; for guid "abc" the path is
            // "/documents/abc/annotations/uploadWithDevice". A null guid concatenates as an empty
            // string, giving "/documents//annotations/uploadWithDevice".
            var uri = "/documents/" + guid + "/annotations/uploadWithDevice";
            // Overload resolution picks this method over the obsolete one only when the body is
            // typed as UploadUserDocumentAnnotationsJson, since both share the same name and guid
            // parameter.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, uploadUserDocumentAnnotationsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 UploadUserDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="uploadUserDocumentAnnotationsJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> UploadUserDocumentAnnotationV30Async(string guid, UploadUserDocumentAnnotationsJson uploadUserDocumentAnnotationsJson)
        {
            // Uses the "uploadWithDevice" route, unlike the obsolete overloads below, which post
            // to "upload".
            var uri = "/documents/" + guid + "/annotations/uploadWithDevice";
            // Same POST as the blocking variant, but the caller gets a Task that completes with
            // the runner's BulkOperationResultJson.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, uploadUserDocumentAnnotationsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 UploadUserDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="documentAnnotationsJson"></param>
        /// <returns></returns>
        [System.Obsolete]
        public BulkOperationResultJson UploadUserDocumentAnnotationV30(string guid, DocumentAnnotationsJson documentAnnotationsJson)
        {
            // Posts to ".../annotations/upload" rather than ".../uploadWithDevice"; callers are
            // steered away from this overload by the Obsolete attribute, which produces a compiler
            // warning.
            var uri = "/documents/" + guid + "/annotations/upload";
            // The body is sent as DocumentAnnotationsJson, so a caller passing that type lands
            // here even though the method name matches the newer overload.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, documentAnnotationsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 UploadUserDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="documentAnnotationsJson"></param>
        /// <returns></returns>
        [System.Obsolete]
        public async Task<BulkOperationResultJson> UploadUserDocumentAnnotationV30Async(string guid, DocumentAnnotationsJson documentAnnotationsJson)
        {
            // Kept in step with the blocking obsolete overload so both variants use the same
            // "upload" route.
            var uri = "/documents/" + guid + "/annotations/upload";
            // Returns the same BulkOperationResultJson type as the newer overload, so callers can
            // switch between them without changing result handling.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, documentAnnotationsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownloadDocumentsForDocuments
        /// </summary>
        /// <param name="validateDownloadDocumentsSelectionSdsJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ValidateDocumentsToDownloadV30(ValidateDownloadDocumentsSelectionSdsJson validateDownloadDocumentsSelectionSdsJson)
        {
            // A fixed path with no id segment; the selection of documents to check travels
            // entirely in the request body.
            var uri = "/documents/download/validateDownload";
            // Returns a bulk result rather than file content, so this call only checks the
            // selection and downloads nothing.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownloadDocumentsForDocuments
        /// </summary>
        /// <param name="validateDownloadDocumentsSelectionSdsJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(ValidateDownloadDocumentsSelectionSdsJson validateDownloadDocumentsSelectionSdsJson)
        {
            // Must match the blocking variant's path exactly.
            var uri = "/documents/download/validateDownload";
            // The awaited runner call yields the same BulkOperationResultJson the blocking variant
            // returns.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownloadSentItemsDocumentsWithRecycleBin
        /// </summary>
        /// <param name="validateDownloadSentItemsDocumentsWithRecycleBinJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ValidateDownloadSentItemsWithRecycleBinV30(ValidateDownloadSentItemsDocumentsWithRecycleBinJson validateDownloadSentItemsDocumentsWithRecycleBinJson)
        {
            // Differs from the plain validate path only by the "recycleBin" segment, which makes
            // the request target recycle-bin items.
            var uri = "/documents/recycleBin/download/validateDownload";
            // The request object is passed to the runner unchanged as the JSON body of the POST.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadSentItemsDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownloadSentItemsDocumentsWithRecycleBin
        /// </summary>
        /// <param name="validateDownloadSentItemsDocumentsWithRecycleBinJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> ValidateDownloadSentItemsWithRecycleBinV30Async(ValidateDownloadSentItemsDocumentsWithRecycleBinJson validateDownloadSentItemsDocumentsWithRecycleBinJson)
        {
            // Kept identical to the blocking variant's recycle-bin path.
            var uri = "/documents/recycleBin/download/validateDownload";
            // Awaits the runner and returns its bulk result, with v3_0 as the version tag.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadSentItemsDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownThe DownloadDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ValidateDownloadUserDocumentAnnotationsInDocV30(string guid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // Targets the latest form of a document, since no version segment is inserted; compare
            // the overload below that adds versionUuid.
            var uri = "/documents/" + guid + "/annotations/validateDownloadInDoc";
            // The response is read as BulkOperationResultJson, like the other validate calls in
            // this file.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownThe DownloadDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> ValidateDownloadUserDocumentAnnotationsInDocV30Async(string guid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // Same path shape as the blocking variant; both need a guid for the document in the
            // path.
            var uri = "/documents/" + guid + "/annotations/validateDownloadInDoc";
            // Returns the awaited runner result unchanged.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownThe DownloadDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="versionUuid"></param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ValidateDownloadUserDocumentAnnotationsInDocV30(string guid, string versionUuid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // Inserts the version id as its own path segment; for guid "abc" and versionUuid "v1"
            // the path is "/documents/abc/v1/annotations/validateDownloadInDoc".
            var uri = "/documents/" + guid + "/" + versionUuid + "/annotations/validateDownloadInDoc";
            // Same body type and response type as the overload without a version, so only the path
            // separates them.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateDownThe DownloadDocumentAnnotations
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="versionUuid"></param>
        /// <param name="validateDownloadUserDocumentAnnotationsInDocJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> ValidateDownloadUserDocumentAnnotationsInDocV30Async(string guid, string versionUuid, ValidateDownloadUserDocumentAnnotationsInDocJson validateDownloadUserDocumentAnnotationsInDocJson)
        {
            // Segment order is guid, then versionUuid; swapping the arguments would build a path
            // naming the wrong resource.
            var uri = "/documents/" + guid + "/" + versionUuid + "/annotations/validateDownloadInDoc";
            // Awaits the runner's POST and returns its BulkOperationResultJson.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadUserDocumentAnnotationsInDocJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateShareDocumentAnnotation
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="validateShareDocumentAnnotationJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ValidateShareUserDocumentAnnotationV30(string guid, ValidateShareDocumentAnnotationJson validateShareDocumentAnnotationJson)
        {
            // The "annotations" segment sends this share check to the document's annotations
            // rather than the document itself.
            var uri = "/documents/" + guid + "/annotations/validateShare";
            // Sends the share request body as JSON and returns the runner's bulk result.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, validateShareDocumentAnnotationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateShareDocumentAnnotation
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="validateShareDocumentAnnotationJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> ValidateShareUserDocumentAnnotationV30Async(string guid, ValidateShareDocumentAnnotationJson validateShareDocumentAnnotationJson)
        {
            // Must match the blocking variant so both check sharing of the same annotations.
            var uri = "/documents/" + guid + "/annotations/validateShare";
            // Asynchronous counterpart that yields the same BulkOperationResultJson.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, validateShareDocumentAnnotationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateShareDocument
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="validateShareDocumentJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ValidateShareUserDocumentV30(string guid, ValidateShareDocumentJson validateShareDocumentJson)
        {
            // Without the "annotations" segment this path checks sharing of the document itself.
            var uri = "/documents/" + guid + "/validateShare";
            // The body is ValidateShareDocumentJson, distinct from the annotation share body used
            // above.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, validateShareDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateShareDocument
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="validateShareDocumentJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> ValidateShareUserDocumentV30Async(string guid, ValidateShareDocumentJson validateShareDocumentJson)
        {
            // Kept identical to the blocking document-share path.
            var uri = "/documents/" + guid + "/validateShare";
            // Awaits the runner and returns its result for the document share check.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, validateShareDocumentJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateZipDownThe DownloadDocumentAnnotations
        /// </summary>
        /// <param name="validateDownloadDocumentsAnnotationsJson"></param>
        /// <returns></returns>
        public BulkOperationResultJson ValidateZipDownloadUserDocumentAnnotationsInDocV30(ValidateDownloadDocumentsAnnotationsJson validateDownloadDocumentsAnnotationsJson)
        {
            // A fixed path with no guid, so the documents to check for the zip download are named
            // only in the request body.
            var uri = "/documents/annotations/download/validateDownloadInDocZip";
            // Posts the selection and returns the runner's bulk result.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// V3.0 ValidateZipDownThe DownloadDocumentAnnotations
        /// </summary>
        /// <param name="validateDownloadDocumentsAnnotationsJson"></param>
        /// <returns></returns>
        public async Task<BulkOperationResultJson> ValidateZipDownloadUserDocumentAnnotationsInDocV30Async(ValidateDownloadDocumentsAnnotationsJson validateDownloadDocumentsAnnotationsJson)
        {
            // Must stay in step with the blocking zip-validation path.
            var uri = "/documents/annotations/download/validateDownloadInDocZip";
            // Awaits the runner's POST and returns its BulkOperationResultJson, with the same
            // content type and version tag as every other call in this file.
            return await m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, uri, validateDownloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0);
        }
    }
}
