namespace GallaVia.Workspaces.Resource
{
    using GallaVia.Workspaces.Core;
    using GallaVia.Workspaces.Json;
    using System.Threading.Tasks;



        public partial class Rooms
    {
        /// <summary>
        /// Create a folder.<br>
        /// <b>Notes:</b>
        /// </p> <ul> </p>Workspace Name - if a wrong Workspace Name is provided then the default Workspace will be used.</p>
        /// <p><i>Corporate Workspaces only.</i> Initiating this API requires scope &ldquo;manageRooms&rdquo;.</p> </ul> <br>Validate that the folder name that will be created in the Workspace is valid.<br>
        /// </summary>
        /// <param name="validateCreateFolderJson"> <br>
        public BulkOperationResultJson ValidateCreateFolderV30(ValidateCreateFolderJson validateCreateFolderJson)
        {
            // The path is relative. The ApiRunner call receives the API version separately, so no
            // version segment belongs in this string.
            string url = "/rooms/folders/validate";
            // Returns the validation result only. The folder is not created by this call, so a
            // separate create request must follow. The sync and async variants must keep the same
            // path, method and version.
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, validateCreateFolderJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Create a folder.<br>
        /// <b>Notes:</b>
        /// </p> <ul> </p>Workspace Name - if a wrong Workspace Name is provided then the default Workspace will be used.</p>
        /// <p><i>Corporate Workspaces only.</i> Initiating this API requires scope &ldquo;manageRooms&rdquo;.</p> </ul> <br>Validate that the folder name that will be created in the Workspace is valid.<br>
        /// </summary>
        /// <param name="validateCreateFolderJson"> <br>
        public Task<BulkOperationResultJson> ValidateCreateFolderV30Async(ValidateCreateFolderJson validateCreateFolderJson)
        {
            // Keep this path identical to ValidateCreateFolderV30 so the sync and async variants
            // hit the same endpoint.
            string url = "/rooms/folders/validate";
            // Returns the Task without awaiting it, so any failure surfaces when the caller
            // awaits, not at this call.
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, validateCreateFolderJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate the documents, with recycle bin support, that will be downloaded from Boxes.</p> <p>Notice, documents selection JSON adheres to the new Workspaces UI.<br>
        /// </summary>
        /// <param name="validateDownloadWorkspaceDocumentsWithRecycleBinJson"> <br>
        public BulkOperationResultJson ValidateDocumentsToDownloadFromRecycleBinV30(ValidateDownloadWorkspaceDocumentsWithRecycleBinJson validateDownloadWorkspaceDocumentsWithRecycleBinJson)
        {
            // This route is under the recycle bin, unlike the documents/versions and per-room
            // routes below. Picking the wrong overload sends the selection to a different
            // validation endpoint.
            string url = "/rooms/recycleBin/download/validateDownload";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, validateDownloadWorkspaceDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate the documents, with recycle bin support, that will be downloaded from Boxes.</p> <p>Notice, documents selection JSON adheres to the new Workspaces UI.<br>
        /// </summary>
        /// <param name="validateDownloadWorkspaceDocumentsWithRecycleBinJson"> <br>
        public Task<BulkOperationResultJson> ValidateDocumentsToDownloadFromRecycleBinV30Async(ValidateDownloadWorkspaceDocumentsWithRecycleBinJson validateDownloadWorkspaceDocumentsWithRecycleBinJson)
        {
            // Keep this path identical to the synchronous recycle-bin variant.
            string url = "/rooms/recycleBin/download/validateDownload";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, validateDownloadWorkspaceDocumentsWithRecycleBinJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate that the document version can be downloaded within Workspace.
        /// </summary>
        /// <param name="validateDownloadDocumentVersionInVdrsJson"> <br>
        public BulkOperationResultJson ValidateDocumentsToDownloadV30(ValidateDownloadDocumentVersionInVdrsJson validateDownloadDocumentVersionInVdrsJson)
        {
            // There is no room segment in this path. The room scope, if any, must travel inside
            // the JSON body, unlike the overload that takes roomId.
            string url = "/rooms/documents/versions/validateDownload";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, validateDownloadDocumentVersionInVdrsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate that the document version can be downloaded within Workspace.
        /// </summary>
        /// <param name="validateDownloadDocumentVersionInVdrsJson"> <br>
        public Task<BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(ValidateDownloadDocumentVersionInVdrsJson validateDownloadDocumentVersionInVdrsJson)
        {
            // Keep this path identical to the synchronous document-version variant.
            string url = "/rooms/documents/versions/validateDownload";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, validateDownloadDocumentVersionInVdrsJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate the documents, within VDR, selection that will be downloaded from Boxes.</p> <p>Notice, documents selection JSON adheres to the new Workspaces UI.<br>
        /// </summary>
        /// <param name="roomId"> You can find the <b>boxId</b> in the response of the LISTServerWorkspaces API, Workspaces field <b>virtualBoxes</b>.<br>
        /// <b>version</b> &mdash; For FileSelector, the version is <i>0</i>. You can track the version number on the 3.1 version API that is validated using the documentsSelection_schema_3.0.json (same schema version for the documents selection JSON between 3.0 and 3.1).(string, required) </param>
        /// <param name="validateDownloadDocumentsSelectionVdrJson"> <br>
        public BulkOperationResultJson ValidateDocumentsToDownloadV30(string roomId, ValidateDownloadDocumentsSelectionVdrJson validateDownloadDocumentsSelectionVdrJson)
        {
            // roomId is inserted into the path exactly as given. A null roomId yields an empty
            // segment, "/rooms//documents/validateDownload". This overload shares its name with
            // the document-version one and is told apart only by the extra roomId parameter.
            string url = $"/rooms/{roomId}/documents/validateDownload";
            return m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, url, validateDownloadDocumentsSelectionVdrJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Validate the documents, within VDR, selection that will be downloaded from Boxes.</p> <p>Notice, documents selection JSON adheres to the new Workspaces UI.<br>
        /// </summary>
        /// <param name="roomId"> You can find the <b>boxId</b> in the response of the LISTServerWorkspaces API, Workspaces field <b>virtualBoxes</b>.<br>
        /// <b>version</b> &mdash; For FileSelector, the version is <i>0</i>. You can track the version number on the 3.1 version API that is validated using the documentsSelection_schema_3.0.json (same schema version for the documents selection JSON between 3.0 and 3.1).(string, required) </param>
        /// <param name="validateDownloadDocumentsSelectionVdrJson"> <br>
        public Task<BulkOperationResultJson> ValidateDocumentsToDownloadV30Async(string roomId, ValidateDownloadDocumentsSelectionVdrJson validateDownloadDocumentsSelectionVdrJson)
        {
            // Keep this path and the roomId placement identical to the synchronous per-room
            // variant.
            string url = $"/rooms/{roomId}/documents/validateDownload";
            return m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, url, validateDownloadDocumentsSelectionVdrJson, "application/json", APIVersion.v3_0);
        }
    }
}
