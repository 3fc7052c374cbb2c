namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Declaration order fixes the values.
    /// </summary>
    public enum ProxyType
    {
        None,
        AutoDetect,
        Explicit
    }
}
