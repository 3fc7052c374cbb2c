namespace NLog.Targets
{
    /// <summary>
    /// File target registered under the type name "SecuredLogFile" for the add-in's NLog
    /// configuration.
    /// </summary>
    [Target("SecuredLogFile")]
    public class SecuredLogFileTarget : FileTarget
    {
    }
}
