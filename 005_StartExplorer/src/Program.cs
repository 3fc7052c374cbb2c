/*
 * Starts Explorer.exe from the folder named by the windir environment variable.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace StartExplorer
{
    class Program
    {
        static void Main(string[] args)
        {
            string windir = String.Empty;
            // A missing or unreadable variable leaves windir empty, so Path.Combine yields just
            // "Explorer.exe".
            try { windir = Environment.GetEnvironmentVariable("windir") ?? String.Empty; } catch {}
            Process.Start(Path.Combine(windir, "Explorer.exe"));
        }
    }
}
