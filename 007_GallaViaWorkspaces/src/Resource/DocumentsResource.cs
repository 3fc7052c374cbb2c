using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
	/// <summary>
	/// Resource containing methods for accessing the 'documents' service.
	/// </summary>
	public partial class Documents
	{
		/// <summary>
		/// Downloads new PDF with annotations for the latest version of the document with provided guid.
		/// </summary>
		public Stream DownloadDocumentAnnotationsProtectedV30(string guid, string versionUuid, string user)
		{
			// The guid and version go into the path exactly as given, so a value containing '/' or
			// '?' would change which route is hit.
			string _url = "/documents/" + guid + "/" + versionUuid + "/annotations/protected";
			// Dictionary.Add throws on a repeated key, so each parameter name is added only once
			// per call.
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("user", user);

			// A GET sends the parameters as the query string, which is why they go in the last
			// argument and the form argument stays null.
			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams);
		}

		/// <summary>
		/// Downloads new PDF with annotations for the latest version of the document with provided guid.
		/// </summary>
		public async Task<Stream> DownloadDocumentAnnotationsProtectedV30Async(string guid, string versionUuid, string user)
		{
			string _url = "/documents/" + guid + "/" + versionUuid + "/annotations/protected";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("user", user);

			// ConfigureAwait(false) lets the rest of the call run without the caller's
			// synchronization context, so a caller that blocks on the returned task does not wait
			// on its own thread.
			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams).ConfigureAwait(false);
		}

		/// <summary>
		/// Same as DownloadDocumentAnnotationsProtectedV30(guid, versionUuid, user) but without versionUuid. Downloads latest version.
		/// </summary>
		public Stream DownloadDocumentAnnotationsProtectedV30(string guid, string user)
		{
			// This route has no version segment, so the server picks the latest version.
			string _url = "/documents/" + guid + "/annotations/protected";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("user", user);

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams);
		}

		/// <summary>
		/// Same as DownloadDocumentAnnotationsProtectedV30Async(guid, versionUuid, user) but without versionUuid. Downloads latest version.
		/// </summary>
		public async Task<Stream> DownloadDocumentAnnotationsProtectedV30Async(string guid, string user)
		{
			string _url = "/documents/" + guid + "/annotations/protected";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("user", user);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams).ConfigureAwait(false);
		}

		/// <summary>
		/// Retrieve a single part of a document.
		///
		/// Download decrypt streamed flow.
		///
		/// One the same machine, if decrypt decides to fail and commit suicide, it will notify back to the server next time the program is run.
		/// </summary>
		public Stream DownloadDocumentChunkV30(string guid, long position, long size, string versionUuid, string wdUniqueDownloadKey)
		{
			// All chunk parameters travel as form fields in a POST body, so none of them appear in
			// the URL.
			string _url = "/documents/download/chunk";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("guid", guid);
			// Position and size are added as long values and are turned into text only when the
			// form is encoded, so offsets past 2 GB are kept.
			_queryParams.Add("position", position);
			_queryParams.Add("size", size);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			// The dictionary is passed as the form argument and the query argument is null;
			// swapping the two would send the fields as a query string on a POST.
			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null);
		}

		/// <summary>
		/// Retrieve a single part of a document.
		///
		/// Download decrypt streamed flow.
		///
		/// One the same machine, if decrypt decides to fail and commit suicide, it will notify back to the server next time the program is run.
		/// </summary>
		public async Task<Stream> DownloadDocumentChunkV30Async(string guid, long position, long size, string versionUuid, string wdUniqueDownloadKey)
		{
			string _url = "/documents/download/chunk";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			// Keep the same field names and order as the blocking overload so both calls build the
			// same request.
			_queryParams.Add("guid", guid);
			_queryParams.Add("position", position);
			_queryParams.Add("size", size);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a collection of documents (original or protected) as a zip file.
		/// </summary>
		public Stream DownloadDocumentsFormV30(HashSet<string> documents, string downloadType, string sdsFilter, string wdUniqueDownloadKey)
		{
			string _url = "/documents/download/documents.zip";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			// The set is added as a single entry; how its members are written into the form is
			// left to the API runner.
			_queryParams.Add("documents", documents);
			_queryParams.Add("downloadType", downloadType);
			// Null values such as an unset filter are still added, and the runner decides whether
			// to send them.
			_queryParams.Add("sdsFilter", sdsFilter);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			// The response is read as a stream, since the body is a zip archive and not JSON.
			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null);
		}

		/// <summary>
		/// Download a collection of documents (original or protected) as a zip file.
		/// </summary>
		public async Task<Stream> DownloadDocumentsFormV30Async(HashSet<string> documents, string downloadType, string sdsFilter, string wdUniqueDownloadKey)
		{
			string _url = "/documents/download/documents.zip";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("documents", documents);
			_queryParams.Add("downloadType", downloadType);
			_queryParams.Add("sdsFilter", sdsFilter);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download encrypted document.
		/// </summary>
		public Stream DownloadEncryptedDocumentV30(DownloadEncriptedJson downloadEncriptedJson)
		{
			// The request body is the serialized object; nothing is sent as query or form fields.
			string _url = "/documents/download/encrypted";

			// The JSON content type describes the request body, not the downloaded stream.
			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, downloadEncriptedJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download encrypted document.
		/// </summary>
		public async Task<Stream> DownloadEncryptedDocumentV30Async(DownloadEncriptedJson downloadEncriptedJson)
		{
			string _url = "/documents/download/encrypted";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, downloadEncriptedJson, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a collection of generic documents (original or protected) as a zip file.
		/// </summary>
		public Stream DownloadGenericDocumentsV30(DownloadDocumentsSelectionSdsJson downloadDocumentsSelectionSdsJson)
		{
			// This route takes the selection as a JSON body, while DownloadDocumentsFormV30 sends
			// a similar request as form fields to a different route.
			string _url = "/documents/download/zip";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, downloadDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download a collection of generic documents (original or protected) as a zip file.
		/// </summary>
		public async Task<Stream> DownloadGenericDocumentsV30Async(DownloadDocumentsSelectionSdsJson downloadDocumentsSelectionSdsJson)
		{
			string _url = "/documents/download/zip";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, downloadDocumentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a chunk from a media.
		///
		/// Initial iteration. Not a safe endpoint to use unless we can guarantee
		/// unicity on the file of the fragments to avoid middleman attacks.
		/// </summary>
		public String DownloadMediaChunkV30(string guid, string versionUuid, string wdUniqueDownloadKey)
		{
			// Unlike the other downloads, this call reads the response as a string, not a stream.
			string _url = "/documents/download/media/chunk";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("guid", guid);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			// The media chunk is requested with GET, so guid, version and key are sent in the
			// query string.
			return m_ApiRunner.SendAPIRequest<String>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams);
		}

		/// <summary>
		/// Download a chunk from a media.
		///
		/// Initial iteration. Not a safe endpoint to use unless we can guarantee
		/// unicity on the file of the fragments to avoid middleman attacks.
		/// </summary>
		public async Task<String> DownloadMediaChunkV30Async(string guid, string versionUuid, string wdUniqueDownloadKey)
		{
			string _url = "/documents/download/media/chunk";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("guid", guid);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			return await m_ApiRunner.SendAPIRequestAsync<String>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams).ConfigureAwait(false);
		}

		/// <summary>
		/// Download original document as a blob, can set filename parameter to a different name for browsers that require an extension.
		/// </summary>
		[Obsolete]
		public Stream DownloadOriginalCrossBrowserV30(string filename, string guid)
		{
			string _url = "/documents/" + guid + "/download/originalCrossBrowser/" + filename ?? "";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download original document as a blob, can set filename parameter to a different name for browsers that require an extension.
		/// </summary>
		[Obsolete]
		public async Task<Stream> DownloadOriginalCrossBrowserV30Async(string filename, string guid)
		{
			string _url = "/documents/" + guid + "/download/originalCrossBrowser/" + filename ?? "";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a collection of original documents as a zip file.
		/// </summary>
		[Obsolete]
		public Stream DownloadOriginalDocumentsV30(DocumentsSelectionSdsJson documentsSelectionSdsJson)
		{
			// This route and the protected.zip route take the same selection type and differ only
			// in the path.
			string _url = "/documents/download/original.zip";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, documentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download a collection of original documents as a zip file.
		/// </summary>
		[Obsolete]
		public async Task<Stream> DownloadOriginalDocumentsV30Async(DocumentsSelectionSdsJson documentsSelectionSdsJson)
		{
			string _url = "/documents/download/original.zip";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, documentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download original document for web.
		/// </summary>
		public Stream DownloadOriginalForWebV30(string guid)
		{
			// The original and protected web downloads differ only in the path segment, so check
			// the path when copying between them.
			string _url = "/documents/" + guid + "/download/originalForWeb";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download original document for web.
		/// </summary>
		public async Task<Stream> DownloadOriginalForWebV30Async(string guid)
		{
			string _url = "/documents/" + guid + "/download/originalForWeb";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the original PDF document.
		/// </summary>
		public Stream DownloadOriginalPDFV30(string guid)
		{
			// Compared with DownloadOriginalV30, the extra "/PDF" segment asks for the PDF form of
			// the original.
			string _url = "/documents/" + guid + "/download/original/PDF";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download the original PDF document.
		/// </summary>
		public async Task<Stream> DownloadOriginalPDFV30Async(string guid)
		{
			string _url = "/documents/" + guid + "/download/original/PDF";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download original document.
		/// </summary>
		public Stream DownloadOriginalV30(string guid)
		{
			string _url = "/documents/" + guid + "/download/original";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download original document.
		/// </summary>
		public async Task<Stream> DownloadOriginalV30Async(string guid)
		{
			string _url = "/documents/" + guid + "/download/original";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download protected document as a blob, can set filename parameter to a different name for browsers that require an extension.
		/// </summary>
		[Obsolete]
		public Stream DownloadProtectedCrossBrowserV30(string filename, string guid)
		{
			string _url = "/documents/" + guid + "/downloadCrossBrowser";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download protected document as a blob, can set filename parameter to a different name for browsers that require an extension.
		/// </summary>
		[Obsolete]
		public async Task<Stream> DownloadProtectedCrossBrowserV30Async(string filename, string guid)
		{
			string _url = "/documents/" + guid + "/downloadCrossBrowser";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a collection of protected documents as a zip file.
		/// </summary>
		[Obsolete]
		public Stream DownloadProtectedDocumentsV30(DocumentsSelectionSdsJson documentsSelectionSdsJson)
		{
			string _url = "/documents/download/protected.zip";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, documentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download a collection of protected documents as a zip file.
		/// </summary>
		[Obsolete]
		public async Task<Stream> DownloadProtectedDocumentsV30Async(DocumentsSelectionSdsJson documentsSelectionSdsJson)
		{
			string _url = "/documents/download/protected.zip";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, documentsSelectionSdsJson, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download protected document for web.
		/// </summary>
		public Stream DownloadProtectedForWebV30(string guid)
		{
			// The protected web download has no "/download" segment, unlike the original web
			// download.
			string _url = "/documents/" + guid + "/downloadForWeb";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download protected document for web.
		/// </summary>
		public async Task<Stream> DownloadProtectedForWebV30Async(string guid)
		{
			string _url = "/documents/" + guid + "/downloadForWeb";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"ECB\", \"CBC\", \"EAX\", \"GCM\"</param>
		public Stream DownloadProtectedPdfForAndroidV30(string guid, string hash, string versionUuid, string blockCipherMode = "ECB")
		{
			// The hash is appended straight after the "android-" prefix, so the device type and
			// hash form one path segment.
			string _url = "/documents/" + guid + "/download/PDF/android-" + hash ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			// The cipher mode defaults to "ECB" when the caller omits it; the value is sent as
			// given and checked only by the server.
			_queryParams.Add("blockCipherMode", blockCipherMode);
			// The version goes in the query string here, while the annotation calls put it in the
			// path.
			_queryParams.Add("versionUuid", versionUuid);

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"ECB\", \"CBC\", \"EAX\", \"GCM\"</param>
		public async Task<Stream> DownloadProtectedPdfForAndroidV30Async(string guid, string hash, string versionUuid, string blockCipherMode = "ECB")
		{
			string _url = "/documents/" + guid + "/download/PDF/android-" + hash ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("blockCipherMode", blockCipherMode);
			_queryParams.Add("versionUuid", versionUuid);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>
		public Stream DownloadProtectedPdfForGallaViaV30(string guid, string hash)
		{
			// This device route takes no cipher mode or version, so the request has no query
			// string.
			string _url = "/documents/" + guid + "/download/PDF/gallavia-" + hash ?? "";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>
		public async Task<Stream> DownloadProtectedPdfForGallaViaV30Async(string guid, string hash)
		{
			string _url = "/documents/" + guid + "/download/PDF/gallavia-" + hash ?? "";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"ECB\", \"CBC\", \"EAX\", \"GCM\"</param>
		public Stream DownloadProtectedPdfForIphoneV30(string guid, string hash, string versionUuid, string blockCipherMode = "ECB")
		{
			// Same shape as the Android call with an "iPhone-" prefix; keep the two in step when
			// changing parameters.
			string _url = "/documents/" + guid + "/download/PDF/iPhone-" + hash ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("blockCipherMode", blockCipherMode);
			_queryParams.Add("versionUuid", versionUuid);

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"ECB\", \"CBC\", \"EAX\", \"GCM\"</param>
		public async Task<Stream> DownloadProtectedPdfForIphoneV30Async(string guid, string hash, string versionUuid, string blockCipherMode = "ECB")
		{
			string _url = "/documents/" + guid + "/download/PDF/iPhone-" + hash ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("blockCipherMode", blockCipherMode);
			_queryParams.Add("versionUuid", versionUuid);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"CBC\", \"EAX\", \"GCM\"</param>
		public Stream DownloadProtectedPdfForMacV30(string guid, string hash, string blockCipherMode = "ECB")
		{
			// The Mac route sends a cipher mode but no version.
			string _url = "/documents/" + guid + "/download/PDF/mac-" + hash ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("blockCipherMode", blockCipherMode);

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"CBC\", \"EAX\", \"GCM\"</param>
		public async Task<Stream> DownloadProtectedPdfForMacV30Async(string guid, string hash, string blockCipherMode = "ECB")
		{
			string _url = "/documents/" + guid + "/download/PDF/mac-" + hash ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("blockCipherMode", blockCipherMode);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"ECB\", \"CBC\", \"EAX\", \"GCM\"</param>
		public Stream DownloadProtectedPdfV30(string guid, string blockCipherMode = "ECB")
		{
			// Without a device prefix or hash, the route ends at "/download/PDF".
			string _url = "/documents/" + guid + "/download/PDF";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("blockCipherMode", blockCipherMode);

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams);
		}

		/// <summary>
		/// Download the protected PDF for a document.
		/// </summary>\n<param name=\"blockCipherMode\">Block cipher mode. Valid values are \"ECB\", \"CBC\", \"EAX\", \"GCM\"</param>
		public async Task<Stream> DownloadProtectedPdfV30Async(string guid, string blockCipherMode = "ECB")
		{
			string _url = "/documents/" + guid + "/download/PDF";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("blockCipherMode", blockCipherMode);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, _queryParams).ConfigureAwait(false);
		}

		/// <summary>
		/// Download protected document.
		/// </summary>
		public Stream DownloadProtectedV30(string guid)
		{
			// The protected download uses "/download" with no suffix, while the original download
			// appends "/original".
			string _url = "/documents/" + guid + "/download";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download protected document.
		/// </summary>
		public async Task<Stream> DownloadProtectedV30Async(string guid)
		{
			string _url = "/documents/" + guid + "/download";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, _url, null, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the Send with Recycle Bin items as a zip file.
		/// </summary>
		public Stream DownloadSentItemsWithRecycleBinV30(DownloadSentItemsDocumentsWithRecycleBinJson downloadSentItemsDocumentsWithRecycleBinJson)
		{
			// This overload sends its selection as a JSON body; the string overload posts a form
			// to the "/form/zip" route instead.
			string _url = "/documents/recycleBin/download/zip";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, downloadSentItemsDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download the Send with Recycle Bin items as a zip file.
		/// </summary>
		public async Task<Stream> DownloadSentItemsWithRecycleBinV30Async(DownloadSentItemsDocumentsWithRecycleBinJson downloadSentItemsDocumentsWithRecycleBinJson)
		{
			string _url = "/documents/recycleBin/download/zip";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, downloadSentItemsDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download the Send with Recycle Bin items as a zip file.
		/// </summary>
		public Stream DownloadSentItemsWithRecycleBinV30(string userAddress)
		{
			string _url = "/documents/recycleBin/download/form/zip";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			// The address is posted as a form field, not placed in the URL.
			_queryParams.Add("userAddress", userAddress);

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null);
		}

		/// <summary>
		/// Download the Send with Recycle Bin items as a zip file.
		/// </summary>
		public async Task<Stream> DownloadSentItemsWithRecycleBinV30Async(string userAddress)
		{
			string _url = "/documents/recycleBin/download/form/zip";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("userAddress", userAddress);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a single document (original or protected) as a file.
		/// </summary>
		[Obsolete]
		public Stream DownloadSingleDocumentCrossBrowserV30(string filename, DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
		{
			// The file name goes into the path as given, so it should contain no '/' or '?'.
			string _url = "/documents/downloadCrossBrowser/" + filename ?? "";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download a single document (original or protected) as a file.
		/// </summary>
		[Obsolete]
		public async Task<Stream> DownloadSingleDocumentCrossBrowserV30Async(string filename, DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
		{
			string _url = "/documents/downloadCrossBrowser/" + filename ?? "";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a single document (original or protected) as a file.
		/// </summary>
		[Obsolete]
		public Stream DownloadSingleDocumentCrossBrowserV30(string filename, string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
		{
			string _url = "/documents/downloadCrossBrowser/" + filename ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			// The keys match the JSON overload's selection fields, but here they are posted as
			// form fields.
			_queryParams.Add("downloadType", downloadType);
			// forceWatermarks is added as a bool, so it is sent even when false, and the server
			// always receives an explicit value.
			_queryParams.Add("forceWatermarks", forceWatermarks);
			_queryParams.Add("guid", guid);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null);
		}

		/// <summary>
		/// Download a single document (original or protected) as a file.
		/// </summary>
		[Obsolete]
		public async Task<Stream> DownloadSingleDocumentCrossBrowserV30Async(string filename, string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
		{
			string _url = "/documents/downloadCrossBrowser/" + filename ?? "";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("downloadType", downloadType);
			_queryParams.Add("forceWatermarks", forceWatermarks);
			_queryParams.Add("guid", guid);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a single document (original or protected) as a file.
		/// </summary>
		public Stream DownloadSingleDocumentForWebV30(DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
		{
			// The JSON and form overloads share this path and differ only in content type and
			// where the data goes.
			string _url = "/documents/downloadForWeb";

			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null);
		}

		/// <summary>
		/// Download a single document (original or protected) as a file.
		/// </summary>
		public async Task<Stream> DownloadSingleDocumentForWebV30Async(DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
		{
			string _url = "/documents/downloadForWeb";

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Download a single document (protected) as a file.
		/// </summary>
		public Stream DownloadSingleDocumentForWebV30(string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
		{
			string _url = "/documents/downloadForWeb";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			// The field names must match those the server expects for a form post, since nothing
			// here checks them.
			_queryParams.Add("downloadType", downloadType);
			_queryParams.Add("forceWatermarks", forceWatermarks);
			_queryParams.Add("guid", guid);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			// The form fields go in the body argument with a null query, as in the other form
			// posts.
			return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null);
		}

		/// <summary>
		/// Download a single document (protected) as a file.
		/// </summary>
		public async Task<Stream> DownloadSingleDocumentForWebV30Async(string downloadType, string guid, string versionUuid, string wdUniqueDownloadKey, bool forceWatermarks = false)
		{
			string _url = "/documents/downloadForWeb";
			Dictionary<string, object> _queryParams = new Dictionary<string, object>();
			_queryParams.Add("downloadType", downloadType);
			_queryParams.Add("forceWatermarks", forceWatermarks);
			_queryParams.Add("guid", guid);
			_queryParams.Add("versionUuid", versionUuid);
			_queryParams.Add("wdUniqueDownloadKey", wdUniqueDownloadKey);

			return await m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, _url, null, "application/x-www-form-urlencoded", APIVersion.v3_0, _queryParams, null).ConfigureAwait(false);
		}
	}
}
