/*
 * Numbers organization capabilities explicitly from 0 to 27, so reordering the members does not
 * change their values.
 */
namespace WELSAVO.Interfaces
{
    public enum OrgCapabilityType
    {
        /// <summary>
        /// NONE is 0, so an unset field reads as NONE.
        /// </summary>
        NONE = 0,
        ADD_ORG_ADMIN = 1,
        REMOVE_ORG_ADMIN = 2,
        MANAGE_USERS_VDR = 3,
        MANAGE_USERS_SIC = 4,
        MANAGE_USERS_SYNC = 5,
        MANAGE_USERS_SDS = 6,
        CREATE_ROOM_VDR = 7,
        CREATE_ROOM_SIC = 8,
        MANAGE_DEVICES = 9,
        DELETE_ROOM_VDR = 10,
        DELETE_ROOM_SIC = 11,
        EDIT_ROLES = 12,
        POST_DOC_SDS = 13,
        EDIT_DISTLISTS = 14,
        EDIT_CLASSIFICATIONS = 15,
        EDIT_TAGS = 16,
        MANAGE_ALL_ROOMS = 17,
        MANAGE_ADMIN_DATA = 18,
        POST_DOC_VDR = 19,
        POST_DOC_SIC = 20,
        HAVE_PERSONAL_SYNC = 21,
        FREE_SLOT = 22,
        LIST_DOCUMENT_VERSIONS = 23,
        SET_DOCUMENT_CURRENT_VERSION = 24,
        EDIT_POLICY = 25,
        /// <summary>
        /// These two names are in lower camel case, unlike the rest, and parsing by name is
        /// case-sensitive by default.
        /// </summary>
        createLimitedUserWs = 26,
        softDeleteUserWs = 27
    }
}
