namespace SQLiteDal
{
    /// <summary>
    /// States of an Upload row, stored in Upload.state as the decimal text of the number. The same
    /// numbers as SQLiteDal.Sqlite.Handlers.ExchangeUploadState.
    /// </summary>
    public enum UploadStatus
    {
        Pending = 0,
        Uploading = 1
    }
}
