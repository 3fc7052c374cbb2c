namespace WELSAVO.Interfaces
{
    /// <summary>
    /// This class represents the data required for uploading (Update) document to the server
    /// </summary>
    public interface IUpdateToRoomInfo : IUploadInfo, ISubmitConflictedInfo, ISubmitVersionInfo, ISubmitToRoomInfo
    {
        /// <summary>
        /// The local path fo the updated document
        /// </summary>
        string LocalPath { get; set; }

        /// <summary>
        /// The file identifier
        /// </summary>
        IUploadKey Key { get; set; }

        /// <summary>
        /// Destination folder on room
        /// </summary>
        string Folder { get; set; }

        /// <summary>
        /// Nullable companion to the Folder path. When null, the destination comes from Folder
        /// alone; when set, an id is supplied alongside the path. Check HasValue before use.
        /// </summary>
        long? FolderId { get; set; }

        /// <summary>
        /// The temporary folder location that client is using to upload file
        /// this location is used during the submit process to prevent file that will remain in the webs poll folder in case that submit fails
        /// </summary>
        string TmpFilePath { get; set; }

        /// <summary>
        /// the flag noting if calculation of hash value is required. After calculation it is sent to server to verify that the sent file was not changed in transport over the network.
        /// </summary>
        bool CalcHash { get; set; }

        /// <summary>
        /// list of file sunject to ignore once while uploading the document
        /// </summary>
        IIgnoreOnceQueue IgnoreOnceFiles { get; }
    }
}
