using System.Collections.Generic;
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;

namespace GallaVia.Workspaces.Resource
{
    public partial class Workspaces
    {
        /// <summary>
        /// The folder tree of a room: its root folder, with the folders below it in SubFolders.
        /// </summary>
        public FolderJson GetFolderTreeV30(string roomId, Dictionary<string, object> queryParameters)
        {
            string url = "/rooms/{roomId}/folders";
            url = url.Replace("{roomId}", roomId);
            return m_ApiRunner.SendAPIRequest<FolderJson>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, queryParameters);
        }

        /// <summary>
        /// The entities (users, groups, domains ...) permitted in a room.
        /// </summary>
        public ItemListJson<RoomEntityJson> EntityListV30(string roomId)
        {
            string url = "/rooms/{roomId}/entities";
            url = url.Replace("{roomId}", roomId);
            return m_ApiRunner.SendAPIRequest<ItemListJson<RoomEntityJson>>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Tells the server that the upload of a document into a room has ended, as the iManage and
        /// transient workspaces do after UploadDocumentByPostV30.
        /// </summary>
        public BulkOperationResultJson DocumentUploadCompleteV30(string documentGuid, string roomId)
        {
            string url = "/rooms/" + roomId + "/documents/" + documentGuid + "/upload/completed";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// The guid of the document of that name in that folder path of a room.
        /// </summary>
        public GuidJson GetDocumentGUIDV30(string roomId, GetGuidByFolderAndNameJson getGuidByFolderAndNameJson)
        {
            string url = "/rooms/{roomId}/documents/list/guid";
            url = url.Replace("{roomId}", roomId);
            return m_ApiRunner.SendAPIRequest<GuidJson>(RequestMethod.POST, url, getGuidByFolderAndNameJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
