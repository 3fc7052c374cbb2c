namespace DalmeDex.Engine.ContentModule
{
    /// <summary>
    /// Sync states of a folder row (SYNC_STATE of the folders table). Synced matches
    /// SyncState.Synced; Renaming marks a folder whose rename is still queued; Hollowed marks a
    /// folder whose contents are to be fetched from the server again at the next sync.
    /// </summary>
    public enum FolderSyncState { NotSynced = 0, Synced = 1, Renaming = 2, Hollowed = 3 };
}
