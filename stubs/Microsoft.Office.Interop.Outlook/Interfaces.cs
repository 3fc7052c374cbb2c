// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook), not the real interop
// assembly: only the interfaces, members and delegates that this project calls.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlAttachmentType
    {
        olByValue = 1
    }

    public enum OlUserPropertyType
    {
        olText = 1,
        olYesNo = 6
    }

    public delegate void ExplorersEvents_NewExplorerEventHandler(Explorer Explorer);
    public delegate void InspectorsEvents_NewInspectorEventHandler(Inspector Inspector);
    public delegate void ExplorerEvents_10_SelectionChangeEventHandler();
    public delegate void ExplorerEvents_10_InlineResponseEventHandler(object Item);
    public delegate void ExplorerEvents_10_InlineResponseCloseEventHandler();
    public delegate void InspectorEvents_10_ActivateEventHandler();
    public delegate void InspectorEvents_10_CloseEventHandler();
    public delegate void ItemEvents_10_SendEventHandler(ref bool Cancel);

    public interface _Application
    {
        /// <summary>The explorer or inspector window that has the focus, or null.</summary>
        object ActiveWindow();
        Explorer ActiveExplorer();
        Inspector ActiveInspector();
        Explorers Explorers { get; }
        Inspectors Inspectors { get; }
        NameSpace Session { get; }
    }

    public interface Application : _Application
    {
    }

    /// <summary>The MAPI session of the profile.</summary>
    public interface NameSpace
    {
        string CurrentProfileName { get; }
    }

    public interface Explorers
    {
        event ExplorersEvents_NewExplorerEventHandler NewExplorer;
    }

    public interface Inspectors
    {
        event InspectorsEvents_NewInspectorEventHandler NewInspector;
    }

    public interface _Explorer
    {
        Selection Selection { get; }
        int Width { get; }
        int Height { get; }
        int Top { get; }
        int Left { get; }
    }

    public interface ExplorerEvents_10_Event
    {
        event ExplorerEvents_10_SelectionChangeEventHandler SelectionChange;
    }

    public interface Explorer : _Explorer, ExplorerEvents_10_Event
    {
    }

    public interface Selection
    {
        int Count { get; }
        /// <summary>Items are numbered from 1.</summary>
        object this[object Index] { get; }
    }

    public interface _Inspector
    {
        object CurrentItem { get; }
        object WordEditor { get; }
        int Width { get; }
        int Height { get; }
        int Top { get; }
        int Left { get; }
    }

    public interface InspectorEvents_10_Event
    {
        event InspectorEvents_10_ActivateEventHandler Activate;
        event InspectorEvents_10_CloseEventHandler Close;
    }

    public interface Inspector : _Inspector, InspectorEvents_10_Event
    {
    }

    public interface _MailItem
    {
        bool Sent { get; }
        Attachments Attachments { get; }
        Account SendUsingAccount { get; set; }
        UserProperties UserProperties { get; }
        /// <summary>The inspector showing this item (read late-bound by callers).</summary>
        Inspector GetInspector { get; }
        void Save();
    }

    public interface ItemEvents_10_Event
    {
        event ItemEvents_10_SendEventHandler Send;
    }

    public interface MailItem : _MailItem, ItemEvents_10_Event
    {
    }

    public interface Attachments
    {
        int Count { get; }
        Attachment Add(object Source, object Type);
    }

    public interface Attachment
    {
        string FileName { get; }
        string DisplayName { get; }
        string PathName { get; }
        OlAttachmentType Type { get; }
    }

    public interface Account
    {
        string DisplayName { get; }
        string SmtpAddress { get; }
    }

    public interface UserProperties
    {
        int Count { get; }
        UserProperty Find(string Name, object Custom = null);
        UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null);
    }

    public interface UserProperty
    {
        string Name { get; }
        OlUserPropertyType Type { get; }
        object Value { get; set; }
    }
}
