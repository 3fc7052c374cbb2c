/*
 * Covers two notification families: plain notifications under /notifications and embedded ones
 * under /notifications/embedded, plus per-user device and workspace settings. Each operation is a
 * blocking method with an async twin that sends identical arguments through the ApiRunner made in
 * the constructor. Those arguments are POST, the path, the caller's request object,
 * "application/json" and APIVersion.v3_0. Listing, counting, marking, hiding and deleting are
 * separate calls, and the class holds no state between them beyond the runner, so the caller sets
 * the order. Device settings are read and written with the same
 * UserDeviceNotificationTypeSettingsJson type, so a fetched value can be edited and posted back.
 */
using GallaVia.Workspaces.Core;
using GallaVia.Workspaces.Json;
using System;
using System.Threading.Tasks;


namespace GallaVia.Workspaces.Resource
{
    public class Notifications
    {
        /// <summary>
        /// Built once in the constructor and reused by every method of this instance.
        /// </summary>
        private ApiRunner m_ApiRunner;

        public Notifications(IConnection connection, ISessionCallbacks sessionCallbacks)
        {
            m_ApiRunner = new ApiRunner(connection, sessionCallbacks);
        }

        
        /// <summary>
        /// Embedded-family delete. The plain-family delete is DeleteNotificationsV30 with its own
        /// request type, and both return a BulkOperationResultJson.
        /// </summary>
        public BulkOperationResultJson DeleteEmbeddedNotificationsV30(DeleteEmbeddedNotificationJson deleteEmbeddedNotificationJson)
        {
            string resourceUri = "/notifications/embedded/delete";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, deleteEmbeddedNotificationJson, "application/json", APIVersion.v3_0);
        }

        /// <summary>
        /// Mirrors DeleteEmbeddedNotificationsV30 but awaits the runner's async send instead of the
        /// blocking one.
        /// </summary>
        public async Task<BulkOperationResultJson> DeleteEmbeddedNotificationsV30Async(DeleteEmbeddedNotificationJson deleteEmbeddedNotificationJson)
        {
            string resourceUri = "/notifications/embedded/delete";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, deleteEmbeddedNotificationJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Plain-family delete at /notifications/delete; the distinct DeleteNotificationJson type
        /// stops an embedded delete body from being passed here at compile time.
        /// </summary>
        public BulkOperationResultJson DeleteNotificationsV30(DeleteNotificationJson deleteNotificationJson)
        {
            string resourceUri = "/notifications/delete";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, deleteNotificationJson, "application/json", APIVersion.v3_0);
        }

