using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list documents in a folder
    /// </summary>
    public class ListDocumentsVdrJson : BaseJson
    {
        /// <param name="folderGuid">The folder guid</param>
        [JsonProperty(PropertyName = "folderGuid")]
        public string FolderGuid { set; get; }
        /// <param name="folderId">The folder ID</param>
        [JsonProperty(PropertyName = "folderId")]
        public int? FolderId { set; get; }
        /// <param name="folderPath">The folder path</param>
        [JsonProperty(PropertyName = "folderPath")]
        public string FolderPath { set; get; }
        /// <param name="includeExternalRepository">TRUE to include external repositories folders in response. Default: FALSE</param>
        [JsonProperty(PropertyName = "includeExternalRepository")]
        public bool? IncludeExternalRepository { set; get; } = false;
        /// <param name="documentFilter">Which documents to return in response. Default: ALL</param>
        [JsonProperty(PropertyName = "documentFilter")]
        public VdrDocumentFilter? DocumentFilter { set; get; } = VdrDocumentFilter.ALL;
        /// <param name="noTags">True to return results without tags which means faster but poor information mode </param>
        [JsonProperty(PropertyName = "noTags")]
        public bool? NoTags { set; get; } = false;
        /// <param name="folders">True to return folders in response. Default: TRUE</param>
        [JsonProperty(PropertyName = "folders")]
        public bool? Folders { set; get; } = true;
        /// <param name="pageNumber">Page number of the requested page in the pagination. Default: 0</param>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { set; get; } = 0;
        /// <param name="pageSize">How many items will appear in response. Default: 25</param>
        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { set; get; } = 25;
        /// <param name="documentOrder">Order for returned items. Default: DOCUMENT_NAME</param>
        [JsonProperty(PropertyName = "documentOrder")]
        public VdrDocumentOrder? DocumentOrder { set; get; } = VdrDocumentOrder.DOCUMENT_NAME;
        /// <param name="orderAscending">Whether to order ascending or descending. Default: true</param>
        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { set; get; } = true;
        /// <param name="adminMode">True to return documents not associated to the requesting user but to which the client has DLP in its workspace. Default: TRUE </param>
        [JsonProperty(PropertyName = "adminMode")]
        public bool? AdminMode { set; get; } = true;
        /// <param name="lastVersionUploaderUserAddress">The email address of a user who had updated a document so show all documents that this user has been updated. The user should have permissions in the workspace</param>
        [JsonProperty(PropertyName = "lastVersionUploaderUserAddress")]
        public string LastVersionUploaderUserAddress { set; get; }
        /// <param name="shortJson">True to return a short response. Default: false</param>
        [JsonProperty(PropertyName = "shortJson")]
        public bool? ShortJson { set; get; } = false;
        /// <param name="filterScope">Scope of the listing. Default: SPECIFIC_FOLDER</param>
        [JsonProperty(PropertyName = "filterScope")]
        public ApiFilterScope? FilterScope { set; get; } = ApiFilterScope.SPECIFIC_FOLDER;
    }
}
