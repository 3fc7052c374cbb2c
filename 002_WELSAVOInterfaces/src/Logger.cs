/*
 * One NLog logger shared by this assembly's exceptions and helpers.
 */
using NLog;

namespace WELSAVO.Interfaces
{
    internal class Logger
    {
        internal static NLog.Logger Log = NLog.Customization.LogConfiguration.GetAssemblyLogger();
    }
}
