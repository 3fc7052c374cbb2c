namespace SQLiteDal
{
    /// <summary>
    /// The initial-sync state of a room, kept as an integer in ROOM_INITIAL_STATE.INITIAL_SYNC_STATE.
    /// Only the two names the data layer reads are declared. eNoneExisting is what
    /// RoomsInitialStateTable.GetInitialState returns for a room with no row, so it is kept apart
    /// from the stored states (0 and up). GetSyncingRooms lists rooms stored below eGetFolderStates; the
    /// "not initialised" value 5 that UpgradeUtils.AddRoomsInitialState writes falls below it,
    /// so such rooms count as still syncing.
    /// </summary>
    public enum SyncRoomState
    {
        eNoneExisting = -1,
        eGetFolderStates = 6
    }
}
