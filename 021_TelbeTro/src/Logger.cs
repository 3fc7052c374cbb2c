/*
 * Holds one shared NLog logger for the assembly, used through Logger.Log.
 */
namespace TelbeTro
{
    class Logger
    {
        public static NLog.Logger Log = NLog.Customization.LogConfiguration.GetAssemblyLogger();

        public Logger()
        {
        }
    }
} 
