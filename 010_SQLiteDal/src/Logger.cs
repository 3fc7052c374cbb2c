/*
 * Holds one shared NLog logger, obtained per assembly, for this data layer.
 */
namespace SQLiteDal
{
    internal class Logger
    {
        public static NLog.Logger Log = NLog.Customization.LogConfiguration.GetAssemblyLogger();
    }
}
