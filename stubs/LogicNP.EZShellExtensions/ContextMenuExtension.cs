// Stand-in for LogicNP EZShellExtensions (not served by NuGet): the base class of a context-menu
// extension. Explorer's part is played by the Host* methods (the example and tests call them):
// initialise with a selection, ask for the menu, execute a verb. RegisterExtension writes the
// context-menu handler keys of each target type under the hive the type names.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LogicNP.EZShellExtensions
{
    public abstract class ContextMenuExtension
    {
        private ShellMenu m_HostMenu;

        protected virtual bool OnInitialize()
        {
            return true;
        }

        protected virtual bool OnInitializeEx(Interop.IOleDataObject dataObject)
        {
            return true;
        }

        protected virtual void OnGetMenuItems(GetMenuitemsEventArgs e)
        {
        }

        protected virtual bool OnExecuteMenuItem(ExecuteItemEventArgs e)
        {
            return false;
        }

        /// <summary>Explorer's first step: hand the extension the selected paths.</summary>
        public bool HostInitialize(params string[] paths)
        {
            return OnInitialize() && OnInitializeEx(new HostDataObject(paths));
        }

        /// <summary>Explorer's second step: the root menu the extension added its items to.</summary>
        public ShellMenu HostGetMenu(ShellExecuteFlags flags)
        {
            m_HostMenu = new ShellMenu();
            OnGetMenuItems(new GetMenuitemsEventArgs(m_HostMenu, flags));
            return m_HostMenu;
        }

        /// <summary>Explorer's last step: the user chose the item with this verb in the last menu.</summary>
        public bool HostExecute(string verb)
        {
            ShellMenuItem item = m_HostMenu == null ? null : Find(m_HostMenu, verb);
            if (item == null)
            {
                throw new ArgumentException("No menu item with verb " + verb, nameof(verb));
            }
            return OnExecuteMenuItem(new ExecuteItemEventArgs(item));
        }

        private static ShellMenuItem Find(ShellMenu menu, string verb)
        {
            foreach (ShellMenuItem item in menu.Items)
            {
                ShellMenuItem found = item.Verb == verb ? item : item.HasSubMenu ? Find(item.SubMenu, verb) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Writes Software\Classes\&lt;target&gt;\shellex\ContextMenuHandlers\&lt;key name&gt; = {CLSID}
        /// for each TargetExtension of the type, under its RegistryHive (HKCU when it names none).
        /// </summary>
        public static void RegisterExtension(Type t)
        {
            string clsid = t.GUID.ToString("B").ToUpperInvariant();
            using (RegistryKey root = OpenHive(t))
            {
                foreach (string handlerKey in HandlerKeys(t))
                {
                    using (RegistryKey key = root.CreateSubKey(handlerKey))
                    {
                        key.SetValue(null, clsid);
                    }
                }
            }
        }

        public static void UnRegisterExtension(Type t)
        {
            using (RegistryKey root = OpenHive(t))
            {
                foreach (string handlerKey in HandlerKeys(t))
                {
                    root.DeleteSubKeyTree(handlerKey, false);
                }
            }
        }

        private static RegistryKey OpenHive(Type t)
        {
            RegistryHiveAttribute hive = (RegistryHiveAttribute)Attribute.GetCustomAttribute(t, typeof(RegistryHiveAttribute));
            return RegistryKey.OpenBaseKey(hive == null ? RegistryHive.CurrentUser : hive.Hive, RegistryView.Default);
        }

        private static string[] HandlerKeys(Type t)
        {
            RegistryKeyNameAttribute name = (RegistryKeyNameAttribute)Attribute.GetCustomAttribute(t, typeof(RegistryKeyNameAttribute));
            string keyName = name == null ? t.Name : name.KeyName;
            return Attribute.GetCustomAttributes(t, typeof(TargetExtensionAttribute))
                .Cast<TargetExtensionAttribute>()
                .Select(a => @"Software\Classes\" + a.Extension + @"\shellex\ContextMenuHandlers\" + keyName)
                .ToArray();
        }
    }
}
