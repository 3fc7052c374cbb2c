using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Represent a user request to list documents and folders of iManage/Worksite workspace
    /// </summary>
    public class ListIManageFoldersAndDocumentsJson : BaseJson
    {
        /// <param name="folderItemId">The folder ID in iManage/Worksite we want to list documents and folders of</param>
        [JsonProperty(PropertyName = "folderItemId")]
        public string FolderItemId { set; get; }
        /// <param name="workspaceGuid">The Workspace GUID</param>
        [JsonProperty(PropertyName = "workspaceGuid")]
        public string WorkspaceGuid { set; get; }
        /// <param name="pageNumber">Page number of the requested page in the pagination. Default: 0</param>
        [JsonProperty(PropertyName = "pageNumber")]
        public int? PageNumber { set; get; } = 0;
        /// <param name="orderAscending">Whether to order ascending or descending. Default: true</param>
        [JsonProperty(PropertyName = "orderAscending")]
        public bool? OrderAscending { set; get; } = true;
        /// <param name="pageSize">How many items will appear in response. Default: 25</param>
        [JsonProperty(PropertyName = "pageSize")]
        public int? PageSize { set; get; } = 25;
        /// <param name="apiDocumentOrderVDR">Order for returned items. Default: NAME</param>
        [JsonProperty(PropertyName = "apiDocumentOrderVDR")]
        public ApiDocumentOrderVDR? ApiDocumentOrderVDR { set; get; } = Enums.ApiDocumentOrderVDR.NAME;
        /// <param name="includeSharedDocuments">True to include shared documents in the response. Default: FALSE</param>
        [JsonProperty(PropertyName = "includeSharedDocuments")]
        public bool? IncludeSharedDocuments { set; get; } = false;
    }
}
