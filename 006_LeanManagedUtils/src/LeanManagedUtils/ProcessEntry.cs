namespace LeanManagedUtils
{
    using System;
    using System.Collections.Generic;

    public enum ProcessIntegrityLevel
    {
        Untrusted,
        Low,
        Medium,
        High,
        System
    }

    public enum ProcessImageType
    {
        Bit32,
        Bit64
    }

    /// <summary>
    /// One running process as collected by ProcessUtils.CollectProcessInfo. Serializable, since a
    /// 32-bit helper hands its collection over with BinaryFormatter; equal by process id.
    /// </summary>
    [Serializable]
    public class ProcessEntry
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CommandLine { get; set; }
        public ProcessImageType ImageType { get; set; }
        public ProcessIntegrityLevel IntegrityLevel { get; set; }

        /// <summary>
        /// Null when reading the modules failed; GetModulesException then tells why.
        /// </summary>
        public HashSet<ProcessModuleEntry> Modules { get; set; }
        public Exception GetModulesException { get; set; }

        public override bool Equals(object obj)
        {
            ProcessEntry other = obj as ProcessEntry;
            return other != null && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }

    [Serializable]
    public class ProcessModuleEntry
    {
        public string ModuleName { get; set; }
        public string FileName { get; set; }

        public override bool Equals(object obj)
        {
            ProcessModuleEntry other = obj as ProcessModuleEntry;
            return other != null
                && string.Equals(other.ModuleName, ModuleName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(other.FileName, FileName, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(ModuleName ?? string.Empty)
                ^ StringComparer.OrdinalIgnoreCase.GetHashCode(FileName ?? string.Empty);
        }
    }
}
