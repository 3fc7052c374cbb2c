/*
 * Lists link kinds, numbered 0 to 5 from Direct to RoomLink.
 */
namespace WELSAVO.Interfaces
{
    public enum LinkType
    {
        Direct,
        Versions,
        Tracking,
        QuickShare,
        Groups,
        RoomLink,

        // Names the callers use for the same links.
        ADMIN = Direct,
        /// <summary>
        /// View, like ADMIN, equals Direct (0), so comparisons match across these names, but
        /// ToString may print any of them.
        /// </summary>
        View = Direct,
        QUICKSHARE = QuickShare,
        TRACKACTIVITY = Tracking,
        Activity = Tracking,
        VERSIONS_AND_ANNOTATIONS = Versions,
        VersionsAndAnnotations = Versions
    }
}
