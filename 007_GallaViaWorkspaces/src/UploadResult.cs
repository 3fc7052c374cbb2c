/*
 * Holds the outcome of one upload as public fields. String fields start empty rather than null,
 * and the nullable flags stay null until set, except StatusCode, which starts at 0.
 */
namespace GallaVia.Workspaces
{
    public class UploadResult
    {
        public int Size;
        public UploadStatus Status;

        public string GUID = "";

        public string Filename = "";
        public string PreviewUri = "";
        public string Uri = "";
        public string ViewerUri = "";
        public string Type = "";
        public string ErrorMessage = "";
        public int? StatusCode = 0;
        public string ResultVersionUuid = "";

        public bool FolderExistInVDR;
       
        public Json.DocumentJson FullDocInfo;

        public bool? OpenToAnyone;      
        public bool? SupportedFileType;

        public bool DownloadEnabled;
        public int? ServerError; 

        public string IManageItemId;
    }
}
