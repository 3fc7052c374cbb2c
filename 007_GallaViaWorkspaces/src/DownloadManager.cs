namespace GallaVia.Workspaces
{
    /// <summary>
    /// Handed out by ApiSession.GetDownloadManager for the session it belongs to. Documents are
    /// downloaded through the Files resource of that session.
    /// </summary>
    public class DownloadManager
    {
        private ApiSession m_Session;

        internal DownloadManager(ApiSession session)
        {
            m_Session = session;
        }
    }
}
