using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
  /// <summary>
  /// Files
  /// </summary>	
  public partial class Files
  {
    /// <summary>
    /// Download a single document revision.
    /// </summary>
    /// <param name="downloadType">One of THE following:
    /// STID, STIDPDF, IMAGEPDF, CDOC, APPLICATION, ORIGINALFILE, DIALOGFREEPDF, LASTMODIFIED, CONTENT_PDF, GLOSSED_PDF, GLOSSING_VIEW, TRANSLATED_PDF, PDF_OUTPUT</param>
    /// <param name="guid"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <param name="forceWatermarks"></param>
    /// <returns></returns>
    public Stream DownloadSingleDocumentV30(string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
    {
      // Path
      string path = "/documents/download";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These keys are sent as form fields, because the dictionary is passed in the form-parameter
      // slot with the x-www-form-urlencoded content type. The key strings must match the server's
      // field names exactly.
      _parameters["downloadType"] = downloadType;
      // This is a bool with no caller check. It defaults to false when the caller omits it, so the
      // field is always sent.
      _parameters["forceWatermarks"] = forceWatermarks;
      _parameters["guid"] = guid;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // This overload carries no JSON body (null). Every value travels as a form field in the
      // sixth argument, and the query slot stays null.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// Download a single document revision. (async version)
    /// </summary>
    /// <param name="downloadType">One of THE following:
    /// STID, STIDPDF, IMAGEPDF, CDOC, APPLICATION, ORIGINALFILE, DIALOGFREEPDF, LASTMODIFIED, CONTENT_PDF, GLOSSED_PDF, GLOSSING_VIEW, TRANSLATED_PDF, PDF_OUTPUT</param>
    /// <param name="guid"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <param name="forceWatermarks"></param>
    /// <returns></returns>
    public Task<Stream> DownloadSingleDocumentV30Async(string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
    {
      // Path
      string path = "/documents/download";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These are the same form fields as the blocking overload. Keep the two key sets identical.
      _parameters["downloadType"] = downloadType;
      _parameters["forceWatermarks"] = forceWatermarks;
      _parameters["guid"] = guid;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // This returns the pending task without awaiting it, so any failure surfaces when the caller
      // awaits.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// Download a single document revision.
    /// </summary>
    /// <param name="downloadSingleDocumentSelectionJson"></param>
    /// <returns></returns>
    public Stream DownloadSingleDocumentV30(DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
    {
      // Path
      string path = "/documents/download";
      // This overload sends the whole selection object as the JSON body, with no form or query
      // fields. It reaches the same "/documents/download" path as the form-based overload.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// Download a single document revision. (async version)
    /// </summary>
    /// <param name="downloadSingleDocumentSelectionJson"></param>
    /// <returns></returns>
    public Task<Stream> DownloadSingleDocumentV30Async(DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
    {
      // Path
      string path = "/documents/download";
      // This is the JSON-body counterpart of the async form overload, on the same path.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocCrossBrowserV30(string filename, string guid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/downloadInDocCrossBrowser/" + filename ?? "";
      // The path is built by plain concatenation, so guid and filename go into the URL unescaped.
      // A guid of "abc" and a filename of "a.pdf" give
      // "/documents/abc/annotations/downloadInDocCrossBrowser/a.pdf". The annotation selection
      // travels as the JSON body, not in the path.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocCrossBrowserV30Async(string filename, string guid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/downloadInDocCrossBrowser/" + filename ?? "";
      // The async twin must build the same path and pass the same arguments as the blocking form
      // above, or the two forms will reach different endpoints.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocCrossBrowserV30(string filename, string guid, string versionUuid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocCrossBrowser/" + filename ?? "";
      // With a version, the version segment sits between guid and "annotations". For example, guid
      // "g" and versionUuid "v" give "/documents/g/v/annotations/downloadInDocCrossBrowser/...".
      // Keep this order, because the route depends on segment position.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocCrossBrowserV30Async(string filename, string guid, string versionUuid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocCrossBrowser/" + filename ?? "";
      // This must match the blocking overload segment for segment, with guid first and then
      // versionUuid.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocForWebV30(string guid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/downloadInDocForWeb";
      // This is the "ForWeb" variant of the in-document download. It takes no filename segment, so
      // the path ends at "downloadInDocForWeb".
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocForWebV30Async(string guid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/downloadInDocForWeb";
      // The async form uses the same path and arguments as the blocking one.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocForWebV30(string guid, string versionUuid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocForWeb";
      // The versioned path places versionUuid directly after guid, as in the other versioned
      // routes.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocForWebV30Async(string guid, string versionUuid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDocForWeb";
      // The async twin of the versioned ForWeb download keeps the same segment order.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddress"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocFormCrossBrowserV30(string filename, string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocCrossBrowser/" + filename ?? "";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // Here guid and versionUuid go as form fields instead of path segments. Only filename is in
      // the path, so renaming these keys changes what the server receives.
      _parameters["guid"] = guid;
      _parameters["userAddress"] = userAddress;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // The form fields go in the sixth argument with the form content type, and there is no JSON
      // body.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddress"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocFormCrossBrowserV30Async(string filename, string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocCrossBrowser/" + filename ?? "";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These must stay identical to the blocking form-field set above.
      _parameters["guid"] = guid;
      _parameters["userAddress"] = userAddress;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // The async twin uses the same path, content type and fields.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddress"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocFormForWebV30(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocForWeb";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // The fields are the same as the cross-browser form variant, but there is no filename, and
      // the path is fixed.
      _parameters["guid"] = guid;
      _parameters["userAddress"] = userAddress;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // This sends the request as a form post, and the query slot is unused.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddress"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocFormForWebV30Async(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocForWeb";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // Keep these keys in step with the blocking ForWeb form call.
      _parameters["guid"] = guid;
      _parameters["userAddress"] = userAddress;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddress"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocFormV30(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDoc";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // This is the plain in-document form download, with the same four fields as the other form
      // variants.
      _parameters["guid"] = guid;
      _parameters["userAddress"] = userAddress;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // The path "/documents/annotations/downloadInDoc" has no guid segment, so guid must arrive
      // as a field.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddress"></param>
    /// <param name="versionUuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocFormV30Async(string guid, string userAddress, string versionUuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDoc";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These mirror the blocking form fields exactly.
      _parameters["guid"] = guid;
      _parameters["userAddress"] = userAddress;
      _parameters["versionUuid"] = versionUuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddresses"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocFromV30(string guid, HashSet<string> userAddresses, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocZip";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // userAddresses is stored as a HashSet, so duplicates are already collapsed before sending.
      // How the set is encoded as a form field is left to m_ApiRunner.
      _parameters["guid"] = guid;
      _parameters["userAddresses"] = userAddresses;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // This targets the "downloadInDocZip" route. The JSON overload taking
      // DownloadDocumentsAnnotationsJson uses the same route with a body instead of fields.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddresses"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocFromV30Async(string guid, HashSet<string> userAddresses, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocZip";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These use the same keys as the blocking zip call. The set is passed through as one value.
      _parameters["guid"] = guid;
      _parameters["userAddresses"] = userAddresses;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddresses"></param>
    /// <param name="versionGuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocMultipleFromV30(string guid, HashSet<string> userAddresses, string versionGuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocMultiple";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // This call uses the key "versionGuid", not "versionUuid" as in the sibling calls. The key
      // must stay as written to match this route's field name.
      _parameters["guid"] = guid;
      _parameters["userAddresses"] = userAddresses;
      _parameters["versionGuid"] = versionGuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      // This sends a form post to "downloadInDocMultiple" with the address set and version fields.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="userAddresses"></param>
    /// <param name="versionGuid"></param>
    /// <param name="wdUniqueDownloadKey"></param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocMultipleFromV30Async(string guid, HashSet<string> userAddresses, string versionGuid, string wdUniqueDownloadKey)
    {
      // Path
      string path = "/documents/annotations/downloadInDocMultiple";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These must match the blocking overload's keys, including "versionGuid".
      _parameters["guid"] = guid;
      _parameters["userAddresses"] = userAddresses;
      _parameters["versionGuid"] = versionGuid;
      _parameters["wdUniqueDownloadKey"] = wdUniqueDownloadKey;

      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _parameters, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocV30(string guid, string versionUuid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDoc";
      // The versioned JSON-body download has its path order fixed as guid, then versionUuid, then
      // annotations.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocV30Async(string guid, string versionUuid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/downloadInDoc";
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="downloadDocumentsAnnotationsJson"></param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocV30(DownloadDocumentsAnnotationsJson downloadDocumentsAnnotationsJson)
    {
      // Path
      string path = "/documents/annotations/downloadInDocZip";
      // This shares the "downloadInDocZip" path with the form-field overload, and here the
      // selection travels only as JSON.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="downloadDocumentsAnnotationsJson"></param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocV30Async(DownloadDocumentsAnnotationsJson downloadDocumentsAnnotationsJson)
    {
      // Path
      string path = "/documents/annotations/downloadInDocZip";
      // The async twin uses the same path and JSON body.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadDocumentsAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Stream DownloadUserDocumentAnnotationsInDocV30(string guid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/downloadInDoc";
      // This is the unversioned form of the JSON in-document download, where only guid is in the
      // path.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationJson">The annotations to in-document download.</param>
    /// <returns></returns>
    public Task<Stream> DownloadUserDocumentAnnotationsInDocV30Async(string guid, DownloadDocumentAnnotationJson downloadDocumentAnnotationJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/downloadInDoc";
      // The async twin of the unversioned JSON download.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, downloadDocumentAnnotationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationsJson">The annotations to download</param>
    /// <returns></returns>
    public DocumentAnnotationsForUsersJson DownloadUserDocumentAnnotationsV30(string guid, DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/download";
      // Unlike the in-document downloads, this route returns a parsed
      // DocumentAnnotationsForUsersJson rather than a raw Stream.
      return m_ApiRunner.SendAPIRequest<DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="downloadDocumentAnnotationsJson">The annotations to download</param>
    /// <returns></returns>
    public Task<DocumentAnnotationsForUsersJson> DownloadUserDocumentAnnotationsV30Async(string guid, DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
    {
      // Path
      string path = "/documents/" + guid + "/annotations/download";
      // The response is deserialized into DocumentAnnotationsForUsersJson by m_ApiRunner.
      return m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationsJson">The annotations to download</param>
    /// <returns></returns>
    public DocumentAnnotationsForUsersJson DownloadUserDocumentAnnotationsV30(string guid, string versionUuid, DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/download";
      // This is the versioned variant, with versionUuid inserted between guid and "annotations".
      return m_ApiRunner.SendAPIRequest<DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="versionUuid"></param>
    /// <param name="downloadDocumentAnnotationsJson">The annotations to download</param>
    /// <returns></returns>
    public Task<DocumentAnnotationsForUsersJson> DownloadUserDocumentAnnotationsV30Async(string guid, string versionUuid, DownloadDocumentAnnotationsJson downloadDocumentAnnotationsJson)
    {
      // Path
      string path = "/documents/" + guid + "/" + versionUuid + "/annotations/download";
      // The async twin must keep the same path segments and result type.
      return m_ApiRunner.SendAPIRequestAsync<DocumentAnnotationsForUsersJson>(RequestMethod.POST, path, downloadDocumentAnnotationsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="editCollaborationJson"></param>
    /// <returns></returns>
    public BulkOperationResultJson EditCollaborationV30(EditCollaborationJson editCollaborationJson)
    {
      // Path
      string path = "/documents/collaboration/edit";
      // This is a bulk edit, and the per-item outcomes come back in BulkOperationResultJson rather
      // than as one success flag.
      return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, editCollaborationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="editCollaborationJson"></param>
    /// <returns></returns>
    public Task<BulkOperationResultJson> EditCollaborationV30Async(EditCollaborationJson editCollaborationJson)
    {
      // Path
      string path = "/documents/collaboration/edit";
      // The async form returns the same bulk result type.
      return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, editCollaborationJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="sdsEditPermissionsJson"></param>
    /// <returns></returns>
    public BulkOperationResultJson EditPermissionsV30(SdsEditPermissionsJson sdsEditPermissionsJson)
    {
      // Path
      string path = "/documents/permissions/edit";
      // This uses the same bulk pattern as the collaboration edit, on the permissions route.
      return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, path, sdsEditPermissionsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// (async version)
    /// </summary>
    /// <param name="sdsEditPermissionsJson"></param>
    /// <returns></returns>
    public Task<BulkOperationResultJson> EditPermissionsV30Async(SdsEditPermissionsJson sdsEditPermissionsJson)
    {
      // Path
      string path = "/documents/permissions/edit";
      // The async twin, on the same route and with the same body.
      return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, path, sdsEditPermissionsJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// Create a new workspace activity log from an input.
    /// </summary>
    /// <param name="getDocumentActivityLogRequestJson"></param>
    /// <returns></returns>
    public Stream ExportActivityLogV30(GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
    {
      // Path
      string path = "/documents/activityLog/csv/create";
      // The CSV export comes back as a raw Stream, and no paging fields are sent by this overload.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// Create a new workspace activity log from an input. (async version)
    /// </summary>
    /// <param name="getDocumentActivityLogRequestJson"></param>
    /// <returns></returns>
    public Task<Stream> ExportActivityLogV30Async(GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
    {
      // Path
      string path = "/documents/activityLog/csv/create";
      // The async CSV export shares its path and body with the blocking form.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
    }


    /// <summary>
    /// Download user's document activity log.
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="getDocumentsActivityLogRequestJson">The new activity log to retrieve.</param>
    /// <param name="lastActionPerUser">True to return only the last activity per user.</param>
    /// <param name="pageNumber">The page number to return.</param>
    /// <param name="pageSize">The page size to use when paging through the results.</param>
    /// <returns></returns>
    [Obsolete()]
    public Stream ExportActivityLogV30(string guid, GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
    {
      // Path
      string path = "/documents/" + guid + "/activityLog/csv/create";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These three values travel in the seventh (query) argument, not the form slot used
      // elsewhere. Their defaults are false, page 0 and 100 per page.
      _parameters["lastActionPerUser"] = lastActionPerUser;
      _parameters["pageNumber"] = pageNumber;
      _parameters["pageSize"] = pageSize;

      // This call uses GET with a request object, whose fields the runner adds to the query
      // like the paging values. The
      // path embeds guid directly.
      return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, path, getDocumentsActivityLogRequestJson, "application/json", APIVersion.v3_0, null, _parameters);
    }

    /// <summary>
    /// Download user's document activity log. (async version)
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="getDocumentsActivityLogRequestJson">The new activity log to retrieve.</param>
    /// <param name="lastActionPerUser">True to return only the last activity per user.</param>
    /// <param name="pageNumber">The page number to return.</param>
    /// <param name="pageSize">The page size to use when paging through the results.</param>
    /// <returns></returns>
    [Obsolete()]
    public Task<Stream> ExportActivityLogV30Async(string guid, GetDocumentsActivityLogRequestJson getDocumentsActivityLogRequestJson, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
    {
      // Path
      string path = "/documents/" + guid + "/activityLog/csv/create";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // Keep the same query keys and defaults as the blocking obsolete overload.
      _parameters["lastActionPerUser"] = lastActionPerUser;
      _parameters["pageNumber"] = pageNumber;
      _parameters["pageSize"] = pageSize;

      // The async twin uses the same GET method, body and query arguments.
      return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, path, getDocumentsActivityLogRequestJson, "application/json", APIVersion.v3_0, null, _parameters);
    }

    /// <summary>
    /// Generate a new guid representing the object to be seen by a Document Security Server
    /// </summary>
    /// <returns>The new guid</returns>
    public GuidJson GenerateGuidV30()
    {
      // Path
      string path = "/documents/create";
      // This takes no body and no parameters, and the server returns the new identifier in
      // GuidJson.
      return m_ApiRunner.SendAPIRequest<GuidJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// Generate a new guid representing the object to be seen by a Document Security Server (async version)
    /// </summary>
    /// <returns>The new guid</returns>
    public Task<GuidJson> GenerateGuidV30Async()
    {
      // Path
      string path = "/documents/create";
      // The async twin, which also sends no body or fields.
      return m_ApiRunner.SendAPIRequestAsync<GuidJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// Get an activity log based on an input.
    /// </summary>
    /// <param name="getDocumentActivityLogRequestJson">The new activity log to retrieve</param>
    /// <returns></returns>
    public PagingItemListJson<ActivityLogRecordJson> GetActivityLogV30(GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
    {
      // Path
      string path = "/documents/activityLog";
      // The results come back as one page of ActivityLogRecordJson. Any paging settings travel
      // inside the request JSON, not as query fields.
      return m_ApiRunner.SendAPIRequest<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// Get an activity log based on an input. (async version)
    /// </summary>
    /// <param name="getDocumentActivityLogRequestJson">The new activity log to retrieve</param>
    /// <returns></returns>
    public Task<PagingItemListJson<ActivityLogRecordJson>> GetActivityLogV30Async(GetDocumentActivityLogRequestJson getDocumentActivityLogRequestJson)
    {
      // Path
      string path = "/documents/activityLog";
      // The async twin returns the same paged type.
      return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.POST, path, getDocumentActivityLogRequestJson, "application/json", APIVersion.v3_0, null, null);
    }

    /// <summary>
    /// Get user's document activity log.
    /// </summary>
    /// <param name="guid">The guid of the user's document.</param>
    /// <param name="sendNotificationsJson">The new activity log to retrieve.</param>
    /// <param name="lastActionPerUser">True to return only the last activity per user.</param>
    /// <param name="pageNumber">The page number to return.</param>
    /// <param name="pageSize">The page size to use when paging through the results.</param>
    /// <returns></returns>
    [Obsolete()]
    public PagingItemListJson<ActivityLogRecordJson> GetActivityLogV30(string guid, SendNotificationsJson sendNotificationsJson, bool lastActionPerUser = false, int pageNumber = 0, int pageSize = 100)
    {
      // Path
      string path = "/documents/" + guid + "/activityLog";

      // Query parameters
      var _parameters = new Dictionary<string, object>();
      // These are query fields with defaults of false, 0 and 100. Page numbering starts from the
      // default of 0.
      _parameters["lastActionPerUser"] = lastActionPerUser;
      _parameters["pageNumber"] = pageNumber;
      _parameters["pageSize"] = pageSize;

      // This is a GET with a request object (sent as query values) and query paging. The type here is
      // SendNotificationsJson, as declared in the signature.
      return m_ApiRunner.SendAPIRequest<PagingItemListJson<ActivityLogRecordJson>>(RequestMethod.GET, path, sendNotificationsJson, "application/json", APIVersion.v3_0, null, _parameters);
    }
  }
}
