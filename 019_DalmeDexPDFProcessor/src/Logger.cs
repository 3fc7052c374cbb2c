/*
 * Sets up one static NLog logger on first use of the class, named after the calling assembly.
 */
using System.Reflection;
using LeanManagedUtils;
using NLog;
using NLog.Customization;

namespace DalmeDex.PDF.Processor
{
    class Logger
    {
        public static NLog.Logger Log;
        static Logger()
        {
            Log = LogConfiguration.GetAssemblyLogger();
            string assemblyName = Assembly.GetCallingAssembly().GetName().Name;
            // A low-integrity process gets the assembly name with "_low" appended, so its logger
            // name differs from that of a normal run.
            if (ProcessUtils.IsProcessIfRunningWithLowIntegrity())
            {
                Log = LogManager.GetLogger(assemblyName + "_low");
            }
            else
            {
                Log = LogManager.GetLogger(assemblyName);
            }
        }
    }
}
