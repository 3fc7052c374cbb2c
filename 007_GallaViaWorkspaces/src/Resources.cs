namespace GallaVia.Workspaces
{
    /// <summary>
    /// Texts of this library.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Appended to a document name on an upload conflict, with the escaped e-mail address of
        /// the user; UploadManager strips it again from " - Conflicted (" on.
        /// </summary>
        internal static string ConflictText
        {
            get { return " - Conflicted ({0})"; }
        }
    }
}
