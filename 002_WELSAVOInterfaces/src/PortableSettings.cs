/*
 * Reads and writes one named user-settings section of a .NET configuration file. The file is the
 * web configuration, the running program's own config, or that of a fixed uploader executable.
 * Setup runs in order: open the file, find or create the userSettings group, then find or create
 * the section, because each step reads the field the step before it set. Values are stored as
 * text. The typed getters convert that text, and their Safe forms return the caller's default on
 * any failure. Changes stay in memory until Save is called.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web.Configuration;
using System.Xml;
using System.Xml.Serialization;
using NLog;

namespace WELSAVO.Interfaces
{

    public class PortableSettings
    {
        protected Configuration _configuration;
        protected ConfigurationSectionGroup _userSettingsGroup;
        protected ClientSettingsSection _assemblySection;
        protected string _assemblySectionName;
        /// <summary>
        /// Empty unless the process is the uploader; in that case it names the executable whose
        /// config file is opened instead of the running one's.
        /// </summary>
        protected string _exePath;

        // One config file is read and rewritten by every thread of the program: a read during a
        // rewrite sees an empty file, and saving what it read empties the file for good.
        private static readonly object s_FileLock = new object();

        public PortableSettings(string sectionName)
        {
            // A case-insensitive prefix match on the process name, so any process whose name
            // starts with that text uses the fixed path under the roaming application-data folder.
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName.StartsWith("DalmeDexUploader", System.StringComparison.InvariantCultureIgnoreCase))
                _exePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DalmeDex", "Uploader", "DalmeDexUploader.exe");


            _assemblySectionName = sectionName;

            _configuration = LoadConfigFile();
            _userSettingsGroup = LoadUserSettingsGroup();
            _assemblySection = LoadSection();
        }

        protected Configuration LoadConfigFile()
        {
            Configuration configuration = null;

            try
            {
                lock (s_FileLock)
                {
                    // Inside a web request with a physical path, the site's root web configuration
                    // is used; otherwise the running exe's config is used, or the one at _exePath
                    // when it is set.
                    if (System.Web.HttpContext.Current != null && !System.Web.HttpContext.Current.Request.PhysicalPath.Equals(string.Empty))
                        configuration = WebConfigurationManager.OpenWebConfiguration("~");
                    else if (string.IsNullOrEmpty(_exePath))
                        configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                    else
                        configuration = ConfigurationManager.OpenExeConfiguration(_exePath);
                }
            }
            catch
            {
            }

            // Null when opening failed, since every exception above is swallowed.
            return configuration;
        }

        protected ConfigurationSectionGroup LoadUserSettingsGroup()
        {
            ConfigurationSectionGroup userSettingsGroup = null;

            try
            {
                userSettingsGroup = _configuration.GetSectionGroup("userSettings");
            }
            catch
            {
            }

            try
            {
                if (userSettingsGroup == null)
                {
                    // The new group is assigned before Add, so if Add fails the group is still
                    // returned even though it is not part of the configuration.
                    userSettingsGroup = new ConfigurationSectionGroup();
                    _configuration.SectionGroups.Add("userSettings", userSettingsGroup);
                }
            }
            catch
            {
            }

            return userSettingsGroup;
        }

        protected ClientSettingsSection LoadSection()
        {
            ClientSettingsSection assemblySection = null;

            try
            {
                assemblySection = _userSettingsGroup.Sections[_assemblySectionName] as ClientSettingsSection;
            }
            catch
            {
            }

            try
            {
                if (assemblySection == null)
                {
                    assemblySection = new ClientSettingsSection();
                    _userSettingsGroup.Sections.Add(_assemblySectionName, assemblySection);
                }
            }
            catch
            {
            }

            return assemblySection;
        }

        public void Save()
        {
            lock (s_FileLock)
            {
                // Writes every in-memory change, including values set through the indexer, under
                // the same lock that guards reading the file.
                _configuration.Save();
            }
        }

        public void Reload()
        {
            // Reopens from disk in the constructor's order, so values that were set but not saved
            // are lost.
            _configuration = LoadConfigFile();
            _userSettingsGroup = LoadUserSettingsGroup();
            _assemblySection = LoadSection();
        }

        /// <summary>
        /// The getter throws when the setting is absent. The setter writes value.ToString() as
        /// the element's text, and a null value throws.
        /// </summary>
        public object this[string settingName]
        {
            get { return _assemblySection.Settings.Get(settingName).Value.ValueXml.InnerText; }
            set
            {
                // Builds a new string-serialized element each time, with the text inside a <value>
                // element, and adds it to the section in memory only.
                SettingElement element = new SettingElement(settingName, SettingsSerializeAs.String);
                XmlDocument doc = new XmlDocument();
                element.Value.ValueXml = doc.CreateElement("value");
                element.Value.ValueXml.InnerText = value.ToString();

                _assemblySection.Settings.Add(element);
            }
        }

        public List<string> GetStringArraySafe(string settingName, List<string> def)
        {
            try
            {
                // Reads the inner XML of <value>; e.g.
                // <ArrayOfString><string>a</string></ArrayOfString> gives ["a"], since that is the
                // root name XmlSerializer uses for List<string>.
                var xml = _assemblySection.Settings.Get(settingName).Value.ValueXml.InnerXml;

                var ser = new XmlSerializer(typeof(List<string>));
                var reader = new XmlTextReader(xml, XmlNodeType.Element, null);
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                var result = (List<string>)ser.Deserialize(reader);
                // A deserialized null becomes an empty list, so def is returned only when
                // something fails.
                if (result == null)
                    result = new List<string>();
                return result;
            }
            catch { }
            return def;
        }

        /// <summary>
        /// Any failure returns def: a missing setting, text like "abc", or "3000000000", which
        /// overflows Int32.
        /// </summary>
        public int GetIntSafe(string settingName, int def)
        {
            try
            {
                return GetInt(settingName);
            }
            catch { }
            return def;
        }

        public int GetInt(string settingName)
        {
            return Convert.ToInt32(this[settingName]);
        }

        public long GetLongSafe(string settingName, long def)
        {
            try
            {
                return GetLong(settingName);
            }
            catch { }
            return def;
        }

        public long GetLong(string settingName)
        {
            return Convert.ToInt64(this[settingName]);
        }

        public double GetDouble(string settingName)
        {
            // Both the setter's ToString() and these conversions use the current culture, so a
            // number written under one culture may not parse under another.
            return Convert.ToDouble(this[settingName]);
        }

        public double GetDoubleSafe(string settingName, double def)
        {
            try
            {
                return GetDouble(settingName);
            }
            catch { }
            return def;
        }

        public string GetString(string settingName)
        {
            // Returns the stored text unchanged, so an empty element gives "" rather than an
            // exception.
            return this[settingName].ToString();
        }

        public string GetStringSafe(string settingName, string def)
        {
            try
            {
                return GetString(settingName);
            }
            catch { }
            return def;
        }

        public bool GetBool(string settingName)
        {
            // Accepts "True" or "false" in any case, with surrounding spaces allowed; "1" or "yes"
            // throws FormatException.
            return Convert.ToBoolean(this[settingName]);
        }

        public bool GetBoolSafe(string settingName, bool def)
        {
            try
            {
                return GetBool(settingName);
            }
            catch { }
            return def;
        }
    }
}
