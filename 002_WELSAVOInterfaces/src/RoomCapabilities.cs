/*
 * Numbers room capabilities explicitly from 0 to 31, then adds alias names that reuse some of
 * those numbers.
 */
namespace WELSAVO.Interfaces
{
    public enum RoomCapabilities
    {
        /// <summary>
        /// NONE is 0, the value of an unset field.
        /// </summary>
        NONE = 0,
        CRUD_GROUPS = 1,
        EDIT_PERMISSIONS = 2,
        CRU_FOLDERS = 3,
        MOVE_DOCS_FOLDERS = 4,
        OPEN_ALL_DOCS = 5,
        UPDATE_ALL_DOCS = 6,
        DELETE_ALL_DOCS = 7,
        UPLOAD_DOCUMENT = 8,
        TRACK_ALL_DOCS = 9,
        MANIPULATE_TAGS = 10,
        MANIPULATE_CLASSIFICATION = 11,
        MANIPULATE_ALERTS = 12,
        SEND_EMAILS = 13,
        DELETE_ROOM = 14,
        VIEW_ALL_DOCS = 15,
        VIEW_PERMISSIONS = 16,
        VIEW_ROOM = 17,
        LIST_DOCUMENT_VERSIONS = 18,
        SET_DOCUMENT_CURRENT_VERSION = 19,
        EXPORT_ROOM_LOG = 20,
        VIEW_GROUPS = 21,
        EDIT_ENTITIES_PERMISSIONS = 22,
        SHARE_ROOM = 23,
        RESTORE_ROOM_RECYCLE_BIN_OBSOLETE = 24, // just to get json to parse correctly
        EDIT_APP_MAY_USE_MS_OFFICE = 25,
        EDIT_APP_MAY_USE_LIBRE_OFFICE = 26,
        MOBILE_EDITING = 27,
        MANAGE_EXTERNAL_DATA = 28,
        CAN_COPY_DOC_TO_EXCHANGE = 29,
        CAN_APPROVE_PERMISSION_REQUESTS = 30,
        CAN_RENAME = 31,

        // Names the callers use for the same capabilities.
        AddFile = UPLOAD_DOCUMENT,
        /// <summary>
        /// Aliases equal their targets: AddFile is 8, AddFolder 3, RenameItems 4, EditFileContent
        /// 6, DeleteItems 7 and RoomCapView 17, so Capabilities.Contains(AddFile) finds
        /// UPLOAD_DOCUMENT.
        /// </summary>
        AddFolder = CRU_FOLDERS,
        RenameItems = MOVE_DOCS_FOLDERS,
        EditFileContent = UPDATE_ALL_DOCS,
        DeleteItems = DELETE_ALL_DOCS,
        RoomCapView = VIEW_ROOM
    }
}
