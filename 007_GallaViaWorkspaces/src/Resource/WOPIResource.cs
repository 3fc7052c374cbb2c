/*
 * Wraps the version 3.0 "/wopi" endpoints. Each method posts a JSON request object through its own
 * ApiRunner and returns either a Json type or, for downloads, a Stream. The three
 * DownloadSingleDocumentV30 overloads share one name and differ only in request type, and that
 * type alone picks which of three download paths is used. Every blocking method has an Async twin
 * that passes the same arguments and returns the runner's Task unawaited.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System.IO;
using System.Threading.Tasks;

namespace GallaVia.Workspaces.Resource
{
    public class WOPIResource
    {
        /// <summary>
        /// Set once by the constructor; each WOPIResource owns a separate runner built from the
        /// connection and callbacks it is given.
        /// </summary>
        private ApiRunner m_ApiRunner;

        public WOPIResource(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        

        /// <summary>
        /// With Stream as the result type, the caller gets the response as a Stream rather than a
        /// Json object and keeps it after this method returns.
        /// </summary>
        public Stream DownloadSingleDocumentV30(DownloadSingleTransientDocumentJson downloadSingleTransientDocumentJson)
        
        {
            

            string operationPath = "/wopi/transient/download";
            
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, operationPath, downloadSingleTransientDocumentJson, "application/json", APIVersion.v3_0);
        }

        public Task<Stream> DownloadSingleDocumentV30Async(DownloadSingleTransientDocumentJson downloadSingleTransientDocumentJson)
        
        {
            

            string operationPath = "/wopi/transient/download";
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, operationPath, downloadSingleTransientDocumentJson, "application/json", APIVersion.v3_0);
        }

        

        /// <summary>
        /// The compiler picks this overload only when the argument's static type is
        /// DownloadSingleIManageDocumentJson; a bare null argument would be ambiguous among the
        /// three overloads and would not compile.
        /// </summary>
        public Stream DownloadSingleDocumentV30(DownloadSingleIManageDocumentJson downloadSingleIManageDocumentJson)
        
        {
            

            string operationPath = "/wopi/imanage/download";
            
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, operationPath, downloadSingleIManageDocumentJson, "application/json", APIVersion.v3_0);
        }

        public Task<Stream> DownloadSingleDocumentV30Async(DownloadSingleIManageDocumentJson downloadSingleIManageDocumentJson)
        
        {
            

            string operationPath = "/wopi/imanage/download";
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, operationPath, downloadSingleIManageDocumentJson, "application/json", APIVersion.v3_0);
        }

        

        /// <summary>
        /// Selection-based requests go to the plain "/wopi/download" path, which has no source
        /// segment.
        /// </summary>
        public Stream DownloadSingleDocumentV30(DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        
        {
            

            string operationPath = "/wopi/download";
            
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.POST, operationPath, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0);
        }

        public Task<Stream> DownloadSingleDocumentV30Async(DownloadSingleDocumentSelectionJson downloadSingleDocumentSelectionJson)
        
        {
            

            string operationPath = "/wopi/download";
            
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.POST, operationPath, downloadSingleDocumentSelectionJson, "application/json", APIVersion.v3_0);
        }

        

        /// <summary>
        /// Posts the request to "/wopi/subdomain" and returns a SubdomainNameJson.
        /// </summary>
        public SubdomainNameJson GetSubdomainForDocumentOrWorkspaceV30(GetSubdomainForDocumentOrWorkspaceRequestJson getSubdomainForDocumentOrWorkspaceRequestJson)
        
        {
            

            string operationPath = "/wopi/subdomain";
            
            return m_ApiRunner.SendAPIRequest<SubdomainNameJson>(RequestMethod.POST, operationPath, getSubdomainForDocumentOrWorkspaceRequestJson, "application/json", APIVersion.v3_0);
        }

        public Task<SubdomainNameJson> GetSubdomainForDocumentOrWorkspaceV30Async(GetSubdomainForDocumentOrWorkspaceRequestJson getSubdomainForDocumentOrWorkspaceRequestJson)
        
        {
            

            string operationPath = "/wopi/subdomain";
            
            return m_ApiRunner.SendAPIRequestAsync<SubdomainNameJson>(RequestMethod.POST, operationPath, getSubdomainForDocumentOrWorkspaceRequestJson, "application/json", APIVersion.v3_0);
        }

        

        /// <summary>
        /// Posts getWopiProofKeyJson to "/wopi/proofkey" and returns a WopiProofKeyJson; like every
        /// method in this class, it uses POST with a JSON body.
        /// </summary>
        public WopiProofKeyJson GetWopiProofKeyV30(GetWopiProofKeyJson getWopiProofKeyJson)
        
        {
            

            string operationPath = "/wopi/proofkey";
            
            return m_ApiRunner.SendAPIRequest<WopiProofKeyJson>(RequestMethod.POST, operationPath, getWopiProofKeyJson, "application/json", APIVersion.v3_0);
        }

        public Task<WopiProofKeyJson> GetWopiProofKeyV30Async(GetWopiProofKeyJson getWopiProofKeyJson)
        
        {
            

            string operationPath = "/wopi/proofkey";
            
            return m_ApiRunner.SendAPIRequestAsync<WopiProofKeyJson>(RequestMethod.POST, operationPath, getWopiProofKeyJson, "application/json", APIVersion.v3_0);
        }

        

    }
}
