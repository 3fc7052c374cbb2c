using System;
using System.Linq;

namespace WELSAVO.HTTP.JSON
{
    /// <summary>
    /// A representation of a request for files within a folder.
    /// </summary>
    public class FolderRequest : BaseJsonMessage
    {
        /// <summary>
        /// Gets/Sets the path relative to the configured http root directory in 
        /// the http configuration.
        /// </summary>
        public String path { get; set; }

        /// <summary>
        /// Constructs a new FolderRequest object.
        /// </summary>
        /// <param name="relativePath">Relative path to request files from.</param>
        public FolderRequest(String relativePath)
        {
            // The path is stored exactly as given, with no trimming, validation or check against
            // the root; null is kept as null.
            path = relativePath;
        }
    }
}
