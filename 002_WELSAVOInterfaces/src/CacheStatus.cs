/*
 * String constants for a document's cache state, the values IDocumentInfo.cacheStatus holds.
 */
namespace WELSAVO.Interfaces
{
    public class CacheStatus
    {
        public const string EXISTS = "EXISTS";
        public const string NOT_EXIST = "NOT_EXIST";
        public const string UPLOADING = "UPLOADING";
    }
}
