/*
 * Enumerations shared by the core connection and session code, plus a callback type for upload
 * progress. Every enum gives its members explicit integer values starting at zero, so a stored or
 * transmitted number keeps its meaning even if members are reordered.
 */
namespace GallaVia.Workspaces.Core
{
    public enum APIVersion
    {
        v1_0 = 0,
        v2_0 = 1,
        v3_0 = 2,
        CNV_v2_0 = 3
    }

    public enum ConnectionError
    {
        NoError = 0,
        ProxyServerNotFound = 1,
        ProxyAuthenticationRequired = 2,
        ProxyAuthenticationFailed = 3,
        ApplicationServerNotFound = 4,
        ApplicationServerNotFoundViaProxy = 5,
        UntrustedServer = 6,
        InvalidURI = 7,
        UnknownError = 8
    }

    public enum PreparationStatus
    {
        READY = 0,
        PENDING = 1,
        NOTEXIST = 2,
        ERROR = 3
    }

    public enum ProxyType
    {
        None = 0,
        AutoDetect = 1,
        Explicit = 2
    }

    public enum RequestMethod
    {
        POST = 0,
        GET = 1,
        DELETE = 2
    }

    public enum RestartStatus
    {
        Success = 0,
        Failure = 1,
        Pending = 2,
        NetworkFailure = 3,
        PartialFailure = 4
    }

    /// <summary>
    /// Receives an upload percentage as an int; the signature itself sets no range for it.
    /// </summary>
    public delegate void UploadProcessDlgt(int percentage);
}