        public async Task<BulkOperationResultJson> DeleteNotificationsV30Async(DeleteNotificationJson deleteNotificationJson)
        {
            string resourceUri = "/notifications/delete";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, deleteNotificationJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Plain notifications come back as a PagingItemListJson, while the embedded lists come
        /// back as ItemListJson, so code reading both cannot share one wrapper type.
        /// </summary>
        public PagingItemListJson<NotificationJson> GetNotificationsV30(ListNotificationsJson listNotificationsJson)
        {
            string resourceUri = "/notifications/list";
            return this.m_ApiRunner.SendAPIRequest<PagingItemListJson<NotificationJson>>(RequestMethod.POST, resourceUri, listNotificationsJson, "application/json", APIVersion.v3_0);
        }

        public async Task<PagingItemListJson<NotificationJson>> GetNotificationsV30Async(ListNotificationsJson listNotificationsJson)
        {
            string resourceUri = "/notifications/list";
            return await this.m_ApiRunner.SendAPIRequestAsync<PagingItemListJson<NotificationJson>>(RequestMethod.POST, resourceUri, listNotificationsJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Its path adds /count to the embedded all-list path and returns a count-specific response
        /// type instead of a list; it does not require a prior list call.
        /// </summary>
        public TotalEmbeddedNotificationsResponseJson GetTotalEmbeddedNotificationsV30(TotalEmbeddedNotificationsRequestJson totalEmbeddedNotificationsRequestJson)
        {
            string resourceUri = "/notifications/embedded/all/list/count";
            return this.m_ApiRunner.SendAPIRequest<TotalEmbeddedNotificationsResponseJson>(RequestMethod.POST, resourceUri, totalEmbeddedNotificationsRequestJson, "application/json", APIVersion.v3_0);
        }

        public async Task<TotalEmbeddedNotificationsResponseJson> GetTotalEmbeddedNotificationsV30Async(TotalEmbeddedNotificationsRequestJson totalEmbeddedNotificationsRequestJson)
        {
            string resourceUri = "/notifications/embedded/all/list/count";
            return await this.m_ApiRunner.SendAPIRequestAsync<TotalEmbeddedNotificationsResponseJson>(RequestMethod.POST, resourceUri, totalEmbeddedNotificationsRequestJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Although it only reads, this uses POST with a DeviceTypeJson body, like every method in
        /// the class. Its result type is the input type of SetUserDeviceNotificationSettingsV30.
        /// </summary>
        public UserDeviceNotificationTypeSettingsJson GetUserDeviceNotificationSettingsListV30(DeviceTypeJson deviceTypeJson)
        {
            string resourceUri = "/notifications/user/device/notifications/settings/list";
            return this.m_ApiRunner.SendAPIRequest<UserDeviceNotificationTypeSettingsJson>(RequestMethod.POST, resourceUri, deviceTypeJson, "application/json", APIVersion.v3_0);
        }

        public async Task<UserDeviceNotificationTypeSettingsJson> GetUserDeviceNotificationSettingsListV30Async(DeviceTypeJson deviceTypeJson)
        {
            string resourceUri = "/notifications/user/device/notifications/settings/list";
            return await this.m_ApiRunner.SendAPIRequestAsync<UserDeviceNotificationTypeSettingsJson>(RequestMethod.POST, resourceUri, deviceTypeJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Returns every embedded notification matching the ListAllNotificationsJson query as one
        /// ItemListJson. ListEmbeddedSummaryNotificationsListV30 returns summary entries instead.
        /// </summary>
        public ItemListJson<EmbeddedNotificationJson> ListAllEmbeddedNotificationsListV30(ListAllNotificationsJson listAllNotificationsJson)
        {
            string resourceUri = "/notifications/embedded/all/list";
            return this.m_ApiRunner.SendAPIRequest<ItemListJson<EmbeddedNotificationJson>>(RequestMethod.POST, resourceUri, listAllNotificationsJson, "application/json", APIVersion.v3_0);
        }

        public async Task<ItemListJson<EmbeddedNotificationJson>> ListAllEmbeddedNotificationsListV30Async(ListAllNotificationsJson listAllNotificationsJson)
        {
            string resourceUri = "/notifications/embedded/all/list";
            return await this.m_ApiRunner.SendAPIRequestAsync<ItemListJson<EmbeddedNotificationJson>>(RequestMethod.POST, resourceUri, listAllNotificationsJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Summary counterpart of the full embedded list, served from
        /// /notifications/embedded/summary/list with SummaryEmbeddedNotificationJson entries.
        /// </summary>
        public ItemListJson<SummaryEmbeddedNotificationJson> ListEmbeddedSummaryNotificationsListV30(ListSummaryEmbeddedNotificationJson listSummaryEmbeddedNotificationJson)
        {
            string resourceUri = "/notifications/embedded/summary/list";
            return this.m_ApiRunner.SendAPIRequest<ItemListJson<SummaryEmbeddedNotificationJson>>(RequestMethod.POST, resourceUri, listSummaryEmbeddedNotificationJson, "application/json", APIVersion.v3_0);
        }

        public async Task<ItemListJson<SummaryEmbeddedNotificationJson>> ListEmbeddedSummaryNotificationsListV30Async(ListSummaryEmbeddedNotificationJson listSummaryEmbeddedNotificationJson)
        {
            string resourceUri = "/notifications/embedded/summary/list";
            return await this.m_ApiRunner.SendAPIRequestAsync<ItemListJson<SummaryEmbeddedNotificationJson>>(RequestMethod.POST, resourceUri, listSummaryEmbeddedNotificationJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Marks embedded notifications. The plain family's equivalent is MarkNotificationsV30;
        /// each takes its own request type and returns a BulkOperationResultJson.
        /// </summary>
        public BulkOperationResultJson MarkEmbeddedNotificationsV30(MarkEmbeddedNotificationJson markEmbeddedNotificationJson)
        {
            string resourceUri = "/notifications/embedded/mark";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, markEmbeddedNotificationJson, "application/json", APIVersion.v3_0);
        }

        public async Task<BulkOperationResultJson> MarkEmbeddedNotificationsV30Async(MarkEmbeddedNotificationJson markEmbeddedNotificationJson)
        {
            string resourceUri = "/notifications/embedded/mark";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, markEmbeddedNotificationJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Plain-family mark at /notifications/mark; its MarkNotificationJson body is a different
        /// type from the embedded mark's request.
        /// </summary>
        public BulkOperationResultJson MarkNotificationsV30(MarkNotificationJson markNotificationJson)
        {
            string resourceUri = "/notifications/mark";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, markNotificationJson, "application/json", APIVersion.v3_0);
        }

        public async Task<BulkOperationResultJson> MarkNotificationsV30Async(MarkNotificationJson markNotificationJson)
        {
            string resourceUri = "/notifications/mark";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, markNotificationJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Hides notifications at /notifications/hide, a separate endpoint and request type from
        /// DeleteNotificationsV30.
        /// </summary>
        public BulkOperationResultJson SetHideUserNotificationsV30(HideNotificationJson hideNotificationJson)
        {
            string resourceUri = "/notifications/hide";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, hideNotificationJson, "application/json", APIVersion.v3_0);
        }

        public async Task<BulkOperationResultJson> SetHideUserNotificationsV30Async(HideNotificationJson hideNotificationJson)
        {
            string resourceUri = "/notifications/hide";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, hideNotificationJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Writes device notification settings using the type
        /// GetUserDeviceNotificationSettingsListV30 returns, so a read-edit-write round trip needs
        /// no conversion.
        /// </summary>
        public BulkOperationResultJson SetUserDeviceNotificationSettingsV30(UserDeviceNotificationTypeSettingsJson userDeviceNotificationTypeSettingsJson)
        {
            string resourceUri = "/notifications/user/device/notifications/settings/set";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, userDeviceNotificationTypeSettingsJson, "application/json", APIVersion.v3_0);
        }

        public async Task<BulkOperationResultJson> SetUserDeviceNotificationSettingsV30Async(UserDeviceNotificationTypeSettingsJson userDeviceNotificationTypeSettingsJson)
        {
            string resourceUri = "/notifications/user/device/notifications/settings/set";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, userDeviceNotificationTypeSettingsJson, "application/json", APIVersion.v3_0);
        }


        /// <summary>
        /// Sends workspace settings as one list-typed body in a single request and returns a
        /// BulkOperationResultJson; its path mirrors the device settings path with workspace in
        /// place of device.
        /// </summary>
        public BulkOperationResultJson SetUserWorkspaceNotificationSettingsV30(ListUserWorkspaceNotificationsSettingsJson listUserWorkspaceNotificationsSettingsJson)
        {
            string resourceUri = "/notifications/user/workspace/notifications/settings/set";
            return this.m_ApiRunner.SendAPIRequest<BulkOperationResultJson>(RequestMethod.POST, resourceUri, listUserWorkspaceNotificationsSettingsJson, "application/json", APIVersion.v3_0);
        }

        public async Task<BulkOperationResultJson> SetUserWorkspaceNotificationSettingsV30Async(ListUserWorkspaceNotificationsSettingsJson listUserWorkspaceNotificationsSettingsJson)
        {
            string resourceUri = "/notifications/user/workspace/notifications/settings/set";
            return await this.m_ApiRunner.SendAPIRequestAsync<BulkOperationResultJson>(RequestMethod.POST, resourceUri, listUserWorkspaceNotificationsSettingsJson, "application/json", APIVersion.v3_0);
        }


    }
}
