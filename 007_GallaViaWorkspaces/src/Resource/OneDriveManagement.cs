/*
 * Wraps three POST endpoints under /transient/onedrive/ that add a site and list sites and
 * libraries. Each is a blocking method with an async twin that uses the same path,
 * "application/json" and APIVersion.v3_0. Calls go through an ApiRunner built in the constructor
 * from the given connection and session callbacks. The class keeps no other state, so the calls
 * can run in any order, and each pair repeats its path literal, so paths must be changed in both.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Threading.Tasks;


namespace GallaVia.Workspaces.Resource
{
    public class OneDriveManagement
    {
        /// <summary>
        /// Built once per instance and used by all six methods.
        /// </summary>
        private ApiRunner m_ApiRunner;

        public OneDriveManagement(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        
        /// <summary>
        /// Returns a single AddSiteOutputJson object rather than a list, unlike the two listing
        /// calls below.
        /// </summary>
        public AddSiteOutputJson AddSiteV30(AddSiteInputJson addSiteInputJson)
        {
            string resourceUri = "/transient/onedrive/add/site";
            return this.m_ApiRunner.SendAPIRequest<AddSiteOutputJson>(RequestMethod.POST, resourceUri, addSiteInputJson, "application/json", APIVersion.v3_0);
        }

        public async Task<AddSiteOutputJson> AddSiteV30Async(AddSiteInputJson addSiteInputJson)
        {
            string resourceUri = "/transient/onedrive/add/site";
            return await this.m_ApiRunner.SendAPIRequestAsync<AddSiteOutputJson>(RequestMethod.POST, resourceUri, addSiteInputJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Libraries come back wrapped in ItemListJson rather than the PagingItemListJson used by
        /// some other resource classes.
        /// </summary>
        public ItemListJson<ListLibrariesOutputJson> ListLibrariesV30(ListLibrariesInputJson listLibrariesInputJson)
        {
            string resourceUri = "/transient/onedrive/list/libraries";
            return this.m_ApiRunner.SendAPIRequest<ItemListJson<ListLibrariesOutputJson>>(RequestMethod.POST, resourceUri, listLibrariesInputJson, "application/json", APIVersion.v3_0);
        }

        public async Task<ItemListJson<ListLibrariesOutputJson>> ListLibrariesV30Async(ListLibrariesInputJson listLibrariesInputJson)
        {
            string resourceUri = "/transient/onedrive/list/libraries";
            return await this.m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListLibrariesOutputJson>>(RequestMethod.POST, resourceUri, listLibrariesInputJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Same request pattern as ListLibrariesV30, with ListSitesInputJson in and
        /// ListSitesOutputJson entries out.
        /// </summary>
        public ItemListJson<ListSitesOutputJson> ListSitesV30(ListSitesInputJson listSitesInputJson)
        {
            string resourceUri = "/transient/onedrive/list/sites";
            return this.m_ApiRunner.SendAPIRequest<ItemListJson<ListSitesOutputJson>>(RequestMethod.POST, resourceUri, listSitesInputJson, "application/json", APIVersion.v3_0);
        }

        public async Task<ItemListJson<ListSitesOutputJson>> ListSitesV30Async(ListSitesInputJson listSitesInputJson)
        {
            string resourceUri = "/transient/onedrive/list/sites";
            return await this.m_ApiRunner.SendAPIRequestAsync<ItemListJson<ListSitesOutputJson>>(RequestMethod.POST, resourceUri, listSitesInputJson, "application/json", APIVersion.v3_0);
        }


    }
}
