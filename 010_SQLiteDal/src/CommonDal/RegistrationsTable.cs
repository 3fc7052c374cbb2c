namespace CommonDal
{
    /// <summary>
    /// Column names of the Registration table for readers of its rows: each member is spelled as
    /// its column, so Fields.X.ToString() is the column name.
    /// </summary>
    public static class RegistrationsTable
    {
        public enum Fields
        {
            SecureTransferMode,
            WatermarkDefault,
            DownloadOriginal,
            DownloadProtected
        }
    }
}
