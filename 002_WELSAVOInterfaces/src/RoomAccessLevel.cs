/*
 * Lists three levels, from ADMIN (0) to VIEWER (2); administrator is an alias for ADMIN.
 */
namespace WELSAVO.Interfaces
{
    public enum RoomAccessLevel
    {
        ADMIN,
        CONTRIBUTOR,
        VIEWER,

        administrator = ADMIN
    }
}
