/*
 * Reads a document's server status from JSON, given either as a raw string or as an already
 * decoded dictionary, and maps the textual document state onto UploadStatus.
 * SubmitDocumentResponse reuses the dictionary path for the first item of a list response.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
  public class ServerDocStatus
  {
    public string UID;
    public string Filename;
    public string DocumentName;
    public string PreviewUrl;
    public string Uri;
    public string ViewerUri;
    public string Type;
    public string Size;
    public string Room;
    public string Folder;
    public string DocumentState; // (UPLOADED, READY, COMPLETED, ERROR, IN_PROGRESS)
    public string StatusCode; // statusCode a number as string
    public string ErrorText;
    public string PercentCompleted;
    public bool? OpenToAnyone;
    public bool? SupportedFileType;

    /// <summary>
    /// Only the four listed states map to a value, and the comparison is exact. Null, UPLOADED,
    /// lower-case text and any other value all give Unknown.
    /// </summary>
    public UploadStatus Status {
      get {
         if (DocumentState != null) {
         if (DocumentState == "READY")
           return UploadStatus.ReadyForPreview;
         if (DocumentState == "COMPLETED")
           return UploadStatus.UploadComplete;
         if (DocumentState == "ERROR")
           return UploadStatus.ProcessingError;
         if (DocumentState == "IN_PROGRESS")
           return UploadStatus.Processing;
         return UploadStatus.Unknown;
         }
         return UploadStatus.Unknown;
      }
    }

    public ServerDocStatus() {}
    /// <summary>
    /// JavaScriptSerializer decodes a JSON object into Dictionary&lt;string, object&gt;; a
    /// top-level array or plain value makes o null here.
    /// </summary>
    public ServerDocStatus(string json)
    {
      JavaScriptSerializer serializer = new JavaScriptSerializer();
      Dictionary<string, object> o = serializer.DeserializeObject(json) as Dictionary<string, object>;
      Parse(o);
    }
    /// <summary>
    /// Fills the fields from a decoded JSON object. The keys guid, filename, name, previewUrl,
    /// contentType, url, room, folder and status must be present, because indexing a missing key
    /// throws KeyNotFoundException. The keys viewerUrl, openToAnyone and supportedFileType are
    /// optional.
    /// </summary>
    public void Parse(Dictionary<string, object> o)
    {
      // Extract server's values.
      UID = (string)o["guid"];
      Filename = (string)o["filename"];
      DocumentName = (string)o["name"];
      PreviewUrl = (string)o["previewUrl"];
      Type = (string)o["contentType"];
      Uri = (string)o["url"];
      Room = (string)o["room"];
      Folder = (string)o["folder"];
      if (o.ContainsKey("viewerUrl"))
      {
        ViewerUri = (string)o["viewerUrl"];
      }
      if (o.ContainsKey("openToAnyone"))
      {
        OpenToAnyone = (bool?)o["openToAnyone"];
      }

      if (o.ContainsKey("supportedFileType"))
      {
        SupportedFileType = (bool?)o["supportedFileType"];
      }
      
      if (o["status"] != null)
      {
        Dictionary<string, object> status = o["status"] as Dictionary<string, object>;
        // statusCode arrives as a number, so ToString turns it into text; for example, 200 becomes
        // "200".
        StatusCode = status["statusCode"].ToString();
        DocumentState = (string)status["documentState"];
        ErrorText = (string)status["errorText"];
      }
    }
  }
}
