/*
 * One audit-log entry as returned by the server. It records which area changed, the old and new
 * values as strings, who made the change, and when, where and from which device.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationAuditLogsResponseJson : BaseJson
   {

      /// <summary>
      /// Area is the enum form and AreaDescr is a separate string; this class does not derive one
      /// from the other.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "area")]
      public Enums.OrganizationAuditAreaEnum? Area
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "organizationId")]
      public int? OrganizationId
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "newValue")]
      public string NewValue
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "actionType")]
      public string ActionType
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "geoLocation")]
      public string GeoLocation
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "changingUserName")]
      public string ChangingUserName
      { get; set; }
      /// <summary>
      /// Nullable, so an entry without a changeDate deserializes with no date rather than
      /// DateTime.MinValue.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "changeDate")]
      public DateTime? ChangeDate
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "areaDescr")]
      public string AreaDescr
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "changingUserIP")]
      public string ChangingUserIP
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "oldValue")]
      public string OldValue
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "deviceName")]
      public string DeviceName
      { get; set; }

   }
}
