/*
 * Request options for listing notifications: the sort field, the sort direction, whether read
 * items are included, and paging.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListNotificationsJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "orderAscending")]
      public Boolean? OrderAscending { get; set; } = false;

      [Newtonsoft.Json.JsonProperty(PropertyName = "includeRead")]
      public Boolean? IncludeRead { get; set; } = true;

      /// <summary>
      /// By default the request sorts by SENDER_ADDRESS in descending order and includes read
      /// items. PaginationInfo has no initializer and stays null unless assigned.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "order")]
      public Enums.UserNotificationOrder? Order { get; set; } = Enums.UserNotificationOrder.SENDER_ADDRESS;

      [Newtonsoft.Json.JsonProperty(PropertyName = "paginationInfo")]
      public PaginationJson PaginationInfo { get; set; }

   }
}
