namespace DalmeDex.Engine.ManagedInterfaces
{
    /// <summary>
    /// Invalid is 0, so an unset value reads as invalid.
    /// </summary>
    public enum ValidationResult
    {
        Invalid,
        Valid,
        Saved,
        Moved
    };
}
