using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace LeanManagedUtils.Tests
{
    /// <summary>
    /// Values and keys a test writes in (Mono's) registry, removed again on Dispose; keys that
    /// were there before are left alone.
    /// </summary>
    internal sealed class RegistryScratch : IDisposable
    {
        private readonly List<Action> m_undo = new List<Action>();

        public static RegistryKey Root(RegistryHive hive)
        {
            return RegistryKey.OpenBaseKey(hive, RegistryView.Default);
        }

        public void SetValue(RegistryHive hive, string subKey, string name, object value)
        {
            CreateKey(hive, subKey);
            using (RegistryKey key = Root(hive).OpenSubKey(subKey, true))
            {
                bool existed = key.GetValue(name) != null;
                key.SetValue(name, value);
                if (!existed)
                {
                    m_undo.Add(() => { using (RegistryKey k = Root(hive).OpenSubKey(subKey, true)) { k?.DeleteValue(name, false); } });
                }
            }
        }

        /// <summary>Creates the key and each missing parent; Dispose deletes the topmost one created.</summary>
        public void CreateKey(RegistryHive hive, string subKey)
        {
            string[] parts = subKey.Split('\\');
            for (int i = 1; i <= parts.Length; i++)
            {
                string path = string.Join("\\", parts, 0, i);
                using (RegistryKey existing = Root(hive).OpenSubKey(path))
                {
                    if (existing == null)
                    {
                        Root(hive).CreateSubKey(subKey).Dispose();
                        m_undo.Add(() => Root(hive).DeleteSubKeyTree(path, false));
                        return;
                    }
                }
            }
        }

        public void Dispose()
        {
            for (int i = m_undo.Count - 1; i >= 0; i--)
            {
                m_undo[i]();
            }
        }
    }

    internal sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lmu-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string Path { get; }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
