/*
 * Builds a BasicConfiguration, applies ConfigureMinimalLogs, then saves it, so the saved settings
 * include the minimal logging setup.
 */
using LeanManagedUtils.Logging;
using NLog;
using GarriRex.Utils;
using static DalmeDex.Engine.ServerInterop.Logger;

namespace GarriRex
{
    internal class LoggerConfiguration
    {
        public static void Installer_ConfigureMinimalLogs()
        {
            var configuration = new BasicConfiguration();

            configuration.ConfigureMinimalLogs();

            configuration.Save();
        }
    }
}
