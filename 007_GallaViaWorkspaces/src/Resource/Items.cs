/*
 * Wraps five item endpoints (all favorites, favorites, recent shared-with-me, shared-with-me and
 * mark favorite), each as a blocking method and an async twin. Every method sets its resource
 * path, then hands POST, that path, the caller's request object, "application/json" and
 * APIVersion.v3_0 to the ApiRunner built in the constructor. It returns the runner's result as the
 * type named in the generic argument. The class keeps no other state, so calls may come in any
 * order. Each pair repeats its path literal, so a path change must be made in both members.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Threading.Tasks;


namespace GallaVia.Workspaces.Resource
{
    public class Items
    {
        /// <summary>
        /// Created once per instance from the constructor's connection and callbacks; each of the
        /// classes here builds its own runner rather than sharing one.
        /// </summary>
        private ApiRunner m_ApiRunner;

        public Items(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        
        /// <summary>
        /// Sends the body to /items/allFavorites; the entries come back typed only as BaseJson
        /// inside a paging list.
        /// </summary>
        public PagingItemListJson<BaseJson> GetAllFavoritesV30(ListAllFavoriteItemsJson listAllFavoriteItemsJson)
        {
            string resourceUri = "/items/allFavorites";
            return this.m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listAllFavoriteItemsJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Awaits the runner's async send instead of the blocking one; path and arguments must stay
        /// identical to GetAllFavoritesV30.
        /// </summary>
        public async Task<PagingItemListJson<BaseJson>> GetAllFavoritesV30Async(ListAllFavoriteItemsJson listAllFavoriteItemsJson)
        {
            string resourceUri = "/items/allFavorites";
            return await this.m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listAllFavoriteItemsJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Same shape as GetAllFavoritesV30, differing only in the /items/favorites path and the
        /// ListFavoriteItemsJson request type.
        /// </summary>
        public PagingItemListJson<BaseJson> GetFavoritesV30(ListFavoriteItemsJson listFavoriteItemsJson)
        {
            string resourceUri = "/items/favorites";
            return this.m_ApiRunner.SendAPIRequest<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listFavoriteItemsJson, "application/json", APIVersion.v3_0);
        }

        public async Task<PagingItemListJson<BaseJson>> GetFavoritesV30Async(ListFavoriteItemsJson listFavoriteItemsJson)
        {
            string resourceUri = "/items/favorites";
            return await this.m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<BaseJson>>(RequestMethod.POST, resourceUri, listFavoriteItemsJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Unlike GetSharedWithMeV30, this returns an ItemListJson rather than a
        /// PagingItemListJson, so code handling both cannot assume one list wrapper.
        /// </summary>
        public ItemListJson<SharedWithMeResponseJson> GetRecentSharedWithMeV30(RecentSharedWithMeJson recentSharedWithMeJson)
        {
            string resourceUri = "/items/recent/sharedWithMe";
            return this.m_ApiRunner.SendAPIRequest<ItemListJson<SharedWithMeResponseJson>>(RequestMethod.POST, resourceUri, recentSharedWithMeJson, "application/json", APIVersion.v3_0);
        }

        public async Task<ItemListJson<SharedWithMeResponseJson>> GetRecentSharedWithMeV30Async(RecentSharedWithMeJson recentSharedWithMeJson)
        {
            string resourceUri = "/items/recent/sharedWithMe";
            return await this.m_ApiRunner.SendAPIRequestAsync<ItemListJson<SharedWithMeResponseJson>>(RequestMethod.POST, resourceUri, recentSharedWithMeJson, "application/json", APIVersion.v3_0);
        }


        public PagingItemListJson<SharedWithMeResponseJson> GetSharedWithMeV30(SharedWithMeJson sharedWithMeJson)
        {
            string resourceUri = "/items/sharedWithMe";
            return this.m_ApiRunner.SendAPIRequest<PagingItemListJson<SharedWithMeResponseJson>>(RequestMethod.POST, resourceUri, sharedWithMeJson, "application/json", APIVersion.v3_0);
        }

        public async Task<PagingItemListJson<SharedWithMeResponseJson>> GetSharedWithMeV30Async(SharedWithMeJson sharedWithMeJson)
        {
            string resourceUri = "/items/sharedWithMe";
            return await this.m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<SharedWithMeResponseJson>>(RequestMethod.POST, resourceUri, sharedWithMeJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Returns a BulkOperationResultJson, the same result type the Logs and Notifications
        /// classes use for their bulk calls.
        /// </summary>
        public BulkOperationResultJson MarkItemsFavoriteV30(MarkItemsStarredJson markItemsStarredJson)
        {
            string resourceUri = "/items/markFavorite";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, markItemsStarredJson, "application/json", APIVersion.v3_0);
        }

        public async Task<BulkOperationResultJson> MarkItemsFavoriteV30Async(MarkItemsStarredJson markItemsStarredJson)
        {
            string resourceUri = "/items/markFavorite";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, markItemsStarredJson, "application/json", APIVersion.v3_0);
        }


    }
}
