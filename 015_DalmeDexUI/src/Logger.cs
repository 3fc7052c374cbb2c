/*
 * Gives the UI assembly one shared NLog logger through a static field.
 */
namespace DalmeDex.UI
{
    using NLog;
    using NLog.Config;
    using NLog.LayoutRenderers;
    using NLog.Layouts;

    class Logger
    {
        public static NLog.Logger Log = NLog.Customization.LogConfiguration.GetAssemblyLogger();
    }

}
