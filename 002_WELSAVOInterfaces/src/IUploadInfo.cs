namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Marker for every kind of upload description handed to the upload queue.
    /// </summary>
    public interface IUploadInfo
    {
    }
}
