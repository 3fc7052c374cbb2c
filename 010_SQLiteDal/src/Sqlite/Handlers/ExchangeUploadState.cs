namespace SQLiteDal.Sqlite.Handlers
{
    /// <summary>
    /// States of a queued Outlook/Exchange send, stored in Upload.state as the decimal text of the
    /// number (UploadsTable); Pending and Uploading match SQLiteDal.UploadStatus.
    /// </summary>
    public enum ExchangeUploadState
    {
        Pending = 0,
        Uploading = 1,
        Completed = 2,
        Error = 3
    }
}
