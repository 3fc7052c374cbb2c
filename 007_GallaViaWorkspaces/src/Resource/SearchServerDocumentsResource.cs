namespace GallaVia.Workspaces.Resource
{
    using GallaVia.Workspaces.Core;
    using GallaVia.Workspaces.Json;
    using System.IO;
    using System.Threading.Tasks;



        /// <summary>
        /// Although this class is named for search indexing, its route is under /documents and it
        /// is sent at API version 3.0 like the others.
        /// </summary>
        public class SearchServerDocumentsResource
    {
        private ApiRunner m_ApiRunner;

        public SearchServerDocumentsResource(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            this.m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /// <summary>
        /// Get document from BB10 server for indexing. Document size limit is 20MB.
        /// </summary>
        /// <param name="guid"> BB10 document GUID taken from the request URL (string)</param>
        public Stream GetDocumentForIndexingVsearch10(string guid)
        {
            // The guid is inserted into the path unchanged. The body is returned as a raw Stream,
            // not parsed as JSON.
            string url = $"/documents/download/{guid}";
            return m_ApiRunner.SendAPIRequest<Stream>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Get document from BB10 server for indexing. Document size limit is 20MB.
        /// </summary>
        /// <param name="guid"> BB10 document GUID taken from the request URL (string)</param>
        public Task<Stream> GetDocumentForIndexingVsearch10Async(string guid)
        {
            // Must match the synchronous download path and also returns a raw Stream.
            string url = $"/documents/download/{guid}";
            return m_ApiRunner.SendAPIRequestAsync<Stream>(RequestMethod.GET, url, null, "application/json", APIVersion.v3_0);
        }
    }
}
