/*
 * Exposes the assembly's NLog logger that the classes here log through.
 */
using NLog;

namespace DalmeDex.Licenses
{
    class Logger
    {
        public static NLog.Logger Log = NLog.Customization.LogConfiguration.GetAssemblyLogger();
    }
}
