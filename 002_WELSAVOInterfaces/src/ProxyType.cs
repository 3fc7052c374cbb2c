namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Declaration order fixes the values.
    /// </summary>
    public enum ProxyType
    {
        None,
        AutoDetect,
        Explicit,

        // Names the callers use for the same types.
        Auto = AutoDetect,
        PROXY_AUTO_DETECT = AutoDetect,
        PROXY_MANUAL = Explicit,
        PROXY_NONE = None
    }
}
