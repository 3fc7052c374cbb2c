namespace GallaVia.Workspaces.Logger
{
    /// <summary>
    /// Holds one shared NLog logger for every type in this assembly.
    /// </summary>
    public static class WorkspacesLogger
    {
        public static readonly NLog.Logger Log = NLog.Customization.LogConfiguration.GetAssemblyLogger();
    }
}
