using System;

namespace CompareLoadedDllsVersions
{
    static class Program
    {
        /// <summary>
        /// Started by the engine with the install folder (quoted, no trailing backslash). The engine
        /// reads exit code 1 as "the overlay DLLs loaded by Explorer are the installed ones" and any
        /// other code as "not loaded", which makes it restart Explorer.
        /// </summary>
        static int Main(string[] args)
        {
            try
            {
                string installPath = args.Length > 0 ? args[0].Trim('"') : null;

                return new CompareLoadedDllsVersions(installPath).IterateModules() ? 0 : 1;
            }
            catch (Exception)
            {
                // Unknown state: report "not loaded", so that Explorer is restarted.
                return 0;
            }
        }
    }
}
