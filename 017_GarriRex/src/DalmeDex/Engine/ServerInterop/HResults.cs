namespace DalmeDex.Engine.ServerInterop
{
    /// <summary>
    /// Product error codes (facility-less low words) that Sessions.MakeConfHR turns into HRESULTs.
    /// 0x2001, 0x2005 and 0x2006 are the secure-mail upload errors (ExchangeUploadManager).
    /// </summary>
    internal static class HResults
    {
        /// <summary>
        /// No session could be started for the owner of pending uploads.
        /// </summary>
        public const ulong NetworkSessionError = 0x2003;
    }
}
