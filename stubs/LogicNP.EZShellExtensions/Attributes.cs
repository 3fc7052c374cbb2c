// Stand-in for LogicNP EZShellExtensions (not served by NuGet): the registration attributes that
// 011's extensions carry. RegisterExtension reads them.
using System;
using Microsoft.Win32;

namespace LogicNP.EZShellExtensions
{
    /// <summary>The registry hive the extension registers under.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RegistryHiveAttribute : Attribute
    {
        public RegistryHiveAttribute(RegistryHive hive)
        {
            Hive = hive;
        }

        public RegistryHive Hive { get; private set; }
    }

    /// <summary>A file type (extension, ProgID, "*", "Directory") the extension is registered for.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class TargetExtensionAttribute : Attribute
    {
        public TargetExtensionAttribute(string extension)
        {
            Extension = extension;
            DefaultContextMenu = true;
        }

        public TargetExtensionAttribute(string extension, bool defaultContextMenu)
        {
            Extension = extension;
            DefaultContextMenu = defaultContextMenu;
        }

        public string Extension { get; private set; }

        public bool DefaultContextMenu { get; set; }
    }

    /// <summary>The name of the handler key written under each target type.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RegistryKeyNameAttribute : Attribute
    {
        public RegistryKeyNameAttribute(string keyName)
        {
            KeyName = keyName;
        }

        public string KeyName { get; private set; }
    }
}
