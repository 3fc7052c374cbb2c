// Stand-in for the Word object model (Microsoft.Office.Interop.Word), not the real interop
// assembly: the interfaces and delegates this project calls, and *Class fakes with Raise*
// methods through which a host plays the user.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_WindowBeforeRightClickEventHandler(Selection Sel, ref bool Cancel);
    public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler(Selection Sel);

    public interface _Application
    {
        string Version { get; }
        Document ActiveDocument { get; }
    }

    public interface ApplicationEvents4_Event
    {
        event ApplicationEvents4_WindowBeforeRightClickEventHandler WindowBeforeRightClick;
        event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;
    }

    public interface Application : _Application, ApplicationEvents4_Event
    {
    }

    public interface Document
    {
        Application Application { get; }
        string FullName { get; }
    }

    public interface Selection
    {
        Hyperlinks Hyperlinks { get; }
    }

    public interface Hyperlinks
    {
        int Count { get; }
    }

    public class ApplicationClass : Application
    {
        public event ApplicationEvents4_WindowBeforeRightClickEventHandler WindowBeforeRightClick;
        public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;

        public string Version { get; set; }
        public Document ActiveDocument { get; set; }

        /// <summary>Host side: the user right-clicks the selection. Returns true when a handler cancelled the menu.</summary>
        public bool RaiseWindowBeforeRightClick(Selection selection)
        {
            bool cancel = false;
            WindowBeforeRightClick?.Invoke(selection, ref cancel);
            return cancel;
        }

        /// <summary>Host side: the user moves the selection.</summary>
        public void RaiseWindowSelectionChange(Selection selection)
        {
            WindowSelectionChange?.Invoke(selection);
        }
    }

    public class DocumentClass : Document
    {
        public DocumentClass(Application application)
        {
            Application = application;
        }

        public Application Application { get; private set; }
        public string FullName { get; set; }
    }

    public class SelectionClass : Selection
    {
        /// <summary>Addresses of the hyperlinks inside the selected range.</summary>
        public List<string> HyperlinkAddresses { get; } = new List<string>();

        public Hyperlinks Hyperlinks { get { return new HyperlinksClass(HyperlinkAddresses); } }
    }

    public class HyperlinksClass : Hyperlinks
    {
        private readonly IList<string> m_Addresses;

        public HyperlinksClass(IList<string> addresses)
        {
            m_Addresses = addresses;
        }

        public int Count { get { return m_Addresses.Count; } }
    }
}
