namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Values follow declaration order, so reordering changes the stored numbers.
    /// </summary>
    public enum LinkType
    {
        Direct,
        Versions,
        Tracking,
        QuickShare,
        Groups
    }
}
