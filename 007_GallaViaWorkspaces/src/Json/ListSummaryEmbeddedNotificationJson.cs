/*
 * Request for an embedded notification summary for one device type, with a page size of 200 unless
 * set.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListSummaryEmbeddedNotificationJson : BaseJson
   {
      [Newtonsoft.Json.JsonProperty(PropertyName = "deviceType")]
      public String DeviceType
      { get; set; }

      [Newtonsoft.Json.JsonProperty(PropertyName = "pageSize")]
      public Int32? PageSize { get; set; } = 200;
   }
}
