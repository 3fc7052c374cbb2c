namespace CommonDal
{
    /// <summary>
    /// Column names of the EXCHANGE_PERMISSIONS table for readers of its rows: each member is
    /// spelled as its column, so Fields.X.ToString() is the column name.
    /// </summary>
    public static class ExchangePermissionsTable
    {
        public enum Fields
        {
            CAN_COPY,
            CAN_EDIT,
            CAN_PRINT,
            SPOTLIGHT,
            CAN_DOWNLOAD_ORIGINAL,
            CAN_DOWNLOAD_PROTECTED,
            WATERMARK,
            PROGRAMMATIC_ACCESS,
            DEFAULT_EXPIRATION_DAYS,
            CURTAIN,
            PDF_PRINT,
            WHO_CAN_VIEW,
            CAN_AUTO_COMPLETE_EXCHANGE,
            CAN_AUTO_COMPLETE_WORKSPACE,
            SIMPLE_SHARE_ENABLED,
            SIMPLE_SHARE_DEFAULT
        }
    }
}
