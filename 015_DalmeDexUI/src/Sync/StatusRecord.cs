using System.ComponentModel;
using System.Drawing;
using System.IO;
using DalmeDex.UI.Properties;

namespace DalmeDex.UI.Sync
{
    public enum SyncOperationStatus
    {
        Pending,
        InProgress,
        Completed,
        Failed
    }

    /// <summary>
    /// One queued download or upload as the status window lists it (FileIcon, Name, Size, Status
    /// are bound to its columns). Setting OperationStatus also sets the Status text.
    /// </summary>
    public class StatusRecord : INotifyPropertyChanged
    {
        private SyncOperationStatus m_OperationStatus;
        private string m_Status;

        public event PropertyChangedEventHandler PropertyChanged;

        public StatusRecord(string name, string fullPath, SyncOperationStatus status, ulong sizeInBytes, string id)
        {
            Name = name;
            FullPath = fullPath;
            SizeInBytes = sizeInBytes;
            ID = id;
            OperationStatus = status;
        }

        public string Name { get; private set; }

        public string FullPath { get; private set; }

        public ulong SizeInBytes { get; private set; }

        public string ID { get; private set; }

        /// <summary>
        /// The row's tooltip: the full local path.
        /// </summary>
        public string ToolTip
        {
            get { return FullPath; }
        }

        /// <summary>
        /// The size as the grid shows it, in KB rounded up (e.g. 1 byte shows "1 KB").
        /// </summary>
        public string Size
        {
            get { return string.Format("{0:N0} KB", (SizeInBytes + 1023) / 1024); }
        }

        public Image FileIcon
        {
            get
            {
                try
                {
                    return FileIconLoader.GetFileIcon(FullPath, false).ToBitmap();
                }
                catch (System.Exception)
                {
                    return Resources.Transparent;
                }
            }
        }

        public SyncOperationStatus OperationStatus
        {
            get { return m_OperationStatus; }
            set
            {
                m_OperationStatus = value;
                Status = StatusToString(value);
            }
        }

        public string Status
        {
            get { return m_Status; }
            set
            {
                m_Status = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Status"));
                }
            }
        }

        public StatusRecord Clone()
        {
            var copy = new StatusRecord(Name, FullPath, m_OperationStatus, SizeInBytes, ID);
            copy.m_Status = m_Status;
            return copy;
        }

        private static string StatusToString(SyncOperationStatus status)
        {
            switch (status)
            {
                case SyncOperationStatus.InProgress:
                    return Resources.StatusInProgressText;
                case SyncOperationStatus.Completed:
                    return Resources.CompletedText;
                case SyncOperationStatus.Failed:
                    return Resources.StatusFailedText;
                default:
                    return Resources.StatusPendingText;
            }
        }
    }
}
