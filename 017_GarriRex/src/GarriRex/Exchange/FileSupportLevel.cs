namespace GarriRex.Exchange
{
    /// <summary>
    /// How a file outside the sync folder can be sent by secure mail
    /// (ExchangeUploadManager.IsFileSupported): Supported = its extension is in the server's
    /// SupportedUploadFileExt list; SecureTransfer = not in the list, but the sync user's plan
    /// allows secure transfer; Unsupported = neither. Admin is the level the send dialog is told
    /// about (012 DownloadLauncher); IsFileSupported does not return it.
    /// </summary>
    public enum FileSupportLevel
    {
        Supported = 0,
        SecureTransfer = 1,
        Unsupported = 2,
        Admin = 3
    }
}
