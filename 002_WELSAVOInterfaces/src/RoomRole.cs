namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Plural role names as the server sends them.
    /// </summary>
    public enum RoomRole
    {
        ADMINS,
        CONTRIBUTORS,
        VISITORS
    }
}
