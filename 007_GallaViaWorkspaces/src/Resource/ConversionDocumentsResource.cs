/*
 * Wraps the document conversion endpoints: fetching and posting documents by guid, version uuid
 * and format, reporting conversion outcomes, and uploading result files. Most methods build a path
 * by concatenating their string arguments and pass it with APIVersion.CNV_v2_0 to one ApiRunner.
 * The two upload pairs instead call the runner's upload entry points with APIVersion.v3_0, a
 * FileInfo and a single form field named "json". Methods returning void or plain Task discard the
 * runner's string result. Each blocking method has an Async twin that returns the runner's Task
 * unawaited.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Enums;
using GallaVia.Workspaces.Json;
using System.Threading.Tasks;
using System.IO;


namespace GallaVia.Workspaces.Resource
{
	public class ConversionDocumentsResource
	{
		/// <summary>
		/// Built once per instance from the constructor's connection and callbacks; every request
		/// in the class goes through it.
		/// </summary>
		private ApiRunner m_ApiRunner;

		public ConversionDocumentsResource( IConnection connection, ISessionCallbacks sessionCallbacks)
		{
			m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
		}
							public System.IO.Stream DownloadDocumentVcnv20(GallaVia.Workspaces.Enums.FileFormat fileFormat, string guid, string versionUuid)
{
// String concatenation turns the enum into its member name. With guid "a1" and versionUuid "v2",
// the path is "/documents/a1/v2/" followed by that name. A null string argument adds nothing and
// leaves an empty segment.
string uri = "/documents/" + guid + "/" + versionUuid + "/" + fileFormat + "";
// UploadConversionDocumentVcnv20 uses this same path. Only the verb and result type differ: GET
// with a Stream result here, POST with a string result there.
var requestResult = m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.GET, uri, null,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
				public Task<System.IO.Stream> DownloadDocumentVcnv20Async(GallaVia.Workspaces.Enums.FileFormat fileFormat, string guid, string versionUuid)
{
string uri = "/documents/" + guid + "/" + versionUuid + "/" + fileFormat + "";
var requestResult = m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.GET, uri, null,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
					public System.IO.Stream DownloadRMSEnrollmentZipVcnv20(GallaVia.Workspaces.Enums.FileFormat fileFormat, string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadRMSEnrollmentZipJson downloadRMSEnrollmentZipJson)
{
// The path is fixed, and the DownloadRMSEnrollmentZipJson goes as the POST body. The reply is read
// as a Stream and returned to the caller.
string uri = "/documents/rms/enrollment/download/zip";
var requestResult = m_ApiRunner.SendAPIRequest<System.IO.Stream>(RequestMethod.POST, uri, downloadRMSEnrollmentZipJson,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
				public Task<System.IO.Stream> DownloadRMSEnrollmentZipVcnv20Async(GallaVia.Workspaces.Enums.FileFormat fileFormat, string guid, string versionUuid, GallaVia.Workspaces.Json.DownloadRMSEnrollmentZipJson downloadRMSEnrollmentZipJson)
{
string uri = "/documents/rms/enrollment/download/zip";
var requestResult = m_ApiRunner.SendAPIRequestAsync<System.IO.Stream>(RequestMethod.POST, uri, downloadRMSEnrollmentZipJson,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
							public void HandleConversionErrorVcnv20(string bundle, string errorMessage, string uuid)
{
// Path segments follow uuid, bundle, errorMessage, not the parameter order. For example, bundle
// "b", errorMessage "e" and uuid "u" give "/documents/messageError/u/b/e". The message travels in
// the path and is inserted as given; this method does no escaping.
string uri = "/documents/messageError/" + uuid + "/" + bundle + "/" + errorMessage + "";
 m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
}
				public Task HandleConversionErrorVcnv20Async(string bundle, string errorMessage, string uuid)
{
string uri = "/documents/messageError/" + uuid + "/" + bundle + "/" + errorMessage + "";
// The runner's Task<string> is returned as a plain Task, so callers of the async form do not see
// the reply text either.
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
							public void HandleConversionSuccessVcnv20(string bundle, string uuid)
{
// Only uuid then bundle go into the path, so bundle "b" and uuid "u" give
// "/documents/messageSuccess/u/b".
string uri = "/documents/messageSuccess/" + uuid + "/" + bundle + "";
 m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
}
				public Task HandleConversionSuccessVcnv20Async(string bundle, string uuid)
{
string uri = "/documents/messageSuccess/" + uuid + "/" + bundle + "";
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
							public void HandleConversionUpdateMessageVcnv20(string bundle, string status, string uuid)
{
// Segments run uuid, bundle, status. For example, status "done" with bundle "b" and uuid "u"
// becomes "/documents/updateMessage/u/b/done".
string uri = "/documents/updateMessage/" + uuid + "/" + bundle + "/" + status + "";
 m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
}
				public Task HandleConversionUpdateMessageVcnv20Async(string bundle, string status, string uuid)
{
string uri = "/documents/updateMessage/" + uuid + "/" + bundle + "/" + status + "";
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
							public string UploadConversionDocumentVcnv20(GallaVia.Workspaces.Enums.FileFormat fileFormat, string guid, string versionUuid)
{
string uri = "/documents/" + guid + "/" + versionUuid + "/" + fileFormat + "";
// Posts with no body to the document path and returns the reply as a string.
var requestResult = m_ApiRunner.SendAPIRequest<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
				public Task<string> UploadConversionDocumentVcnv20Async(GallaVia.Workspaces.Enums.FileFormat fileFormat, string guid, string versionUuid)
{
string uri = "/documents/" + guid + "/" + versionUuid + "/" + fileFormat + "";
var requestResult = m_ApiRunner.SendAPIRequestAsync<string>(RequestMethod.POST, uri, null,  "application/json", APIVersion.CNV_v2_0   );
return requestResult;
}
				
        public void UploadDocumentByPostVcnv20(string guid, string versionUuid, string json, System.IO.FileInfo resultFile)
        {
string uri = "/documents/" + guid + "/" + versionUuid + "/upload";
// Only one extra form field is sent, keyed "json", holding the caller's text unchanged next to the
// file.
Dictionary<string, object> fileUploadParameters = new Dictionary<string, object>{{"json", json}};
 m_ApiRunner.SendAPIUploadRequest<string>(uri, APIVersion.v3_0, resultFile, fileUploadParameters );
        }

        public Task UploadDocumentByPostVcnv20Async(string guid, string versionUuid, string json, System.IO.FileInfo resultFile)
        {
string uri = "/documents/" + guid + "/" + versionUuid + "/upload";
Dictionary<string, object> fileUploadParameters = new Dictionary<string, object>{{"json", json}};
// The upload Task is returned unawaited, with the same path, version and form field as the
// blocking form.
var requestResult = m_ApiRunner.SendAPIUploadRequestAsync<string>(uri, APIVersion.v3_0, resultFile, fileUploadParameters );
return requestResult;
        }
				
        public void UploadExtractedTextByPostVcnv20(string guid, string versionUuid, string json, System.IO.FileInfo resultFile)
        {
// Differs from UploadDocumentByPostVcnv20 only in the final path segment: "uploadText" instead of
// "upload".
string uri = "/documents/" + guid + "/" + versionUuid + "/uploadText";
Dictionary<string, object> fileUploadParameters = new Dictionary<string, object>{{"json", json}};
 m_ApiRunner.SendAPIUploadRequest<string>(uri, APIVersion.v3_0, resultFile, fileUploadParameters );
        }

        public Task UploadExtractedTextByPostVcnv20Async(string guid, string versionUuid, string json, System.IO.FileInfo resultFile)
        {
string uri = "/documents/" + guid + "/" + versionUuid + "/uploadText";
Dictionary<string, object> fileUploadParameters = new Dictionary<string, object>{{"json", json}};
var requestResult = m_ApiRunner.SendAPIUploadRequestAsync<string>(uri, APIVersion.v3_0, resultFile, fileUploadParameters );
return requestResult;
        }
		
	}
}
