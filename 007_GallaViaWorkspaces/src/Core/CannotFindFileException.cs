namespace GallaVia.Workspaces.Core
{
    /// <summary>
    /// The exception to be thrown while we try to access file but there is an error for some reason
    /// (i.e could not find a file or missing accesss permissions)
    /// </summary>
    public class CannotFindFileException : BaseException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CannotFindFileException"/> class.
        /// </summary>
        public CannotFindFileException()
        {
        }

        /// <summary>
        /// Gets the unique code of the exception type.
        /// </summary>
        /// <remarks>This is an integer code that specifies the exception type, where each type has a unique code.
        /// The code for CannotFindFileException is 1005.</remarks>
        public override int Code => 1005;
    }
}
