namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// Represents code-generated method in the Workspaces.cs class
    /// </summary>
    public partial class Workspaces
    {
        #region ValidateCreateFolder
        /// <summary>
        /// Command [v3.0]:  Validate Create A folder.
        ///
        /// </summary>
        /// <param name="validateCreateFolderJson">
        /// The folder to validate 
        /// </param>
        public GallaVia.Workspaces.Json.BulkOperationResultJson ValidateCreateFolderV30(GallaVia.Workspaces.Json.ValidateCreateFolderJson validateCreateFolderJson)
        {
            // The path has no version in it; APIVersion.v3_0 is passed to the runner as its own
            // argument, and the body goes out as a POST with content type application/json.
            string resourcePath = "/rooms/folders/validate";
            
            // The blocking and awaitable forms must keep the same path, method, content type and
            // version. Otherwise the two forms of one call would reach different endpoints.
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateCreateFolderJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Asynchronously Command [v3.0]:  Validate Create A folder.
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        /// <exception cref="GallaVia.Workspaces.Core.WorkspacesException">Request error</exception>
        public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> ValidateCreateFolderV30Async(GallaVia.Workspaces.Json.ValidateCreateFolderJson validateCreateFolderJson)
        {
            // This path must stay identical to the blocking form above, so change both together.
            string resourcePath = "/rooms/folders/validate";
            
            // The runner's task is handed back without an await, so this method adds no
            // continuation or exception handling of its own.
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateCreateFolderJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        #endregion
        #region ValidateDocumentsToDownloadFromRecycleBin
        /// <summary>
        /// Command [v3.0]:  Validate download Recycle Bins of workspaces
        ///
        /// </summary>
        /// <param name="validateDownloadWorkspaceDocumentsWithRecycleBinJson">
        ///  
        /// </param>
        public GallaVia.Workspaces.Json.BulkOperationResultJson ValidateDocumentsToDownloadFromRecycleBinV30(GallaVia.Workspaces.Json.ValidateDownloadWorkspaceDocumentsWithRecycleBinJson validateDownloadWorkspaceDocumentsWithRecycleBinJson)
        {
            // Only the path and the body type differ from the other validate calls. The result
            // type is the same BulkOperationResultJson.
            string resourcePath = "/rooms/recycleBin/download/validateDownload";
            
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateDownloadWorkspaceDocumentsWithRecycleBinJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Asynchronously Command [v3.0]:  Validate download Recycle Bins of workspaces
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        /// <exception cref="GallaVia.Workspaces.Core.WorkspacesException">Request error</exception>
        public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> ValidateDocumentsToDownloadFromRecycleBinV30Async(GallaVia.Workspaces.Json.ValidateDownloadWorkspaceDocumentsWithRecycleBinJson validateDownloadWorkspaceDocumentsWithRecycleBinJson)
        {
            // This path must stay identical to the blocking recycle-bin form above.
            string resourcePath = "/rooms/recycleBin/download/validateDownload";
            
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateDownloadWorkspaceDocumentsWithRecycleBinJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        #endregion
        #region ValidateDocumentsToDownload
        /// <summary>
        /// Command [v3.0]:  Validate download VDRs document files
        ///
        /// </summary>
        /// <param name="validateDownloadDocumentVersionInVdrsJson">
        ///  
        /// </param>
        public GallaVia.Workspaces.Json.BulkOperationResultJson ValidateDocumentsToDownloadV30(GallaVia.Workspaces.Json.ValidateDownloadDocumentVersionInVdrsJson validateDownloadDocumentVersionInVdrsJson)
        {
            // This overload takes no room id and uses a fixed path. The overload below with roomId
            // builds a path for one room.
            string resourcePath = "/rooms/documents/versions/validateDownload";
            
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateDownloadDocumentVersionInVdrsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Asynchronously Command [v3.0]:  Validate download VDRs document files
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        /// <exception cref="GallaVia.Workspaces.Core.WorkspacesException">Request error</exception>
        public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(GallaVia.Workspaces.Json.ValidateDownloadDocumentVersionInVdrsJson validateDownloadDocumentVersionInVdrsJson)
        {
            string resourcePath = "/rooms/documents/versions/validateDownload";
            
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateDownloadDocumentVersionInVdrsJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Command [v3.0]:  Validate download VDR document files
        ///
        /// </summary>
        /// <param name="validateDownloadDocumentsSelectionVdrJson">
        ///  
        /// </param>
        /// <param name="roomId">VDR Id </param>
        public GallaVia.Workspaces.Json.BulkOperationResultJson ValidateDocumentsToDownloadV30(string roomId, GallaVia.Workspaces.Json.ValidateDownloadDocumentsSelectionVdrJson validateDownloadDocumentsSelectionVdrJson)
        {
            // roomId is inserted into the path unchanged. A null roomId gives an empty segment, as
            // in "/rooms//documents/validateDownload".
            string resourcePath = $"/rooms/{roomId}/documents/validateDownload";
            
            return m_ApiRunner.SendAPIRequest<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateDownloadDocumentsSelectionVdrJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Asynchronously Command [v3.0]:  Validate download VDR document files
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        /// <exception cref="GallaVia.Workspaces.Core.WorkspacesException">Request error</exception>
        public System.Threading.Tasks.Task<GallaVia.Workspaces.Json.BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(string roomId, GallaVia.Workspaces.Json.ValidateDownloadDocumentsSelectionVdrJson validateDownloadDocumentsSelectionVdrJson)
        {
            // This uses the same path rule as the blocking overload, and a null roomId leaves the
            // segment empty.
            string resourcePath = $"/rooms/{roomId}/documents/validateDownload";
            
            return m_ApiRunner.SendAPIRequestAsync<GallaVia.Workspaces.Json.BulkOperationResultJson>(GallaVia.Workspaces.Core.RequestMethod.POST, resourcePath, validateDownloadDocumentsSelectionVdrJson, "application/json", GallaVia.Workspaces.Core.APIVersion.v3_0, null, null);
        }

        #endregion
    }
}
