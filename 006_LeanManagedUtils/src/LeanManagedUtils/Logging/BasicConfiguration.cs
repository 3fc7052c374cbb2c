namespace LeanManagedUtils.Logging
{
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Edits the NLog.config in the install folder, which the programs there load (and reload
    /// when it changes). The log mode is the minimum level of the rules that write to files;
    /// debug output is a rule writing to an OutputDebugString target. Nothing is written until
    /// Save.
    /// </summary>
    public class BasicConfiguration
    {
        public const string ConfigFileName = "NLog.config";

        private static readonly XNamespace NLogNamespace = "http://www.nlog-project.org/schemas/NLog.xsd";
        private static readonly XNamespace XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";
        private const string FileTargetName = "logfile";
        private const string DebugTargetName = "debugger";
        private const string DebugTargetType = "OutputDebugString";

        private readonly string m_path;
        private XDocument m_document;

        /// <summary>
        /// Loads the install folder's NLog.config; without one, starts from the minimal logs.
        /// </summary>
        public BasicConfiguration()
        {
            m_path = Path.Combine(InstallInfo.InstallLocation(), ConfigFileName);
            if (File.Exists(m_path))
            {
                m_document = XDocument.Load(m_path);
            }
            else
            {
                ConfigureMinimalLogs();
            }
        }

        /// <summary>
        /// Replaces the configuration with one log file per program at the Default mode and no
        /// debug output, where the support tool (020) collects it; an earlier run's file is archived
        /// into the Logs folder.
        /// </summary>
        public void ConfigureMinimalLogs()
        {
            m_document = new XDocument(
                new XElement(NLogNamespace + "nlog",
                    new XAttribute(XNamespace.Xmlns + "xsi", XsiNamespace),
                    new XAttribute("autoReload", "true"),
                    new XElement(NLogNamespace + "targets",
                        new XElement(NLogNamespace + "target",
                            new XAttribute(XsiNamespace + "type", "File"),
                            new XAttribute("name", FileTargetName),
                            new XAttribute("fileName", "${specialfolder:folder=ApplicationData}/DalmeDex/${processname}.log"),
                            new XAttribute("archiveFileName", "${specialfolder:folder=ApplicationData}/DalmeDex/Logs/${processname}.{#}.log"),
                            new XAttribute("archiveOldFileOnStartup", "true"),
                            new XAttribute("maxArchiveFiles", "10"),
                            new XAttribute("layout", "${longdate}|${level:uppercase=true}|${threadid}|${logger}|${message}${onexception:|${exception:format=tostring}}"))),
                    new XElement(NLogNamespace + "rules",
                        Rule(FileTargetName, LevelOf(LoggerSettings.LogMode.Default)))));
        }

        public void ApplyLogMode(LoggerSettings.LogMode mode)
        {
            foreach (XElement rule in Rules().Where(r => !WritesToDebugOutput(r)))
            {
                rule.SetAttributeValue("minlevel", LevelOf(mode));
                rule.SetAttributeValue("level", null);
                rule.SetAttributeValue("levels", null);
            }
        }

        public LoggerSettings.LogMode GetCurrentLogMode()
        {
            bool verbose = Rules().Where(r => !WritesToDebugOutput(r)).Any(r => IsVerboseLevel((string)r.Attribute("minlevel") ?? (string)r.Attribute("level")));
            return verbose ? LoggerSettings.LogMode.Verbose : LoggerSettings.LogMode.Default;
        }

        public LoggerSettings.LogMode GetDebugOutput()
        {
            return Rules().Any(WritesToDebugOutput) ? LoggerSettings.LogMode.Verbose : LoggerSettings.LogMode.Default;
        }

        /// <summary>
        /// Adds (every level) or removes the rule writing to the debug output.
        /// </summary>
        public void SetDebugOutput(bool enabled)
        {
            Rules().Where(WritesToDebugOutput).ToList().ForEach(r => r.Remove());
            if (!enabled)
            {
                return;
            }

            XElement targets = Section("targets");
            if (!DebugTargetNames().Any())
            {
                targets.Add(new XElement(NLogNamespace + "target",
                    new XAttribute(XsiNamespace + "type", DebugTargetType),
                    new XAttribute("name", DebugTargetName),
                    new XAttribute("layout", "${logger}|${level:uppercase=true}|${message}")));
            }
            Section("rules").Add(Rule(DebugTargetNames().First(), LevelOf(LoggerSettings.LogMode.Verbose)));
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(m_path));
            m_document.Save(m_path);
        }

        private static string LevelOf(LoggerSettings.LogMode mode)
        {
            return mode == LoggerSettings.LogMode.Verbose ? "Trace" : "Info";
        }

        private static bool IsVerboseLevel(string level)
        {
            return level != null && (level.Equals("Trace", System.StringComparison.OrdinalIgnoreCase) || level.Equals("Debug", System.StringComparison.OrdinalIgnoreCase));
        }

        private XElement Rule(string target, string minLevel)
        {
            return new XElement(ElementName("logger"),
                new XAttribute("name", "*"),
                new XAttribute("minlevel", minLevel),
                new XAttribute("writeTo", target));
        }

        private XName ElementName(string localName)
        {
            return (m_document == null ? NLogNamespace : m_document.Root.Name.Namespace) + localName;
        }

        private XElement Section(string localName)
        {
            XElement section = m_document.Root.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
            if (section == null)
            {
                section = new XElement(ElementName(localName));
                m_document.Root.Add(section);
            }
            return section;
        }

        private System.Collections.Generic.IEnumerable<XElement> Rules()
        {
            return m_document.Root.Elements().Where(e => e.Name.LocalName == "rules")
                .SelectMany(r => r.Descendants()).Where(e => e.Name.LocalName == "logger");
        }

        private System.Collections.Generic.IEnumerable<string> DebugTargetNames()
        {
            return m_document.Root.Elements().Where(e => e.Name.LocalName == "targets")
                .SelectMany(t => t.Descendants()).Where(e => e.Name.LocalName == "target"
                    && (string)e.Attributes().FirstOrDefault(a => a.Name.LocalName == "type") == DebugTargetType)
                .Select(e => (string)e.Attribute("name"));
        }

        private bool WritesToDebugOutput(XElement rule)
        {
            string writeTo = (string)rule.Attribute("writeTo");
            return writeTo != null && writeTo.Split(',').Select(t => t.Trim()).Intersect(DebugTargetNames()).Any();
        }
    }
}
