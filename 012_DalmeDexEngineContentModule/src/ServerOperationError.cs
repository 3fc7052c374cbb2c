using System;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// A failed operation of the upload side (create, upload, rename, move or delete on the
    /// server) for one local path. The message and the suggested fix come from
    /// SyncErrorUtils.ExtractErrorDetails, worked out on first read.
    /// </summary>
    public class ServerOperationError : ISyncError
    {
        private string m_FullErrorHTML;
        private SuggestedSolutionType m_SuggestedSolution;
        private string m_SuggestedSolutionString;
        private string m_Item;

        public ServerOperationError(string path, OperationType action, Exception error = null, string roomName = null)
        {
            FullPath = path;
            Action = action;
            InternalError = error;
            RoomName = roomName;
            Unread = true;
        }

        public string FullPath { get; set; }

        public OperationType Action { get; private set; }

        public Exception InternalError { get; private set; }

        public string RoomName { get; private set; }

        public bool Unread { get; set; }

        public virtual string ErrorType
        {
            get { return Properties.Resources.UploadFailedText; }
        }

        public string Item
        {
            get
            {
                if (m_Item == null)
                {
                    m_Item = SyncErrorUtils.GetItemToken(FullPath, Action, InternalError);
                }
                return m_Item;
            }
        }

        public string FullErrorHTML
        {
            get
            {
                ExtractDetails();
                return m_FullErrorHTML;
            }
        }

        public SuggestedSolutionType SuggestedSolution
        {
            get
            {
                ExtractDetails();
                return m_SuggestedSolution;
            }
        }

        public string SuggestedSolutionString
        {
            get
            {
                ExtractDetails();
                return m_SuggestedSolutionString;
            }
        }

        /// <summary>
        /// The key under which the error handler counts and stores this error: the action and the
        /// path, ignoring case.
        /// </summary>
        internal string Key
        {
            get { return Action + "|" + (FullPath ?? string.Empty).ToLowerInvariant(); }
        }

        private void ExtractDetails()
        {
            if (m_FullErrorHTML != null)
            {
                return;
            }
            SuggestedSolutionType solution;
            string solutionString;
            m_FullErrorHTML = SyncErrorUtils.ExtractErrorDetails(this, out solution, out solutionString);
            m_SuggestedSolution = solution;
            m_SuggestedSolutionString = solutionString;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} failed: {2}", Action, FullPath,
                InternalError == null ? "no error details" : InternalError.Message);
        }
    }

    /// <summary>
    /// A failed download (of a document, its annotations or a workspace's listing) for one local
    /// path.
    /// </summary>
    public class SyncError : ServerOperationError
    {
        private readonly bool m_IsDownload;

        public SyncError(string path, Exception error, OperationType action, bool isDownload)
            : base(path, action, error)
        {
            m_IsDownload = isDownload;
        }

        public override string ErrorType
        {
            get { return m_IsDownload ? Properties.Resources.DownloadFailedText : Properties.Resources.UploadFailedText; }
        }
    }
}
