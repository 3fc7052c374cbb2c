/*
 * Holds one shared static NLog logger, fetched through GetAssemblyLogger, for callers.
 */
using NLog.Targets;
using NLog.Config;

namespace DalmeDex.Engine.ServerInterop
{
    public class Logger
    {
        public static NLog.Logger Log = NLog.Customization.LogConfiguration.GetAssemblyLogger();
    }
}
