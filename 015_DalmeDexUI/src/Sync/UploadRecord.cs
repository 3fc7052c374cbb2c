/*
 * Holds one upload row for data binding: a name, an ID, an upload status, its display text and a
 * Button image. Setting UploadStatus rewrites Status through its setter, which raises
 * PropertyChanged; Name and Button raise it too, while ID does not.
 */
using System.ComponentModel;
using System.Drawing;
using WELSAVO.Interfaces;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Sync {
  public class UploadRecord : INotifyPropertyChanged {
    private UploadStatus m_UploadStatus;
    private string m_Status;
    private string m_Name;
    private Image m_Button;

    public event PropertyChangedEventHandler PropertyChanged;

    private void NotifyPropertyChanged(string name) {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// Notifications raised here reach no handler, since none can be attached before the
    /// constructor returns.
    /// </summary>
    public UploadRecord(string name, string id, UploadStatus status)  {
      Name = name;
      ID = id;
      UploadStatus = status;
    }

    public UploadStatus UploadStatus
    {
      get { return m_UploadStatus; }
      set {
        m_UploadStatus = value;
        // Goes through the Status setter so bound views see the new text; UploadStatus itself
        // raises no PropertyChanged.
        Status = StatusToString(m_UploadStatus);
      }
    }

    public string Status {
      get { return m_Status; }
      set { m_Status = value; NotifyPropertyChanged("Status"); }
    }

    /// <summary>
    /// The constructor does not set Button, so it stays null until assigned.
    /// </summary>
    public Image Button {
      get { return m_Button; }
      set { m_Button = value; NotifyPropertyChanged("Button"); }
    }

    public string Name {
      get { return m_Name; }
      set { m_Name = value; NotifyPropertyChanged("Name"); }
    }

    public string ID { get; set; }

    /// <summary>
    /// Static and public, so callers can get the same display text for a status without a record.
    /// </summary>
    public static string StatusToString(UploadStatus status)
    {
      switch (status) {
        case UploadStatus.AfterConversionBeforeSubmit:
          return Resources.AfterConversionBeforeSubmitText;
        case UploadStatus.AlreadyExists:
          return Resources.AlreadyExistsText;
        case UploadStatus.Canceled:
          return Resources.CanceledText;
        case UploadStatus.Completed:
          return Resources.CompletedText;
        case UploadStatus.ConversionFailed:
          return Resources.ConversionFailedText;
        case UploadStatus.Converting:
          return Resources.ConvertingText;
        case UploadStatus.NetworkError:
          return Resources.NetworkErrorText;
        case UploadStatus.Uploading:
          return Resources.UploadingText;
        default:
          // Statuses not listed fall back to the enum member's name rather than text from the
          // resources.
          return status.ToString();
      }
    }
  }
}
