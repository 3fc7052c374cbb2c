using GallaVia.Workspaces.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Operations about files
    /// </summary>
    public partial class Files
    {
        
        
        
        /// <summary>
        /// Get protected annotations for version ,This api accepts nicknames.
        /// </summary>
        /// <returns>
        /// Get protected annotations for version ,This api accepts
        /// nicknames.
        /// </returns>
        public Stream DownloadDocumentAnnotationsProtectedV30(
            string guid, string versionUuid, string user)
        {
            
            // guid and versionUuid are concatenated into the path without encoding. A value
            // containing "/" or "?" would change which route is requested.
            string path = "/documents/" + guid + "/" + versionUuid + "/annotations/protected";
            
            var body = new Dictionary<string, object>();
            
            // The indexer adds the key even when user is null, so the key is always present and
            // its value is whatever the caller passed.
            body["user"] = user;
            
            
            // For GET requests the dictionary goes in the last runner argument and the JSON slot
            // is null, because there is no request body to serialize.
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
        


         
        /// <summary>
        /// Get protected annotations for version ,This api accepts nicknames.
        /// </summary>
        /// <returns>
        /// Get protected annotations for version ,This api accepts
        /// nicknames.
        /// </returns>
        public Task<Stream> DownloadDocumentAnnotationsProtectedV30Async(
            string guid, string versionUuid, string user)
        {
            
            // This is the task-based form of the request above. It builds identical arguments so
            // both forms hit the same route.
            string path = "/documents/" + guid + "/" + versionUuid + "/annotations/protected";
            
            var body = new Dictionary<string, object>();
            
            body["user"] = user;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
 


        
        
        
        /// <summary>
        /// Get protected annotations for latest version ,This api accepts nicknames.
        /// </summary>
        /// <returns>
        /// Get protected annotations for latest version ,This api
        /// accepts nicknames.
        /// </returns>
        public Stream DownloadDocumentAnnotationsProtectedV30(
            string guid, string user)
        {
            
            // This overload is told apart from the one above only by its parameter count. Leaving
            // out versionUuid produces a path with no version segment.
            string path = "/documents/" + guid + "/annotations/protected";
            
            var body = new Dictionary<string, object>();
            
            body["user"] = user;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
        


         
        /// <summary>
        /// Get protected annotations for latest version ,This api accepts nicknames.
        /// </summary>
        /// <returns>
        /// Get protected annotations for latest version ,This api
        /// accepts nicknames.
        /// </returns>
        public Task<Stream> DownloadDocumentAnnotationsProtectedV30Async(
            string guid, string user)
        {
            
            // Same as the blocking latest-version overload. Keep the path literal in step with it.
            string path = "/documents/" + guid + "/annotations/protected";
            
            var body = new Dictionary<string, object>();
            
            body["user"] = user;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
 


        
        
        
        /// <summary>
        /// Downloads a chunk
        /// </summary>
        /// <returns>Downloads a chunk</returns>
        public Stream DownloadDocumentChunkV30(
            string guid, long position, long size, string versionUuid, string wdUniqueDownloadKey)
        {
            
            string path = "/documents/download/chunk";
            
            var body = new Dictionary<string, object>();
            
            // Each key is set exactly once, so no key can be duplicated. A null string argument is
            // stored as a null value under its key rather than being left out.
            body["guid"] = guid;
            
            // position and size are boxed longs. Their text form depends on how the runner turns
            // form values into strings, not on this method.
            body["position"] = position;
            
            // size is passed as given, with no check here. Zero or negative values go to the
            // server unchanged.
            body["size"] = size;
            
            body["versionUuid"] = versionUuid;
            
            // The same wdUniqueDownloadKey name is used by the chunk, zip, media and
            // single-document requests, so a caller can pass one key across related calls.
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            // Form-encoded POSTs pass the dictionary in the second-to-last argument and leave the
            // JSON slot null. Swapping these two argument positions would send the values to the
            // wrong place.
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
        


         
        /// <summary>
        /// Downloads a chunk
        /// </summary>
        /// <returns>Downloads a chunk</returns>
        public Task<Stream> DownloadDocumentChunkV30Async(
            string guid, long position, long size, string versionUuid, string wdUniqueDownloadKey)
        {
            
            // This mirrors the blocking chunk call field for field. A key added to only one of
            // them would make the two forms diverge.
            string path = "/documents/download/chunk";
            
            var body = new Dictionary<string, object>();
            
            body["guid"] = guid;
            
            body["position"] = position;
            
            body["size"] = size;
            
            body["versionUuid"] = versionUuid;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
 


        
        
        
        /// <summary>
        /// Downloads multiple documents in adhoc zip.
        /// </summary>
        /// <returns>
        /// Downloads multiple documents in adhoc zip.
        /// </returns>
        public Stream DownloadDocumentsFormV30(
            HashSet<string> documents, string downloadType, string sdsFilter, string wdUniqueDownloadKey)
        {
            
            // The literal ".zip" is part of the route, not a file extension added by the client.
            string path = "/documents/download/documents.zip";
            
            var body = new Dictionary<string, object>();
            
            // A HashSet is stored as a single object under "documents". How it becomes form fields
            // is up to the runner. Because it is a set, duplicate ids never reach this call.
            body["documents"] = documents;
            
            body["downloadType"] = downloadType;
            
            // sdsFilter is stored even when null, just like the other keys.
            body["sdsFilter"] = sdsFilter;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
        


         
        /// <summary>
        /// Downloads multiple documents in adhoc zip.
        /// </summary>
        /// <returns>
        /// Downloads multiple documents in adhoc zip.
        /// </returns>
        public Task<Stream> DownloadDocumentsFormV30Async(
            HashSet<string> documents, string downloadType, string sdsFilter, string wdUniqueDownloadKey)
        {
            
            // This mirrors the blocking zip call. The set instance is stored directly, so it is
            // not copied here.
            string path = "/documents/download/documents.zip";
            
            var body = new Dictionary<string, object>();
            
            body["documents"] = documents;
            
            body["downloadType"] = downloadType;
            
            body["sdsFilter"] = sdsFilter;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
 


        
        
        
        /// <summary>
        /// Downloads the encrypted document directly from docstore.
        /// </summary>
        /// <returns>
        /// Downloads the encrypted document directly from docstore.
        /// </returns>
        public Stream DownloadEncryptedDocumentV30(
            DownloadEncriptedJson downloadEncriptedJson)
        {
            
            // The request object is passed through as is. Its field names come from
            // DownloadEncriptedJson, so renaming that type's members changes the request body.
            string path = "/documents/download/encrypted";
            
            
            // JSON POSTs pass the typed object in the third argument and null for both
            // dictionaries. The content type must stay "application/json" to match.
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                downloadEncriptedJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Downloads the encrypted document directly from docstore.
        /// </summary>
        /// <returns>
        /// Downloads the encrypted document directly from docstore.
        /// </returns>
        public Task<Stream> DownloadEncryptedDocumentV30Async(
            DownloadEncriptedJson downloadEncriptedJson)
        {
            
            // This passes the same object through as the blocking version.
            string path = "/documents/download/encrypted";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                downloadEncriptedJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Downloads multiple documents of any extension in a zip.
        /// </summary>
        /// <returns>
        /// Downloads multiple documents of any extension in a zip.
        /// </returns>
        public Stream DownloadGenericDocumentsV30(
            DownloadDocumentsSelectionSdsJson downloadDocumentsSelectionSdsJson)
        {
            
            // This shares the "/documents/download" prefix with the chunk and encrypted routes.
            // The last segment alone selects the zip endpoint.
            string path = "/documents/download/zip";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                downloadDocumentsSelectionSdsJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Downloads multiple documents of any extension in a zip.
        /// </summary>
        /// <returns>
        /// Downloads multiple documents of any extension in a zip.
        /// </returns>
        public Task<Stream> DownloadGenericDocumentsV30Async(
            DownloadDocumentsSelectionSdsJson downloadDocumentsSelectionSdsJson)
        {
            
            // This has the same route and arguments as the blocking version.
            string path = "/documents/download/zip";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                downloadDocumentsSelectionSdsJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Obtain download server location and token for a document
        /// </summary>
        /// <returns>
        /// Obtain download server location and token for a document
        /// </returns>
        public string DownloadMediaChunkV30(
            string guid, string versionUuid, string wdUniqueDownloadKey)
        {
            
            // This is a GET, so the three values travel in the dictionary argument rather than in
            // a body.
            string path = "/documents/download/media/chunk";
            
            var body = new Dictionary<string, object>();
            
            body["guid"] = guid;
            
            body["versionUuid"] = versionUuid;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            // This is the one request in the file that asks the runner for a string rather than a
            // Stream. The result is read as text, so it is not a download body.
            return m_ApiRunner.SendAPIRequest<string>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
        


         
        /// <summary>
        /// Obtain download server location and token for a document
        /// </summary>
        /// <returns>
        /// Obtain download server location and token for a document
        /// </returns>
        public Task<string> DownloadMediaChunkV30Async(
            string guid, string versionUuid, string wdUniqueDownloadKey)
        {
            
            // The task-based form uses the same GET dictionary placement.
            string path = "/documents/download/media/chunk";
            
            var body = new Dictionary<string, object>();
            
            body["guid"] = guid;
            
            body["versionUuid"] = versionUuid;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            // This keeps the string result type of the blocking overload, so callers get a Task of
            // string here.
            return m_ApiRunner.SendAPIRequestAsync<string>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
 


        
        
        
        /// <summary>
        /// Download original version document
        /// </summary>
        /// <returns>Download original version document</returns>
        [Obsolete]
        public Stream DownloadOriginalCrossBrowserV30(
            string filename, string guid)
        {
            
            // The filename is appended after guid and becomes the final path segment. An empty
            // filename leaves the path ending in a slash.
            string path = "/documents/" + guid + "/download/originalCrossBrowser/" + filename + "";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download original version document
        /// </summary>
        /// <returns>Download original version document</returns>
        [Obsolete]
        public Task<Stream> DownloadOriginalCrossBrowserV30Async(
            string filename, string guid)
        {
            
            // The filename is placed in the path here just as in the blocking overload.
            string path = "/documents/" + guid + "/download/originalCrossBrowser/" + filename + "";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// DOCUMENTED, download only latest versions of user's original documents.
        /// </summary>
        /// <returns>
        /// DOCUMENTED, download only latest versions of user's
        /// original documents.
        /// </returns>
        [Obsolete]
        public Stream DownloadOriginalDocumentsV30(
            DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            
            // The Obsolete attribute makes callers compile with a warning, but the request is
            // still sent as built.
            string path = "/documents/download/original.zip";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                documentsSelectionSdsJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// DOCUMENTED, download only latest versions of user's original documents.
        /// </summary>
        /// <returns>
        /// DOCUMENTED, download only latest versions of user's
        /// original documents.
        /// </returns>
        [Obsolete]
        public Task<Stream> DownloadOriginalDocumentsV30Async(
            DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            
            // This has the same route and selection object as the blocking form.
            string path = "/documents/download/original.zip";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                documentsSelectionSdsJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download an original document for Web, download the latest version of an original version document, The accessType of user must be viewProtected or higher. A document can be exceed the maximum supported by the viewer if it is an oversized document or an oversized attachment of Outlook message. If a document does not support Web, the user will be redirected to the document download portal.
        /// </summary>
        /// <returns>
        /// Download the latest version of an original version document,
        /// The accessType of user must be viewProtected or higher.  A
        /// document can be exceed the maximum supported by the viewer if
        /// it is an oversized document or an oversized attachment of
        /// Outlook message. If a document does not support Web, the user
        /// will be redirected to the document download portal.
        /// </returns>
        public Stream DownloadOriginalForWebV30(
            string guid)
        {
            
            // guid is concatenated raw into a GET route. The request carries no body and no
            // dictionary.
            string path = "/documents/" + guid + "/download/originalForWeb";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download an original document for Web, download the latest version of an original version document, The accessType of user must be viewProtected or higher. A document can be exceed the maximum supported by the viewer if it is an oversized document or an oversized attachment of Outlook message. If a document does not support Web, the user will be redirected to the document download portal.
        /// </summary>
        /// <returns>
        /// Download the latest version of an original version document,
        /// The accessType of user must be viewProtected or higher.  A
        /// document can be exceed the maximum supported by the viewer if
        /// it is an oversized document or an oversized attachment of
        /// Outlook message. If a document does not support Web, the user
        /// will be redirected to the document download portal.
        /// </returns>
        public Task<Stream> DownloadOriginalForWebV30Async(
            string guid)
        {
            
            // The task form uses the same raw guid concatenation.
            string path = "/documents/" + guid + "/download/originalForWeb";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download the latest version as PDF, The accessType of user must be viewProtected or higher. A document can be exceed the maximum supported by the viewer if it is an oversized document or an oversized attachment of Outlook message. If a document does not support PDF conversion, or limit of 20 downloads per day per document/user in case of a free user, the user will be redirected to the document download portal.
        /// </summary>
        /// <returns>
        /// Download the latest version as PDF, The accessType of user
        /// must be viewProtected or higher.  A document can be exceed
        /// the maximum supported by the viewer if it is an oversized
        /// document or an oversized attachment of Outlook message. If a
        /// document does not support PDF conversion, or limit of 20
        /// downloads per day per document/user in case of a free user,
        /// the user will be redirected to the document download portal.
        /// </returns>
        public Stream DownloadOriginalPDFV30(
            string guid)
        {
            
            // This differs from the original-file route only in its trailing "/PDF" segment.
            string path = "/documents/" + guid + "/download/original/PDF";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download the latest version as PDF, The accessType of user must be viewProtected or higher. A document can be exceed the maximum supported by the viewer if it is an oversized document or an oversized attachment of Outlook message. If a document does not support PDF conversion, or limit of 20 downloads per day per document/user in case of a free user, the user will be redirected to the document download portal.
        /// </summary>
        /// <returns>
        /// Download the latest version as PDF, The accessType of user
        /// must be viewProtected or higher.  A document can be exceed
        /// the maximum supported by the viewer if it is an oversized
        /// document or an oversized attachment of Outlook message. If a
        /// document does not support PDF conversion, or limit of 20
        /// downloads per day per document/user in case of a free user,
        /// the user will be redirected to the document download portal.
        /// </returns>
        public Task<Stream> DownloadOriginalPDFV30Async(
            string guid)
        {
            
            // The task form uses the same route and a null dictionary.
            string path = "/documents/" + guid + "/download/original/PDF";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download original document, downloads the latest version of an original document. The accessType of user must be download or supper user. A user can be 'supper' if he has the 'service provider' permission and is either this document owner or his resource owner.
        /// </summary>
        /// <returns>
        /// Download the latest version of an original document, The
        /// accessType of user must be download or supper user. A user
        /// can be 'supper' if he has the 'service provider' permission
        /// and is either this document owner or his resource owner.
        /// </returns>
        public Stream DownloadOriginalV30(
            string guid)
        {
            
            // "/download/original" with nothing after it names the original-file route, whereas
            // adding "/PDF" or "ForWeb" selects a different one.
            string path = "/documents/" + guid + "/download/original";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download original document, downloads the latest version of an original document. The accessType of user must be download or supper user. A user can be 'supper' if he has the 'service provider' permission and is either this document owner or his resource owner.
        /// </summary>
        /// <returns>
        /// Download the latest version of an original document, The
        /// accessType of user must be download or supper user. A user
        /// can be 'supper' if he has the 'service provider' permission
        /// and is either this document owner or his resource owner.
        /// </returns>
        public Task<Stream> DownloadOriginalV30Async(
            string guid)
        {
            
            // This has the same route as the blocking form.
            string path = "/documents/" + guid + "/download/original";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download a protected document.
        /// </summary>
        /// <returns>Download a protected document.</returns>
        [Obsolete]
        public Stream DownloadProtectedCrossBrowserV30(
            string filename, string guid)
        {
            
            // The path is built from guid alone. The filename parameter is never placed in the
            // path or body here, so changing it does not change the request.
            string path = "/documents/" + guid + "/downloadCrossBrowser";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download a protected document.
        /// </summary>
        /// <returns>Download a protected document.</returns>
        [Obsolete]
        public Task<Stream> DownloadProtectedCrossBrowserV30Async(
            string filename, string guid)
        {
            
            // This builds the same path as the blocking overload, and again only guid reaches the
            // URL.
            string path = "/documents/" + guid + "/downloadCrossBrowser";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Downloads multiple documents in a zip.
        /// </summary>
        /// <returns>Downloads multiple documents in a zip.</returns>
        [Obsolete]
        public Stream DownloadProtectedDocumentsV30(
            DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            
            // This uses the same selection type as the original.zip request, and only the route
            // name differs.
            string path = "/documents/download/protected.zip";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                documentsSelectionSdsJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Downloads multiple documents in a zip.
        /// </summary>
        /// <returns>Downloads multiple documents in a zip.</returns>
        [Obsolete]
        public Task<Stream> DownloadProtectedDocumentsV30Async(
            DocumentsSelectionSdsJson documentsSelectionSdsJson)
        {
            
            // This has the same route and selection object as the blocking form.
            string path = "/documents/download/protected.zip";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                documentsSelectionSdsJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download a rights-protected document, download latest version of a rights-protected document.
        /// </summary>
        /// <returns>
        /// Download latest version of a rights-protected document.
        /// </returns>
        public Stream DownloadProtectedForWebV30(
            string guid)
        {
            
            // "downloadForWeb" comes directly after guid with no "/download/" segment, unlike the
            // originalForWeb route.
            string path = "/documents/" + guid + "/downloadForWeb";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download a rights-protected document, download latest version of a rights-protected document.
        /// </summary>
        /// <returns>
        /// Download latest version of a rights-protected document.
        /// </returns>
        public Task<Stream> DownloadProtectedForWebV30Async(
            string guid)
        {
            
            // This has the same route as the blocking form.
            string path = "/documents/" + guid + "/downloadForWeb";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download a Protected PDF for an android device.
        /// </summary>
        /// <returns>
        /// Download a Protected PDF for an android device.
        /// </returns>
        public Stream DownloadProtectedPdfForAndroidV30(
            string guid, 
            
            string hash,
            
            string versionUuid,
            
            string blockCipherMode = "ECB")
        {
            
            // The device hash is appended right after the literal "android-" with no separator or
            // encoding, so it must already be in the exact form the server expects as a path
            // segment.
            string path = "/documents/" + guid + "/download/PDF/android-" + hash + "";
            
            var body = new Dictionary<string, object>();
            
            // The "ECB" default is sent whenever the caller omits blockCipherMode, so every call
            // without that argument asks the server for that mode.
            body["blockCipherMode"] = blockCipherMode;
            
            body["versionUuid"] = versionUuid;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
        


         
        /// <summary>
        /// Download a Protected PDF for an android device.
        /// </summary>
        /// <returns>
        /// Download a Protected PDF for an android device.
        /// </returns>
        public Task<Stream> DownloadProtectedPdfForAndroidV30Async(
            string guid, 
            
            string hash,
            
            string versionUuid,
            
            string blockCipherMode = "ECB")
        {
            
            // The same "android-" prefix and hash placement are used as in the blocking form.
            string path = "/documents/" + guid + "/download/PDF/android-" + hash + "";
            
            var body = new Dictionary<string, object>();
            
            // The default "ECB" applies here too when the argument is omitted.
            body["blockCipherMode"] = blockCipherMode;
            
            body["versionUuid"] = versionUuid;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
 


        
        
        
        /// <summary>
        /// Download a Protected PDF for a gallavia device.
        /// </summary>
        /// <returns>
        /// Download a Protected PDF for a gallavia device.
        /// </returns>
        public Stream DownloadProtectedPdfForGallaViaV30(
            string guid, string hash)
        {
            
            // This is the only device-specific PDF request that sends no extra values. It has no
            // blockCipherMode and no versionUuid, so the path alone decides what comes back.
            string path = "/documents/" + guid + "/download/PDF/gallavia-" + hash + "";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download a Protected PDF for a gallavia device.
        /// </summary>
        /// <returns>
        /// Download a Protected PDF for a gallavia device.
        /// </returns>
        public Task<Stream> DownloadProtectedPdfForGallaViaV30Async(
            string guid, string hash)
        {
            
            // The task form also sends no dictionary.
            string path = "/documents/" + guid + "/download/PDF/gallavia-" + hash + "";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download a Protected PDF for an ios device.
        /// </summary>
        /// <returns>Download a Protected PDF for an ios device.</returns>
        public Stream DownloadProtectedPdfForIphoneV30(
            string guid, 
            
            string hash,
            
            string versionUuid,
            
            string blockCipherMode = "ECB")
        {
            
            // The platform prefix here is "iPhone-" with a capital P. The path is case-sensitive
            // as written, so keep this spelling when copying it to other platforms.
            string path = "/documents/" + guid + "/download/PDF/iPhone-" + hash + "";
            
            var body = new Dictionary<string, object>();
            
            body["blockCipherMode"] = blockCipherMode;
            
            body["versionUuid"] = versionUuid;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
        


         
        /// <summary>
        /// Download a Protected PDF for an ios device.
        /// </summary>
        /// <returns>Download a Protected PDF for an ios device.</returns>
        public Task<Stream> DownloadProtectedPdfForIphoneV30Async(
            string guid, 
            
            string hash,
            
            string versionUuid,
            
            string blockCipherMode = "ECB")
        {
            
            // This keeps the "iPhone-" spelling the same as in the blocking form.
            string path = "/documents/" + guid + "/download/PDF/iPhone-" + hash + "";
            
            var body = new Dictionary<string, object>();
            
            body["blockCipherMode"] = blockCipherMode;
            
            body["versionUuid"] = versionUuid;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
 


        
        
        
        /// <summary>
        /// Download a Protected PDF for a mac device.
        /// </summary>
        /// <returns>Download a Protected PDF for a mac device.</returns>
        public Stream DownloadProtectedPdfForMacV30(
            string guid, 
            
            string hash,
            
            string blockCipherMode = "ECB")
        {
            
            // The Mac variant takes no versionUuid, unlike the Android and iPhone variants, so it
            // can only address whatever version the server picks for this path.
            string path = "/documents/" + guid + "/download/PDF/mac-" + hash + "";
            
            var body = new Dictionary<string, object>();
            
            body["blockCipherMode"] = blockCipherMode;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
        


         
        /// <summary>
        /// Download a Protected PDF for a mac device.
        /// </summary>
        /// <returns>Download a Protected PDF for a mac device.</returns>
        public Task<Stream> DownloadProtectedPdfForMacV30Async(
            string guid, 
            
            string hash,
            
            string blockCipherMode = "ECB")
        {
            
            // This has the same path and single key as the blocking Mac form.
            string path = "/documents/" + guid + "/download/PDF/mac-" + hash + "";
            
            var body = new Dictionary<string, object>();
            
            body["blockCipherMode"] = blockCipherMode;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
 


        
        
        
        /// <summary>
        /// Download a Protected PDF, download the latest version of a protected document as PDF in a secure format which can only be read on vendors applications.
        /// </summary>
        /// <returns>
        /// Download the latest version of a protected document as PDF
        /// in a secure format which can only be read on vendors
        /// applications.
        /// </returns>
        public Stream DownloadProtectedPdfV30(
            string guid, 
            
            string blockCipherMode = "ECB")
        {
            
            // There is no device segment after "PDF". The shorter path is what separates this
            // request from the platform-specific ones that share the same prefix.
            string path = "/documents/" + guid + "/download/PDF";
            
            var body = new Dictionary<string, object>();
            
            // The cipher mode is sent even when it is the default, so the server always receives
            // the key.
            body["blockCipherMode"] = blockCipherMode;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
        


         
        /// <summary>
        /// Download a Protected PDF, download the latest version of a protected document as PDF in a secure format which can only be read on vendors applications.
        /// </summary>
        /// <returns>
        /// Download the latest version of a protected document as PDF
        /// in a secure format which can only be read on vendors
        /// applications.
        /// </returns>
        public Task<Stream> DownloadProtectedPdfV30Async(
            string guid, 
            
            string blockCipherMode = "ECB")
        {
            
            // This has the same route and cipher key as the blocking form.
            string path = "/documents/" + guid + "/download/PDF";
            
            var body = new Dictionary<string, object>();
            
            body["blockCipherMode"] = blockCipherMode;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                body);
        }
 


        
        
        
        /// <summary>
        /// Download a protected document, download latest version of a protected document.
        /// </summary>
        /// <returns>
        /// Download latest version of a protected document.
        /// </returns>
        public Stream DownloadProtectedV30(
            string guid)
        {
            
            // This is the shortest per-document download route. Other routes add segments after
            // it, so it must not have a trailing slash.
            string path = "/documents/" + guid + "/download";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download a protected document, download latest version of a protected document.
        /// </summary>
        /// <returns>
        /// Download latest version of a protected document.
        /// </returns>
        public Task<Stream> DownloadProtectedV30Async(
            string guid)
        {
            
            // This has the same route as the blocking form.
            string path = "/documents/" + guid + "/download";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.GET,
                path,
                null,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Downloads the specified sent items including recycle bin in one zip file running in the background, the user will receive an email when this operation is finished.
        /// </summary>
        /// <returns>
        /// Downloads the specified sent items including recycle bin in
        /// one zip file running in the background, the user will receive
        /// an email when this operation is finished.
        /// </returns>
        public Stream DownloadSentItemsWithRecycleBinV30(
            DownloadSentItemsDocumentsWithRecycleBinJson downloadSentItemsDocumentsWithRecycleBinJson)
        {
            
            // This route takes a JSON selection. The overload taking userAddress uses the
            // "/form/zip" route instead, so the two cannot share a path.
            string path = "/documents/recycleBin/download/zip";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                downloadSentItemsDocumentsWithRecycleBinJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Downloads the specified sent items including recycle bin in one zip file running in the background, the user will receive an email when this operation is finished.
        /// </summary>
        /// <returns>
        /// Downloads the specified sent items including recycle bin in
        /// one zip file running in the background, the user will receive
        /// an email when this operation is finished.
        /// </returns>
        public Task<Stream> DownloadSentItemsWithRecycleBinV30Async(
            DownloadSentItemsDocumentsWithRecycleBinJson downloadSentItemsDocumentsWithRecycleBinJson)
        {
            
            // This has the same JSON route as the blocking overload.
            string path = "/documents/recycleBin/download/zip";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                downloadSentItemsDocumentsWithRecycleBinJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Downloads the specified sent items including recycle bin in one zip file running in the background, the user will receive an email when this operation is finished.
        /// </summary>
        /// <returns>
        /// Downloads the specified sent items including recycle bin in
        /// one zip file running in the background, the user will receive
        /// an email when this operation is finished.
        /// </returns>
        public Stream DownloadSentItemsWithRecycleBinV30(
            string userAddress)
        {
            
            // The "form" segment marks this as the form-encoded counterpart of the JSON
            // recycle-bin route.
            string path = "/documents/recycleBin/download/form/zip";
            
            var body = new Dictionary<string, object>();
            
            // userAddress is the only field sent, and it is stored even if null.
            body["userAddress"] = userAddress;
            
            
            // The request is POSTed with a form body, and the Stream type matches the JSON
            // overload's return type.
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
        


         
        /// <summary>
        /// Downloads the specified sent items including recycle bin in one zip file running in the background, the user will receive an email when this operation is finished.
        /// </summary>
        /// <returns>
        /// Downloads the specified sent items including recycle bin in
        /// one zip file running in the background, the user will receive
        /// an email when this operation is finished.
        /// </returns>
        public Task<Stream> DownloadSentItemsWithRecycleBinV30Async(
            string userAddress)
        {
            
            // This has the same form route as the blocking overload.
            string path = "/documents/recycleBin/download/form/zip";
            
            var body = new Dictionary<string, object>();
            
            body["userAddress"] = userAddress;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download selection of version, download the selection of specific version.
        /// </summary>
        /// <returns>
        /// Download a selection of version.
        /// </returns>
        [Obsolete]
        public Stream DownloadSingleDocumentCrossBrowserV30(
            string filename, DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        {
            
            // Here the filename is the only variable part of the path, and the version to download
            // comes from the JSON selection object.
            string path = "/documents/downloadCrossBrowser/" + filename + "";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                downloadSingleDocumentSelectionJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download selection of version, download the selection of specific version.
        /// </summary>
        /// <returns>
        /// Download a selection of version.
        /// </returns>
        [Obsolete]
        public Task<Stream> DownloadSingleDocumentCrossBrowserV30Async(
            string filename, DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        {
            
            // This has the same filename path as the blocking overload.
            string path = "/documents/downloadCrossBrowser/" + filename + "";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                downloadSingleDocumentSelectionJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download a single version of document.
        /// </summary>
        /// <returns>
        /// Download a single version of document.
        /// </returns>
        [Obsolete]
        public Stream DownloadSingleDocumentCrossBrowserV30(
            string filename, 
            
            string downloadType, 
            
            string guid, 
            
            string versionUuid, 
            
            string wdUniqueDownloadKey, 
            
            bool forceWatermarks = false)
        {
            
            // This shares its path with the JSON overload but sends form fields instead. The
            // content type and argument position must change together.
            string path = "/documents/downloadCrossBrowser/" + filename + "";
            
            var body = new Dictionary<string, object>();
            
            body["downloadType"] = downloadType;
            
            // forceWatermarks is boxed as a bool and always sent, even when it keeps its false
            // default.
            body["forceWatermarks"] = forceWatermarks;
            
            body["guid"] = guid;
            
            body["versionUuid"] = versionUuid;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
        


         
        /// <summary>
        /// Download a single version of document.
        /// </summary>
        /// <returns>
        /// Download a single version of document.
        /// </returns>
        [Obsolete]
        public Task<Stream> DownloadSingleDocumentCrossBrowserV30Async(
            string filename, 
            
            string downloadType, 
            
            string guid, 
            
            string versionUuid, 
            
            string wdUniqueDownloadKey, 
            
            bool forceWatermarks = false)
        {
            
            // This has the same route and field set as the blocking form overload.
            string path = "/documents/downloadCrossBrowser/" + filename + "";
            
            var body = new Dictionary<string, object>();
            
            body["downloadType"] = downloadType;
            
            body["forceWatermarks"] = forceWatermarks;
            
            body["guid"] = guid;
            
            body["versionUuid"] = versionUuid;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download selection of version, download the selection of specific version. This version only downloads in docx, xlsx, pptx, jpg or zip file depending on the document type or the filter parameter. A document can be exceed the maximum supported by the viewer if it is an oversized document or an empty document type or a document that doesn't support DOCX, XLSX, PPTX. If it is not a jpeg / png / gif file, then it will download as docx / xlsx / pptx.  A zip file will download if a document consists of many images or slides.
        /// </summary>
        /// <returns>
        /// Download as Format, This version of api only downloads in
        /// docx, xlsx, pptx, jpg or zip files, The accessType of user must
        /// be viewProtected or higher, The download format is determined
        /// by document mimeType / 'filter' parameter value, A file
        /// without mimeType indicated will download as DOCX, A document
        /// can be exceed the maximum supported by the viewer if it is an
        /// oversized document or an empty document type or a document that
        /// doesn't support DOCX, XLSX, PPTX. If it is not a jpeg / png /
        /// gif file, then it will download as docx / xlsx / pptx.  A zip
        /// file will download if a document consists of many images or
        /// slides
        /// </returns>
        public Stream DownloadSingleDocumentForWebV30(
            DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        {
            
            // The selection object decides which version and format are returned. This method adds
            // nothing to it.
            string path = "/documents/downloadForWeb";
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                downloadSingleDocumentSelectionJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
        


         
        /// <summary>
        /// Download selection of version, download the selection of specific version. This version only downloads in docx, xlsx, pptx, jpg or zip file depending on the document type or the filter parameter. A document can be exceed the maximum supported by the viewer if it is an oversized document or an empty document type or a document that doesn't support DOCX, XLSX, PPTX. If it is not a jpeg / png / gif file, then it will download as docx / xlsx / pptx.  A zip file will download if a document consists of many images or slides.
        /// </summary>
        /// <returns>
        /// Download as Format, This version of api only downloads in
        /// docx, xlsx, pptx, jpg or zip files, The accessType of user must
        /// be viewProtected or higher, The download format is determined
        /// by document mimeType / 'filter' parameter value, A file
        /// without mimeType indicated will download as DOCX, A document
        /// can be exceed the maximum supported by the viewer if it is an
        /// oversized document or an empty document type or a document that
        /// doesn't support DOCX, XLSX, PPTX. If it is not a jpeg / png /
        /// gif file, then it will download as docx / xlsx / pptx.  A zip
        /// file will download if a document consists of many images or
        /// slides
        /// </returns>
        public Task<Stream> DownloadSingleDocumentForWebV30Async(
            DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        {
            
            // This has the same route as the blocking JSON overload.
            string path = "/documents/downloadForWeb";
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                downloadSingleDocumentSelectionJson,
                "application/json",
                APIVersion.v3_0,
                null,
                null);
        }
 


        
        
        
        /// <summary>
        /// Download a single version of document, This version only downloads in docx, xlsx, pptx,jpg or zip file. A document can be exceed the maximum supported by the viewer if it is an oversized document or an empty document type or a document that doesn't support DOCX, XLSX, PPTX. If it is not a jpeg / png / gif file, then it will download as docx / xlsx / pptx.  A zip file will download if a document consists of many images or slides.
        /// </summary>
        /// <returns>
        /// Download as Format, This version of api only downloads in
        /// docx, xlsx, pptx, jpg or zip files, The accessType of user must
        /// be viewProtected or higher, The download format is determined
        /// by document mimeType / 'filter' parameter value, A file
        /// without mimeType indicated will download as DOCX, A document
        /// can be exceed the maximum supported by the viewer if it is an
        /// oversized document or an empty document type or a document that
        /// doesn't support DOCX, XLSX, PPTX, If it is not a jpeg / png /
        /// gif file, then it will download as docx / xlsx / pptx, A zip
        /// file will download if a document consists of many images or
        /// slides
        /// </returns>
        public Stream DownloadSingleDocumentForWebV30(
            
            string downloadType, 
            
            string guid, 
            
            string versionUuid, 
            
            string wdUniqueDownloadKey, 
            
            bool forceWatermarks = false)
        {
            
            // This form overload and the JSON overload above post to the same route, and the
            // content type is the only thing that tells the server which encoding to parse.
            string path = "/documents/downloadForWeb";
            
            var body = new Dictionary<string, object>();
            
            body["downloadType"] = downloadType;
            
            // The bool is stored before guid, but dictionary order is not guaranteed to be the
            // order on the wire, so the server must not rely on field order.
            body["forceWatermarks"] = forceWatermarks;
            
            body["guid"] = guid;
            
            body["versionUuid"] = versionUuid;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            return m_ApiRunner.SendAPIRequest<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
        


         
        /// <summary>
        /// Download a single version of document, This version only downloads in docx, xlsx, pptx,jpg or zip file. A document can be exceed the maximum supported by the viewer if it is an oversized document or an empty document type or a document that doesn't support DOCX, XLSX, PPTX. If it is not a jpeg / png / gif file, then it will download as docx / xlsx / pptx.  A zip file will download if a document consists of many images or slides.
        /// </summary>
        /// <returns>
        /// Download as Format, This version of api only downloads in
        /// docx, xlsx, pptx, jpg or zip files, The accessType of user must
        /// be viewProtected or higher, The download format is determined
        /// by document mimeType / 'filter' parameter value, A file
        /// without mimeType indicated will download as DOCX, A document
        /// can be exceed the maximum supported by the viewer if it is an
        /// oversized document or an empty document type or a document that
        /// doesn't support DOCX, XLSX, PPTX, If it is not a jpeg / png /
        /// gif file, then it will download as docx / xlsx / pptx, A zip
        /// file will download if a document consists of many images or
        /// slides
        /// </returns>
        public Task<Stream> DownloadSingleDocumentForWebV30Async(
            
            string downloadType, 
            
            string guid, 
            
            string versionUuid, 
            
            string wdUniqueDownloadKey, 
            
            bool forceWatermarks = false)
        {
            
            // This has the same route and five fields as the blocking form overload.
            string path = "/documents/downloadForWeb";
            
            var body = new Dictionary<string, object>();
            
            body["downloadType"] = downloadType;
            
            body["forceWatermarks"] = forceWatermarks;
            
            body["guid"] = guid;
            
            body["versionUuid"] = versionUuid;
            
            body["wdUniqueDownloadKey"] = wdUniqueDownloadKey;
            
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(
                RequestMethod.POST,
                path,
                null,
                "application/x-www-form-urlencoded",
                APIVersion.v3_0,
                body,
                null);
        }
 


    }
}
