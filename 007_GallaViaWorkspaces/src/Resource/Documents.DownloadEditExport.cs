using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.Web;
using System.Xml.Serialization;

namespace GallaVia.Workspaces.Resource
{
    public partial class Documents
    {

        /// <summary>
        /// Downloads a single document with changes.
        /// 
        /// The following document types are not supported and can not be downloaded: ZIP, JPG, JPEG, PNG, MP3 and GIF
        /// </summary>
        /// <param name="downloadType">
        /// Workspaces requires an authenticated token. If this is forwarding a call from jQuery use XHR_REDIRECT, if it is forwarding a call from JavaScript use JS_REDIRECT, otherwise use WINDOW_REDIRECT.
        /// @return Stream
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// Workspaces requires unique file names between downloads.
        /// @return String
        /// </param>
        /// <param name="forceWatermarks">
        /// 
        /// @return bool?
        /// </param>

        public System.IO.Stream DownloadSingleDocumentV30(string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
        {
            // create path and map variables
            var path = "/documents/download";
            // The form overload sends no body and passes its fields as form parameters under
            // application/x-www-form-urlencoded. The JSON overload below posts to the same path
            // with a body instead, so both overloads must keep the same field names.
            var formParameters = new Dictionary<String, Object>();
            // Keys are distinct literals, so Dictionary.Add never throws for a duplicate key here.
            // Adding a second entry with an existing key would throw ArgumentException.
            formParameters.Add("downloadType", downloadType);
            // forceWatermarks is boxed into the Object map and is always sent, with false when the
            // caller omits it, so the server never sees this field missing.
            formParameters.Add("forceWatermarks", forceWatermarks);
            formParameters.Add("guid", guid);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // The last two arguments are form parameters and query parameters. Swapping them, or
            // passing a body, would change how these fields are transmitted.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads a single document with changes.
        /// 
        /// The following document types are not supported and can not be downloaded: ZIP, JPG, JPEG, PNG, MP3 and GIF
        /// </summary>
        /// <param name="downloadType">
        /// Workspaces requires an authenticated token. If this is forwarding a call from jQuery use XHR_REDIRECT, if it is forwarding a call from JavaScript use JS_REDIRECT, otherwise use WINDOW_REDIRECT.
        /// @return Stream
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// Workspaces requires unique file names between downloads.
        /// @return String
        /// </param>
        /// <param name="forceWatermarks">
        /// 
        /// @return bool?
        /// </param>

        public Task<System.IO.Stream> DownloadSingleDocumentV30Async(string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
        {
            // create path and map variables
            var path = "/documents/download";
            // Same request as the blocking overload above. Keep the path, keys and content type
            // identical in both so the two calls cannot diverge.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("downloadType", downloadType);
            formParameters.Add("forceWatermarks", forceWatermarks);
            formParameters.Add("guid", guid);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Returns the runner's task directly without awaiting it, so failures surface when the
            // caller awaits or reads the task, not at this call.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads a single document with changes.
        /// 
        /// The following document types are not supported and can not be downloaded: ZIP, JPG, JPEG, PNG, MP3 and GIF
        /// </summary>
        /// <param name="downloadSingleDocumentSelectionJson">
        /// The details regarding the requested document download.
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadSingleDocumentV30(GallaVia.Workspaces.Json.DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        {
            // create path and map variables
            var path = "/documents/download";
            // The selection object is the JSON body. Form parameters and query parameters are
            // null, so every field must be set on that object.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads a single document with changes.
        /// 
        /// The following document types are not supported and can not be downloaded: ZIP, JPG, JPEG, PNG, MP3 and GIF
        /// </summary>
        /// <param name="downloadSingleDocumentSelectionJson">
        /// The details regarding the requested document download.
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadSingleDocumentV30Async(GallaVia.Workspaces.Json.DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        {
            // create path and map variables
            var path = "/documents/download";
            // Async twin of the JSON download. Keep the path and arguments in step with the
            // blocking version.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document CrossBrowser
        /// </summary>
        /// <param name="filename">
        /// 
        /// @return String
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocCrossBrowserV30(string filename, string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/downloadInDocCrossBrowser/" + filename + "";
            // guid and filename are concatenated into the path as given, without encoding. A null
            // value concatenates as an empty string, so a null guid yields
            // "/documents//annotations/...".
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document CrossBrowser
        /// </summary>
        /// <param name="filename">
        /// 
        /// @return String
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocCrossBrowserV30Async(string filename, string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/downloadInDocCrossBrowser/" + filename + "";
            // Async twin of the unversioned cross-browser annotation download. It uses the same
            // path shape, with guid before the fixed segments and filename last.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document CrossBrowser
        /// </summary>
        /// <param name="filename">
        /// 
        /// @return String
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocCrossBrowserV30(string filename, string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocCrossBrowser/" + filename + "";
            // The versioned path puts versionUuid between guid and "annotations". For guid "g" and
            // version "v" the path is "/documents/g/v/annotations/downloadInDocCrossBrowser/"
            // followed by the filename.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document CrossBrowser
        /// </summary>
        /// <param name="filename">
        /// 
        /// @return String
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocCrossBrowserV30Async(string filename, string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocCrossBrowser/" + filename + "";
            // Async twin of the versioned cross-browser download. The segment order must match the
            // blocking overload.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document for Web
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocForWebV30(string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/downloadInDocForWeb";
            // No filename segment here, unlike the cross-browser variant. The path ends at
            // "downloadInDocForWeb".
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document for Web
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocForWebV30Async(string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/downloadInDocForWeb";
            // Async twin of the unversioned web annotation download.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document for Web
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocForWebV30(string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocForWeb";
            // Versioned web download. versionUuid is its own path segment after guid.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document for Web
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocForWebV30Async(string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocForWeb";
            // Async twin of the versioned web annotation download.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads user single document annotations with Form CrossBrowser
        /// </summary>
        /// <param name="filename">
        /// 
        /// @return String
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="userAddress">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// The version of the document.
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocFormCrossBrowserV30(string filename, string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocCrossBrowser/" + filename + "";
            // In this form variant only filename goes in the path. guid, userAddress and
            // versionUuid travel as form fields, not path segments as in the JSON variants.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddress", userAddress);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // There is no body, so the content type must stay form-urlencoded for the form
            // parameters to be the payload.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads user single document annotations with Form CrossBrowser
        /// </summary>
        /// <param name="filename">
        /// 
        /// @return String
        /// </param>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="userAddress">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// The version of the document.
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocFormCrossBrowserV30Async(string filename, string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocCrossBrowser/" + filename + "";
            // Async twin of the form cross-browser download. Keep the four keys the same as the
            // blocking version.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddress", userAddress);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Returns the runner's task without awaiting it.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="userAddress">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// The version of the document.
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocFormForWebV30(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocForWeb";
            // Fixed path with no filename or guid segment. The document is identified only by the
            // "guid" form field.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddress", userAddress);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Form-encoded POST with no body and no query parameters.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="userAddress">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// The version of the document.
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocFormForWebV30Async(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocForWeb";
            // Async twin of the form web download. Keep the keys identical.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddress", userAddress);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Returns the runner's task without awaiting it.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="userAddress">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// The version of the document.
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocFormV30(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDoc";
            // Same four form fields as the web and cross-browser form variants. Only the path
            // differs.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddress", userAddress);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Form-encoded POST to "/documents/annotations/downloadInDoc".
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="userAddress">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// The version of the document.
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocFormV30Async(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDoc";
            // Async twin of the plain form annotation download.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddress", userAddress);
            formParameters.Add("versionUuid", versionUuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Returns the runner's task without awaiting it.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads the specified users document annotations and returns the Document from within the zip.
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>
        /// <param name="userAddresses">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocFromV30(string guid, HashSet<string> userAddresses, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocZip";
            // The zip variant takes a set of addresses, so one request covers several users. A
            // HashSet holds no duplicate addresses, and its enumeration order is not defined.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            // The HashSet itself is stored as the form value. How it becomes form text is left to
            // the runner.
            formParameters.Add("userAddresses", userAddresses);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Posts to downloadInDocZip. The JSON overload
            // DownloadUserDocumentAnnotationsInDocV30(DownloadDocumentsAnnotationsJson) uses this
            // same path.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads the specified users document annotations and returns the Document from within the zip.
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>
        /// <param name="userAddresses">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocFromV30Async(string guid, HashSet<string> userAddresses, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocZip";
            // Async twin of the zip form download. It uses the same three keys.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddresses", userAddresses);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Returns the runner's task without awaiting it.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads the specified users document annotations and returns the Document from within the zip.
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>
        /// <param name="userAddresses">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionGuid">
        /// The Guid of the version of the document to download.
        /// @return String
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocMultipleFromV30(string guid, HashSet<string> userAddresses, string versionGuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocMultiple";
            // Like the zip variant, but this one adds a versionGuid field. The key is
            // "versionGuid", not "versionUuid" as in the other form methods.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            // The address set is passed through as one form value, as in the zip variant.
            formParameters.Add("userAddresses", userAddresses);
            formParameters.Add("versionGuid", versionGuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Form-encoded POST to downloadInDocMultiple.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads the specified users document annotations and returns the Document from within the zip.
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="wdUniqueDownloadKey">
        /// The unique download key for the browser download.
        /// @return String
        /// </param>
        /// <param name="userAddresses">
        /// The email address of the Workspaces account holder.
        /// @return String
        /// </param>
        /// <param name="versionGuid">
        /// The Guid of the version of the document to download.
        /// @return String
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocMultipleFromV30Async(string guid, HashSet<string> userAddresses, string versionGuid, string wdUniqueDownloadKey)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocMultiple";
            // Async twin of the multiple-user form download. Keep "versionGuid" as the key.
            var formParameters = new Dictionary<String, Object>();
            formParameters.Add("guid", guid);
            formParameters.Add("userAddresses", userAddresses);
            formParameters.Add("versionGuid", versionGuid);
            formParameters.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);
            // Returns the runner's task without awaiting it.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, formParameters, null);
        }

        /// <summary>
        /// Downloads Annotations in Document
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocV30(string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDoc";
            // Versioned JSON download. The path is
            // "/documents/{guid}/{versionUuid}/annotations/downloadInDoc" and the annotation JSON
            // is the body.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="versionUuid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocV30Async(string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDoc";
            // Async twin of the versioned JSON annotation download.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads the selected user&#39;s document annotations and returns the Document from within the zip
        /// </summary>
        /// <param name="downloadDocumentsAnnotationsJson">
        /// The JSON for the specified document annotations to download.
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocV30(GallaVia.Workspaces.Json.DownloadDocumentsAnnotationsJson downloadDocumentsAnnotationsJson)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocZip";
            // The multi-document JSON overload has no path segments. Every document and user is
            // selected inside the body.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads the selected user&#39;s document annotations and returns the Document from within the zip
        /// </summary>
        /// <param name="downloadDocumentsAnnotationsJson">
        /// The JSON for the specified document annotations to download.
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocV30Async(GallaVia.Workspaces.Json.DownloadDocumentsAnnotationsJson downloadDocumentsAnnotationsJson)
        {
            // create path and map variables
            var path = "/documents/annotations/downloadInDocZip";
            // Async twin. It shares the downloadInDocZip path with the form zip variant.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream DownloadUserDocumentAnnotationsInDocV30(string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/downloadInDoc";
            // Unversioned JSON download. Unlike the versioned overload, the path omits the version
            // segment.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads Annotations in Document
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> DownloadUserDocumentAnnotationsInDocV30Async(string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/downloadInDoc";
            // Async twin of the unversioned JSON annotation download.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads the selected user&#39;s document annotations for the most recent version and returns the xmlfdf file
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationsJson">
        /// 
        /// @return Stream
        /// </param>

        public GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson DownloadUserDocumentAnnotationsV30(string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/download";
            // Unlike the other annotation downloads, this call deserializes the response into
            // DocumentAnnotationsForUsersJson rather than returning a raw Stream.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads the selected user&#39;s document annotations for the most recent version and returns the xmlfdf file
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationsJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson> DownloadUserDocumentAnnotationsV30Async(string guid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/annotations/download";
            // Async twin. The result type must match the blocking overload.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads the selected user&#39;s document annotations and returns the xmlfdf file
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationsJson">
        /// 
        /// @return Stream
        /// </param>

        public GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson DownloadUserDocumentAnnotationsV30(string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/download";
            // Versioned form of the annotations download. versionUuid sits between guid and
            // "annotations".
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Downloads the selected user&#39;s document annotations and returns the xmlfdf file
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="downloadDocumentAnnotationsJson">
        /// 
        /// @return Stream
        /// </param>

        public Task<GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson> DownloadUserDocumentAnnotationsV30Async(string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/" + versionUuid + "/annotations/download";
            // Async twin of the versioned annotations download.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Edits one or more users&#39; collaborator access to one or more documents.
        /// </summary>
        /// <param name="editCollaborationJson">
        /// The JSON containing the details regarding the Edit Collaboration request.
        /// @return BulkOperationResultJson
        /// </param>

        public GallaVia.Workspaces.Json.BulkOperationResultJson EditCollaborationV30(GallaVia.Workspaces.Json.EditCollaborationJson editCollaborationJson)
        {
            // create path and map variables
            var path = "/documents/collaboration/edit";
            // One POST carries the whole bulk edit. The result is a BulkOperationResultJson rather
            // than a stream.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, path, editCollaborationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Edits one or more users&#39; collaborator access to one or more documents.
        /// </summary>
        /// <param name="editCollaborationJson">
        /// The JSON containing the details regarding the Edit Collaboration request.
        /// @return BulkOperationResultJson
        /// </param>

        public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> EditCollaborationV30Async(GallaVia.Workspaces.Json.EditCollaborationJson editCollaborationJson)
        {
            // create path and map variables
            var path = "/documents/collaboration/edit";
            // Async twin of the collaboration edit.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, path, editCollaborationJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Edits a user&#39;s document access permissions (status: active, banned, expired or awaiting email confirmation)
        /// </summary>
        /// <param name="sdsEditPermissionsJson">
        /// Contains the document guid and JSON object for the users permissions specified.
        /// @return BulkOperationResultJson
        /// </param>

        public GallaVia.Workspaces.Json.BulkOperationResultJson EditPermissionsV30(GallaVia.Workspaces.Json.SdsEditPermissionsJson sdsEditPermissionsJson)
        {
            // create path and map variables
            var path = "/documents/permissions/edit";
            // The document and the users are identified only by the body. The path is fixed.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, path, sdsEditPermissionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Edits a user&#39;s document access permissions (status: active, banned, expired or awaiting email confirmation)
        /// </summary>
        /// <param name="sdsEditPermissionsJson">
        /// Contains the document guid and JSON object for the users permissions specified.
        /// @return BulkOperationResultJson
        /// </param>

        public Task<GallaVia.Workspaces.Json.BulkOperationResultJson> EditPermissionsV30Async(GallaVia.Workspaces.Json.SdsEditPermissionsJson sdsEditPermissionsJson)
        {
            // create path and map variables
            var path = "/documents/permissions/edit";
            // Async twin of the permissions edit.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(RequestMethod.POST, path, sdsEditPermissionsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Gets or emails the CSV data of recent activities on selected documents.
        /// </summary>
        /// <param name="getDocumentActivityLogRequestJson">
        /// The details regarding the export of an activity log of a document.
        /// 
        /// @return Stream
        /// </param>

        public System.IO.Stream ExportActivityLogV30(GallaVia.Workspaces.Json.GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
        {
            // create path and map variables
            var path = "/documents/activityLog/csv/create";
            // Non-obsolete export. The request object is a POST body and the path has no guid.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Gets or emails the CSV data of recent activities on selected documents.
        /// </summary>
        /// <param name="getDocumentActivityLogRequestJson">
        /// The details regarding the export of an activity log of a document.
        /// 
        /// @return Stream
        /// </param>

        public Task<System.IO.Stream> ExportActivityLogV30Async(GallaVia.Workspaces.Json.GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
        {
            // create path and map variables
            var path = "/documents/activityLog/csv/create";
            // Async twin of the activity log export.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Gets or emails the CSV data of recent activities on a document.
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="getDocumentsActivityLogRequestJson">
        /// The details regarding the export of an activity log of a list of documents.
        /// 
        /// @return Stream
        /// </param>
        /// <param name="lastActionPerUser">
        /// 
        /// @return bool?
        /// </param>
        /// <param name="pageNumber">
        /// 
        /// @return int?
        /// </param>
        /// <param name="pageSize">
        /// 
        /// @return int?
        /// </param>

        [Obsolete]
        public System.IO.Stream ExportActivityLogV30(string guid, GallaVia.Workspaces.Json.GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/activityLog/csv/create";
            // Paging and filter values go in the query string; the request object of this GET is
            // sent there too, as the runner sends no body with a GET.
            Dictionary<String, Object> queryParams = new Dictionary<String, Object>();
            // lastActionPerUser is always sent, as false by default.
            queryParams.Add("lastActionPerUser", lastActionPerUser);
            // The page defaults are pageNumber 0 and pageSize 100, so a call that omits them asks
            // for page 0 with 100 entries.
            queryParams.Add("pageNumber", pageNumber);
            queryParams.Add("pageSize", pageSize);
            // The ninth argument carries the query parameters and the form parameters are null,
            // the reverse of the form-based download methods.
            return m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.GET, path, getDocumentsActivityLogRequestJson, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /// <summary>
        /// Gets or emails the CSV data of recent activities on a document.
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="getDocumentsActivityLogRequestJson">
        /// The details regarding the export of an activity log of a list of documents.
        /// 
        /// @return Stream
        /// </param>
        /// <param name="lastActionPerUser">
        /// 
        /// @return bool?
        /// </param>
        /// <param name="pageNumber">
        /// 
        /// @return int?
        /// </param>
        /// <param name="pageSize">
        /// 
        /// @return int?
        /// </param>

        [Obsolete]
        public Task<System.IO.Stream> ExportActivityLogV30Async(string guid, GallaVia.Workspaces.Json.GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/activityLog/csv/create";
            // Async twin of the obsolete per-document export. Keep the query keys and defaults
            // identical.
            Dictionary<String, Object> queryParams = new Dictionary<String, Object>();
            queryParams.Add("lastActionPerUser", lastActionPerUser);
            queryParams.Add("pageNumber", pageNumber);
            queryParams.Add("pageSize", pageSize);
            // GET with both a request object and query parameters; the runner sends the object's
            // fields as query values too.
            return m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.GET, path, getDocumentsActivityLogRequestJson, "application/json", APIVersion.v3_0, null, queryParams);
        }

        /// <summary>
        /// Creates a unique identifier string within Workspaces servers.
        /// @return GuidJson
        /// </summary>

        public GallaVia.Workspaces.Json.GuidJson GenerateGuidV30()
        {
            // create path and map variables
            var path = "/documents/create";
            // There is no body and no parameters. The path alone triggers identifier creation, and
            // each call is a separate POST.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.GuidJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Creates a unique identifier string within Workspaces servers.
        /// @return GuidJson
        /// </summary>

        public Task<GallaVia.Workspaces.Json.GuidJson> GenerateGuidV30Async()
        {
            // create path and map variables
            var path = "/documents/create";
            // Async twin of the identifier request.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.GuidJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns the most recent activities of users and documents in a designated date range.
        /// </summary>
        /// <param name="getDocumentActivityLogRequestJson">
        /// The details containing properties to get document or list of documents
        /// @return PagingItemListJson[ActivityLogRecordJson]
        /// </param>

        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson> GetActivityLogV30(GallaVia.Workspaces.Json.GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
        {
            // create path and map variables
            var path = "/documents/activityLog";
            // The response is deserialized into a paged list of ActivityLogRecordJson. Paging is
            // controlled through the request object, not query parameters.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns the most recent activities of users and documents in a designated date range.
        /// </summary>
        /// <param name="getDocumentActivityLogRequestJson">
        /// The details containing properties to get document or list of documents
        /// @return PagingItemListJson[ActivityLogRecordJson]
        /// </param>

        public Task<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>> GetActivityLogV30Async(GallaVia.Workspaces.Json.GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
        {
            // create path and map variables
            var path = "/documents/activityLog";
            // Async twin of the activity log query.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Returns the most recent activity of a document.
        /// </summary>
        /// <param name="guid">
        /// 
        /// @return String
        /// </param>
        /// <param name="lastActionPerUser">
        /// 
        /// @return bool?
        /// </param>
        /// <param name="pageNumber">
        /// 
        /// @return int?
        /// </param>
        /// <param name="pageSize">
        /// 
        /// @return int?
        /// </param>
        /// <param name="sendNotificationsJson">
        /// 
        /// @return PagingItemListJson[ActivityLogRecordJson]
        /// </param>

        [Obsolete]
        public GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson> GetActivityLogV30(string guid, GallaVia.Workspaces.Json.SendNotificationsJson sendNotificationsJson, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
        {
            // create path and map variables
            var path = "/documents/" + guid + "/activityLog";
            // Obsolete per-document query. The guid is in the path, paging values are in the query
            // string, and the fields of sendNotificationsJson join them there (no body with a GET).
            Dictionary<String, Object> queryParams = new Dictionary<String, Object>();
            queryParams.Add("lastActionPerUser", lastActionPerUser);
            // The defaults are pageNumber 0 and pageSize 100, the same as the obsolete export.
            queryParams.Add("pageNumber", pageNumber);
            queryParams.Add("pageSize", pageSize);
            // Same keys and defaults as the obsolete CSV export, but this call returns parsed
            // records instead of a Stream.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.PagingItemListJson<GallaVia.Workspaces.Json.ActivityLogRecordJson>>(RequestMethod.GET, path, sendNotificationsJson, "application/json", APIVersion.v3_0, null, queryParams);
        }
    }
}
