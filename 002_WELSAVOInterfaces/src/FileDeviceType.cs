namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Stored in the room-id column of a temporary upload whose target is not a room;
    /// the values are negative so that they never collide with a room id.
    /// </summary>
    public enum FileDeviceType
    {
        Exchange = -1
    }
}
