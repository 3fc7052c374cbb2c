namespace WELSAVO.Interfaces
{
    /// <summary>
    /// The role given to the members a workspace is shared with (015 ShareWorkspaceDialog.GroupRole,
    /// 012 UploadManager): Visitors and Contributors on servers before the role builder, the room
    /// roles of older servers, and NONE while nothing is chosen.
    /// </summary>
    public enum Roles
    {
        NONE,
        Visitors,
        Contributors,
        ROOM_ADMIN,
        ROOM_USER
    }
}
