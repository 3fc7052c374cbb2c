namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Stored as integers in the state column of the uploads table; the values match the
    /// upload states the data layer and the exchange upload manager read back.
    /// </summary>
    public enum UploadStates
    {
        Pending = 0,
        Uploading = 1,
        Completed = 2,
        Failed = 3
    }
}
