namespace GallaVia.Workspaces.Core
{
    /// <summary>
    /// Exception to represent that a file download has stopped due to lock issues
    /// </summary>
    public class DownloadInterruptedException : BaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DownloadInterruptedException"/> class.
        /// </summary>
        public DownloadInterruptedException()
        {
        }

        /// <summary>
        /// Gets the unique code of the exception type
        /// </summary>
        /// <remarks>This is an integer code that specifies the exception type, where each type has a unique code.
        /// The code for DownloadInterruptedException is 1004.</remarks>
        public override int Code => 1004;
    }
}
