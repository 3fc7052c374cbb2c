namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Plural role names as the server sends them.
    /// </summary>
    public enum RoomRole
    {
        ADMINS,
        CONTRIBUTORS,
        VISITORS,
        // The role names of older servers, sent as text.
        ROOM_ADMIN,
        ROOM_USER
    }
}
