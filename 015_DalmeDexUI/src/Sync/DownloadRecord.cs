/*
 * Holds one download row for data binding: a name, an ID and a download status that is also kept
 * as display text. Setting DownloadStatus rewrites Status, and that raises PropertyChanged, so a
 * bound view refreshes the text.
 */
using System.ComponentModel;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.UI.Sync {
  class DownloadRecord : INotifyPropertyChanged
  {
    private DownloadStatus m_DownloadStatus;
    private string m_Status;
    private string m_Name;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged only when a handler is attached; with no subscribers nothing happens.
    /// </summary>
    private void NotifyPropertyChanged(string name)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    public DownloadRecord(string name, string id, DownloadStatus status)
    {
      Name = name;
      ID = id;
      DownloadStatus = status;
    }

    public DownloadStatus DownloadStatus
    {
      get { return m_DownloadStatus; }
      set {
        m_DownloadStatus = value;
        // Goes through the Status setter so the text change is announced; DownloadStatus itself
        // raises no PropertyChanged.
        Status = StatusToString(m_DownloadStatus);
      }
    }

    public string Status {
      get { return m_Status; }
      set { m_Status = value; NotifyPropertyChanged("Status"); }
    }

    public string Name {
      get { return m_Name; }
      set { m_Name = value; NotifyPropertyChanged("Name"); }
    }

    /// <summary>
    /// Unlike Name and Status, ID raises no change notification.
    /// </summary>
    public string ID { get; set; }

    private static string StatusToString(DownloadStatus status)
    {
      switch (status) {
        case DownloadStatus.Success:
          return "Downloaded";
        case DownloadStatus.Failed:
          return "Failed";
        case DownloadStatus.InProgress:
          return "In Progress";
        case DownloadStatus.ViewOnline:
          return "View online";
        // Any status other than the four listed maps to an empty string, not to its name.
        default:
          return string.Empty;
      }
    }
  }
}
