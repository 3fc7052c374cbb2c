namespace GallaVia.Workspaces.Resource
{
    using GallaVia.Workspaces.Core;
    using GallaVia.Workspaces.Json;
    using System.IO;
    using System.Threading.Tasks;



        /// <summary>
        /// Each Search instance owns a separate ApiRunner built from the given connection and
        /// callbacks.
        /// </summary>
        public class Search
    {
        private ApiRunner m_ApiRunner;

        public Search(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            this.m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        /// <summary>
        /// Autocompletes files and folders metadata which the end user or the group have on their room space.
        /// </summary>
        /// <param name="autocompleteRequestJson"> <br>
        public PagingItemListJson<BaseJson> AutoCompleteV30(AutocompleteRequestJson autocompleteRequestJson)
        {
            // The result is paged and typed as BaseJson. Callers must inspect or cast each item to
            // tell files from folders.
            string url = "/search/autocomplete";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, url, autocompleteRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Autocompletes files and folders metadata which the end user or the group have on their room space.
        /// </summary>
        /// <param name="autocompleteRequestJson"> <br>
        public Task<PagingItemListJson<BaseJson>> AutoCompleteV30Async(AutocompleteRequestJson autocompleteRequestJson)
        {
            string url = "/search/autocomplete";
            // Must match the synchronous autocomplete path.
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, url, autocompleteRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Search for folders and documents inside room space.<br>
        /// content - General: File-name, file content, file metadata.<br>
        /// migrated - The creation time the files were migrated.<br>
        /// annotationContent - The annotated words on the file<br>
        /// 
        /// Notice: Response <b>Status <i>416</i></b> is returned when document is found on the server. The document was found in the search index, however the index is old and the file does not exist anymore, therefore, it cannot be accessed.
        /// 
        /// </summary>
        /// <param name="searchRequestJson"> <br>
        public PagingItemListJson<BaseJson> SearchV30(SearchRequestJson searchRequestJson)
        {
            // The trailing slash is part of the search route. Per the summary above, a 416 status
            // can come back for stale index hits, so callers should expect it as a possible
            // outcome.
            string url = "/search/";
            return m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, url, searchRequestJson, "application/json", APIVersion.v3_0);
        }
        /// <summary>
        /// Search for folders and documents inside room space.<br>
        /// content - General: File-name, file content, file metadata.<br>
        /// migrated - The creation time the files were migrated.<br>
        /// annotationContent - The annotated words on the file<br>
        /// 
        /// Notice: Response <b>Status <i>416</i></b> is returned when document is found on the server. The document was found in the search index, however the index is old and the file does not exist anymore, therefore, it cannot be accessed.
        /// 
        /// </summary>
        /// <param name="searchRequestJson"> <br>
        public Task<PagingItemListJson<BaseJson>> SearchV30Async(SearchRequestJson searchRequestJson)
        {
            // Must match the synchronous path, including the trailing slash.
            string url = "/search/";
            return m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, url, searchRequestJson, "application/json", APIVersion.v3_0);
        }
    }
}
