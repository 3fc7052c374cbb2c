// Stand-in for LogicNP EZShellExtensions (not served by NuGet): the menu an extension fills in
// OnGetMenuItems and the event arguments Explorer passes. A plain in-memory tree the host reads.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LogicNP.EZShellExtensions
{
    [Flags]
    public enum ShellExecuteFlags : uint
    {
        NORMAL = 0,
        DEFAULTONLY = 0x1,
        VERBSONLY = 0x2,
        EXPLORE = 0x4,
        NOVERBS = 0x8,
        CANRENAME = 0x10,
        NODEFAULT = 0x20,
        INCLUDESTATIC = 0x40,
        EXTENDEDVERBS = 0x100,
        /// <summary>The menu shown after a right-button drag.</summary>
        DRAG = 0x80000000
    }

    public class ShellMenu
    {
        private static int s_NextId = 1;
        private readonly List<ShellMenuItem> m_Items = new List<ShellMenuItem>();

        public int ItemCount => m_Items.Count;

        /// <summary>For the host: the items in menu order.</summary>
        public IReadOnlyList<ShellMenuItem> Items => m_Items;

        public ShellMenuItem AddItem(string caption, string verb, string helpString)
        {
            return InsertItem(caption, verb, helpString, m_Items.Count);
        }

        public ShellMenuItem InsertItem(string caption, string verb, string helpString, int index)
        {
            ShellMenuItem item = new ShellMenuItem(s_NextId++, caption, verb, helpString);
            m_Items.Insert(Math.Max(0, Math.Min(index, m_Items.Count)), item);
            return item;
        }

        /// <summary>The position of the item with that ID; -1 when it is not in this menu.</summary>
        public int GetIndexFromID(int id)
        {
            return m_Items.FindIndex(i => i.ID == id);
        }

        public void RemoveItem(int index)
        {
            m_Items.RemoveAt(index);
        }
    }

    public class ShellMenuItem
    {
        private ShellMenu m_SubMenu;

        internal ShellMenuItem(int id, string caption, string verb, string helpString)
        {
            ID = id;
            Caption = caption;
            Verb = verb;
            HelpString = helpString;
            Enabled = true;
        }

        public int ID { get; private set; }

        public string Caption { get; set; }

        public string Verb { get; set; }

        public string HelpString { get; set; }

        public bool Enabled { get; set; }

        public bool HasSubMenu { get; set; }

        public ShellMenu SubMenu => m_SubMenu ?? (m_SubMenu = new ShellMenu());

        public Bitmap Bitmap { get; private set; }

        public void SetBitmap(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }
    }

    public class GetMenuitemsEventArgs : EventArgs
    {
        public GetMenuitemsEventArgs(ShellMenu menu, ShellExecuteFlags flags)
        {
            Menu = menu;
            Flags = flags;
        }

        public ShellMenu Menu { get; private set; }

        public ShellExecuteFlags Flags { get; private set; }
    }

    public class ExecuteItemEventArgs : EventArgs
    {
        public ExecuteItemEventArgs(ShellMenuItem menuItem)
        {
            MenuItem = menuItem;
        }

        public ShellMenuItem MenuItem { get; private set; }
    }
}
