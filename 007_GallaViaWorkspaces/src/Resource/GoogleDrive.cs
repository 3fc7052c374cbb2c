using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    /// <summary>
    /// This class wraps the Google Drive link endpoints, covering the client id, the access token
    /// and the sync reset.
    /// </summary>
    public class GoogleDrive
    {
        /// <summary>
        /// Each GoogleDrive instance owns its own ApiRunner.
        /// </summary>
        private ApiRunner m_ApiRunner;

        public GoogleDrive(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            // A new ApiRunner is built from the connection and session callbacks passed in, so
            // this instance uses whatever connection and session state those objects supply.
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /// <summary>
        /// Retrieve Google Drive client ID
        /// </summary>
        /// <param name="googleDriveRetrieveClientIdJson">GoogleDriveRetrieveClientIdJson object</param>
        /// <returns>
        /// 500 : Specific error details
        /// </returns>
        public GoogleDriveClientIdJson GetClientIdV30(GoogleDriveRetrieveClientIdJson googleDriveRetrieveClientIdJson)
        {
            // This route uses the "/clientid/list" path and takes a request body. The obsolete
            // overload without parameters posts to "/clientid" with no body.
            string path = "/googledrive/clientid/list";
            // Only a 500 is documented for this call.
            return m_ApiRunner.SendAPIRequest<GoogleDriveClientIdJson>(RequestMethod.POST, path, googleDriveRetrieveClientIdJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Retrieve Google Drive client ID
        /// </summary>
        /// <param name="googleDriveRetrieveClientIdJson">GoogleDriveRetrieveClientIdJson object</param>
        /// <returns>
        /// 500 : Specific error details
        /// </returns>
        public Task<GoogleDriveClientIdJson> GetClientIdV30Async(GoogleDriveRetrieveClientIdJson googleDriveRetrieveClientIdJson)
        {
            // This path must stay identical to the synchronous GetClientIdV30 that takes a body.
            string path = "/googledrive/clientid/list";
            return m_ApiRunner.SendAPIRequestAsync<GoogleDriveClientIdJson>(RequestMethod.POST, path, googleDriveRetrieveClientIdJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Retrieve Google Drive client ID
        /// </summary>
        /// <returns>
        /// 500 : Specific error details
        /// </returns>
        [System.Obsolete]
        public GoogleDriveClientIdJson GetClientIdV30()
        {
            // This overload is marked Obsolete. It sends a POST with a null body, so nothing but
            // the route identifies the request.
            string path = "/googledrive/clientid";
            return m_ApiRunner.SendAPIRequest<GoogleDriveClientIdJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Retrieve Google Drive client ID
        /// </summary>
        /// <returns>
        /// 500 : Specific error details
        /// </returns>
        [System.Obsolete]
        public Task<GoogleDriveClientIdJson> GetClientIdV30Async()
        {
            // The async form of the obsolete overload keeps the "/googledrive/clientid" route with
            // a null body.
            string path = "/googledrive/clientid";
            return m_ApiRunner.SendAPIRequestAsync<GoogleDriveClientIdJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Reset Google Drive access token
        /// </summary>
        /// <param name="googleDriveResetCredentialsJson">GoogleDriveResetCredentialsJson object</param>
        /// <returns>
        /// 200 : OAuth token reset
        /// 400 : Valid devicePairingId required
        /// 404 : Item not found.
        /// 409 : Invalid Token
        /// 412 : A client registration precondition failed
        /// 500 : Specific error details
        /// </returns>
        public ExternalDocumentsTransactionResultJson ResetCredentialsV30(GoogleDriveResetCredentialsJson googleDriveResetCredentialsJson)
        {
            // A 400 means no valid devicePairingId was supplied in the body. A 409 means the token
            // was invalid, and a 412 means a client registration precondition failed.
            string path = "/googledrive/credentials/reset";
            // The 200 result reports that the OAuth token was reset. The result comes back as
            // ExternalDocumentsTransactionResultJson, the same type used by the other reset and
            // set calls.
            return m_ApiRunner.SendAPIRequest<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, googleDriveResetCredentialsJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Reset Google Drive access token
        /// </summary>
        /// <param name="googleDriveResetCredentialsJson">GoogleDriveResetCredentialsJson object</param>
        /// <returns>
        /// 200 : OAuth token reset
        /// 400 : Valid devicePairingId required
        /// 404 : Item not found.
        /// 409 : Invalid Token
        /// 412 : A client registration precondition failed
        /// 500 : Specific error details
        /// </returns>
        public Task<ExternalDocumentsTransactionResultJson> ResetCredentialsV30Async(GoogleDriveResetCredentialsJson googleDriveResetCredentialsJson)
        {
            // This path must stay identical to ResetCredentialsV30.
            string path = "/googledrive/credentials/reset";
            return m_ApiRunner.SendAPIRequestAsync<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, googleDriveResetCredentialsJson, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Reset initial sync of Google Drive (useful in testing)
        /// </summary>
        /// <returns>
        /// 500 : Specific error details
        /// </returns>
        public ExternalDocumentsTransactionResultJson ResetInitialSyncV30()
        {
            // This reset takes no body, so the server decides which Google Drive link it resets.
            // The summary describes it as useful in testing.
            string path = "/googledrive/initialsync/reset";
            return m_ApiRunner.SendAPIRequest<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Reset initial sync of Google Drive (useful in testing)
        /// </summary>
        /// <returns>
        /// 500 : Specific error details
        /// </returns>
        public Task<ExternalDocumentsTransactionResultJson> ResetInitialSyncV30Async()
        {
            // This path must stay identical to ResetInitialSyncV30, and the body stays null.
            string path = "/googledrive/initialsync/reset";
            return m_ApiRunner.SendAPIRequestAsync<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, null, "application/json", APIVersion.v3_0, null, null);
        }

        /// <summary>
        /// Set Google Drive access token
        /// </summary>
        /// <param name="googleDriveCodeJson">GoogleDriveCodeJson object</param>
        /// <returns>
        /// 200 : OAuth token set
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 404 : Item not found.
        /// 409 : Invalid Token
        /// 500 : Specific error details
        /// </returns>
        public ExternalDocumentsTransactionResultJson SetCredentialsV30(GoogleDriveCodeJson googleDriveCodeJson)
        {
            // This call is the counterpart of credentials/reset. It sends the GoogleDriveCodeJson
            // body to set the token, and a 409 means the token was invalid.
            string path = "/googledrive/credentials/set";
            return m_ApiRunner.SendAPIRequest<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, googleDriveCodeJson, "application/json", APIVersion.v3_0, null, null);
        }
        /// <summary>
        /// Async Set Google Drive access token
        /// </summary>
        /// <param name="googleDriveCodeJson">GoogleDriveCodeJson object</param>
        /// <returns>
        /// 200 : OAuth token set
        /// 400 : Bad or missing required parameter with details of invalid fields
        /// 404 : Item not found.
        /// 409 : Invalid Token
        /// 500 : Specific error details
        /// </returns>
        public Task<ExternalDocumentsTransactionResultJson> SetCredentialsV30Async(GoogleDriveCodeJson googleDriveCodeJson)
        {
            // This path must stay identical to SetCredentialsV30.
            string path = "/googledrive/credentials/set";
            return m_ApiRunner.SendAPIRequestAsync<ExternalDocumentsTransactionResultJson>(RequestMethod.POST, path, googleDriveCodeJson, "application/json", APIVersion.v3_0, null, null);
        }
    }
}
