using System.Collections.Generic;
using System.IO;

namespace GallaVia.Workspaces.Core
{
    /// <summary>
    /// Content disposition info for MIME multipart body part.
    /// </summary>
    public class FormDataContentDisposition
    {
        private string fileName;

        private string name;

        /// <summary>
        /// -1 means the size is unknown; only the FileInfo constructor or a parsed size attribute
        /// replaces it.
        /// </summary>
        private long size = -1;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormDataContentDisposition"/> class from <see cref="FileInfo"/>.
        /// </summary>
        /// <param name="file">The file.</param>
        public FormDataContentDisposition(FileInfo file)
        {
            if (file != null)
            {
                // The part name and the file name are both taken from the file's name.
                fileName = name = file.Name;
                size = file.Length;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormDataContentDisposition"/> class from file name and document name.
        /// </summary>
        /// <param name="documentName">Document name.</param>
        /// <param name="fileName">The file name.</param>
        public FormDataContentDisposition(string documentName, string fileName)
        {
            // documentName is not used; the name is taken from fileName. With a null fileName both
            // names stay null.
            if (fileName != null)
            {
                this.fileName = name = fileName;
                size = -1;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormDataContentDisposition"/> class from "Content_Disposition" header.
        /// </summary>
        /// <param name="header">The "Content_Disposition" header.</param>
        public FormDataContentDisposition(string header)
        {
            // A null header throws here.
            var keyValues = new List<string>(header.Split(';'));
            // The first segment is the disposition type (e.g. "form-data"), not a key=value pair,
            // so it is dropped.
            keyValues.RemoveAt(0);
            foreach (var keyValue in keyValues)
            {
                var splitValues = keyValue.Trim().Split('=');
                // Pairs whose value itself contains '=' split into more than two parts and are
                // skipped.
                if (splitValues.Length == 2)
                {
                    // Any quote inside the value also becomes a space; only leading and trailing
                    // spaces are trimmed.
                    var value = splitValues[1].Replace('"', ' ').Trim();
                    // Keys are compared after the segment is trimmed, so a space after the
                    // semicolon is allowed.
                    if ("name".Equals(splitValues[0], System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        name = value;
                    }
                    else if ("filename".Equals(splitValues[0], System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        fileName = value;
                    }
                    else if ("size".Equals(splitValues[0], System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        // On a failed parse TryParse sets size to 0, not -1.
                        long.TryParse(value, out size);
                    }
                }
            }
        }

        public string GetFileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }
}
