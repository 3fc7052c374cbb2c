namespace SQLiteDal.Sqlite.Handlers
{
    /// <summary>
    /// The program that queued a document, stored in Documents.app as the decimal text of the
    /// number. The column defaults to "1": documents the Outlook side creates
    /// (DocumentsTable.InsertDocumentIfDoesNotExist) do not set it, so Outlook is 1.
    /// </summary>
    public enum ExchangeAppID
    {
        Outlook = 1,
        Sync = 2
    }
}
