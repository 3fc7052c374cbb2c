// Stand-in for Outlook itself: settable *Class objects behind the interop interfaces of this
// stand-in (Interfaces.cs), with Raise*/Open* methods through which a test or example plays the
// user and the Outlook application. Not Outlook's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AddinExpress.MSO;

namespace Microsoft.Office.Interop.Outlook
{
    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            Session = new NameSpaceClass();
        }

        public ExplorerClass CurrentExplorer { get; set; }
        public InspectorClass CurrentInspector { get; set; }

        public object ActiveWindow()
        {
            return (object)CurrentInspector ?? CurrentExplorer;
        }

        public Explorer ActiveExplorer()
        {
            return CurrentExplorer;
        }

        public Inspector ActiveInspector()
        {
            return CurrentInspector;
        }

        public ExplorersClass ExplorersCollection { get; } = new ExplorersClass();
        public InspectorsClass InspectorsCollection { get; } = new InspectorsClass();
        public Explorers Explorers { get { return ExplorersCollection; } }
        public Inspectors Inspectors { get { return InspectorsCollection; } }
        public NameSpace Session { get; set; }

        /// <summary>Host side: opens a main window, which becomes the active window.</summary>
        public ExplorerClass OpenExplorer(ExplorerClass explorer)
        {
            CurrentExplorer = explorer;
            ExplorersCollection.RaiseNewExplorer(explorer);
            return explorer;
        }

        /// <summary>Host side: opens an item window (e.g. a compose window), which becomes the active window.</summary>
        public InspectorClass OpenInspector(InspectorClass inspector)
        {
            CurrentInspector = inspector;
            inspector.Closed += () => { if (CurrentInspector == inspector) CurrentInspector = null; };
            InspectorsCollection.RaiseNewInspector(inspector);
            inspector.RaiseActivate();
            return inspector;
        }
    }

    public class NameSpaceClass : NameSpace
    {
        public string CurrentProfileName { get; set; } = "Outlook";
    }

    public class ExplorersClass : Explorers
    {
        public event ExplorersEvents_NewExplorerEventHandler NewExplorer;

        public void RaiseNewExplorer(Explorer explorer)
        {
            NewExplorer?.Invoke(explorer);
        }
    }

    public class InspectorsClass : Inspectors
    {
        public event InspectorsEvents_NewInspectorEventHandler NewInspector;

        public void RaiseNewInspector(Inspector inspector)
        {
            NewInspector?.Invoke(inspector);
        }
    }

    public abstract class WindowClass : IOLEWindow
    {
        private static int s_NextHandle = 0x1000;

        public IntPtr Handle { get; set; } = new IntPtr(System.Threading.Interlocked.Increment(ref s_NextHandle));
        public int Width { get; set; } = 1000;
        public int Height { get; set; } = 700;
        public int Top { get; set; }
        public int Left { get; set; }

        public void GetWindow(out IntPtr phwnd)
        {
            phwnd = Handle;
        }
    }

    public class ExplorerClass : WindowClass, Explorer
    {
        public SelectionClass SelectedItems { get; } = new SelectionClass();
        public Selection Selection { get { return SelectedItems; } }

        public event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;

        /// <summary>The mail being composed inline in the reading pane, or null.</summary>
        public object ActiveInlineResponse { get; private set; }
        public object ActiveInlineResponseWordEditor { get; private set; }

        public event ExplorerEvents_10_InlineResponseEventHandler InlineResponse;
        public event ExplorerEvents_10_InlineResponseCloseEventHandler InlineResponseClose;

        /// <summary>Host side: the user selects items in the list.</summary>
        public void Select(params object[] items)
        {
            SelectedItems.Items.Clear();
            SelectedItems.Items.AddRange(items);
            SelectionChange?.Invoke();
        }

        /// <summary>Host side: the user starts an inline reply.</summary>
        public void OpenInlineResponse(MailItem item, object wordEditor)
        {
            ActiveInlineResponse = item;
            ActiveInlineResponseWordEditor = wordEditor;
            InlineResponse?.Invoke(item);
        }

        /// <summary>Discards the inline reply and closes it.</summary>
        public void CloseInlineResponse()
        {
            ActiveInlineResponse = null;
            ActiveInlineResponseWordEditor = null;
            InlineResponseClose?.Invoke();
        }
    }

    public class SelectionClass : Selection
    {
        public List<object> Items { get; } = new List<object>();

        public int Count { get { return Items.Count; } }

        public object this[object Index] { get { return Items[Convert.ToInt32(Index) - 1]; } }
    }

    public class InspectorClass : WindowClass, Inspector
    {
        public InspectorClass(object item)
        {
            CurrentItem = item;
            var mail = item as MailItemClass;
            if (mail != null)
            {
                mail.Inspector = this;
            }
        }

        public object CurrentItem { get; private set; }
        public object WordEditor { get; set; }
        public bool IsClosed { get; private set; }

        public event InspectorEvents_10_ActivateEventHandler Activate;
        public event InspectorEvents_10_CloseEventHandler Close;
        internal event Action Closed;

        public void RaiseActivate()
        {
            Activate?.Invoke();
        }

        /// <summary>Closes the window.</summary>
        public void RaiseClose()
        {
            if (IsClosed)
            {
                return;
            }
            IsClosed = true;
            Close?.Invoke();
            Closed?.Invoke();
        }
    }

    public class MailItemClass : MailItem
    {
        public string EntryID { get; private set; }
        public string Subject { get; set; }
        public string HTMLBody { get; set; } = "<html><body></body></html>";
        /// <summary>Recipients as typed: display names or SMTP addresses.</summary>
        public List<string> Recipients { get; } = new List<string>();
        public bool Sent { get; private set; }
        public int SaveCount { get; private set; }

        public AttachmentsClass AttachmentItems { get; } = new AttachmentsClass();
        public Attachments Attachments { get { return AttachmentItems; } }
        public Account SendUsingAccount { get; set; }
        public UserPropertiesClass UserPropertyItems { get; } = new UserPropertiesClass();
        public UserProperties UserProperties { get { return UserPropertyItems; } }
        public Inspector Inspector { get; set; }
        public Inspector GetInspector { get { return Inspector; } }

        public event ItemEvents_10_SendEventHandler Send;

        /// <summary>Stores the item; the store gives it an EntryID on its first save.</summary>
        public void Save()
        {
            if (EntryID == null)
            {
                EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            }
            SaveCount++;
        }

        /// <summary>
        /// Host side: the user presses Send. Handlers may cancel; otherwise Outlook sends the item.
        /// Returns true when the item was sent.
        /// </summary>
        public bool RaiseSend()
        {
            bool cancel = false;
            var handler = Send;
            if (handler != null)
            {
                foreach (ItemEvents_10_SendEventHandler h in handler.GetInvocationList())
                {
                    h(ref cancel);
                }
            }
            if (!cancel)
            {
                Save();
                Sent = true;
            }
            return !cancel;
        }
    }

    public class AttachmentsClass : Attachments
    {
        /// <summary>Largest file Outlook attaches by value; bigger ones are refused with a COMException.</summary>
        public long MaxAttachmentSize { get; set; } = 20L * 1024 * 1024;

        public List<AttachmentClass> Items { get; } = new List<AttachmentClass>();

        public int Count { get { return Items.Count; } }

        public Attachment Add(object Source, object Type)
        {
            var path = (string)Source;
            var size = new FileInfo(path).Length;
            if (size > MaxAttachmentSize)
            {
                throw new COMException("The file " + Path.GetFileName(path) + " is larger than the attachment size limit");
            }
            var attachment = new AttachmentClass(path, Type == null ? OlAttachmentType.olByValue : (OlAttachmentType)Type);
            Items.Add(attachment);
            return attachment;
        }
    }

    public class AttachmentClass : Attachment
    {
        public AttachmentClass(string path, OlAttachmentType type)
        {
            PathName = path;
            FileName = Path.GetFileName(path);
            DisplayName = FileName;
            Type = type;
            // Attached by value: the item keeps its own copy of the content.
            Content = File.ReadAllBytes(path);
        }

        public string FileName { get; private set; }
        public string DisplayName { get; set; }
        public string PathName { get; private set; }
        public OlAttachmentType Type { get; private set; }
        public byte[] Content { get; private set; }
    }

    public class AccountClass : Account
    {
        public string DisplayName { get; set; }
        public string SmtpAddress { get; set; }
    }

    public class UserPropertiesClass : UserProperties
    {
        private readonly List<UserPropertyClass> m_Items = new List<UserPropertyClass>();

        public int Count { get { return m_Items.Count; } }

        public UserProperty Find(string Name, object Custom = null)
        {
            return m_Items.FirstOrDefault(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            var property = new UserPropertyClass(Name, Type);
            m_Items.Add(property);
            return property;
        }
    }

    public class UserPropertyClass : UserProperty
    {
        public UserPropertyClass(string name, OlUserPropertyType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }
        public OlUserPropertyType Type { get; private set; }
        public object Value { get; set; }
    }
}
