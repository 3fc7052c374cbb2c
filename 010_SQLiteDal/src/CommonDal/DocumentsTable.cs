namespace CommonDal
{
    /// <summary>
    /// Column names of the Documents table for readers of its rows: each member is spelled as its
    /// column, so Fields.X.ToString() is the column name.
    /// </summary>
    public static class DocumentsTable
    {
        public enum Fields
        {
            id,
            name,
            path,
            expiry,
            errormsg,
            recipients,
            SendingMethod,
            url,
            VIEWER_URL,
            OPEN_TO_ANYONE,
            DOWNLOAD_ENABLED,
            SUPPORTED_FILE_TYPE,
            hr,
            processedpath,
            SERVER
        }
    }
}
