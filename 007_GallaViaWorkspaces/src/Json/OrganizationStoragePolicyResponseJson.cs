namespace GallaVia.Workspaces.Json
{
  using Newtonsoft.Json;

  /// <summary>
  /// Organization Storage policies.
  /// </summary>
  public class OrganizationStoragePolicyResponseJson : BaseJson
  {
    /// <summary>
    /// Gets or sets the total user threshold in MBytes
    /// </summary>
    [JsonProperty(PropertyName = "totalUserThresholdInMB")]
    public int? TotalUserThresholdInMB { get; set; }

    /// <summary>
    /// Gets or sets a flag to send user report to admins
    /// </summary>
    [JsonProperty(PropertyName = "sendUserReportToAdmins")]
    public bool? SendUserReportToAdmins { get; set; }

    /// <summary>
    /// Gets or sets the days till remove files from recyclebin
    /// </summary>
    [JsonProperty(PropertyName = "daysTillPermanentlyDeleteFromRb")]
    public int? DaysTillPermanentlyDeleteFromRb { get; set; }

    /// <summary>
    /// Gets or sets the number of versions to keep
    /// </summary>
    [JsonProperty(PropertyName = "numOfVersionsToKeepFiles")]
    public int? NumOfVersionsToKeepFiles { get; set; }

    /// <summary>
    /// Gets or sets a flag to enable sending users report
    /// </summary>
    [JsonProperty(PropertyName = "enableSendingUsersReport")]
    public bool? EnableSendingUsersReport { get; set; }

    /// <summary>
    /// Gets or sets the number of daily versions to keep
    /// </summary>
    [JsonProperty(PropertyName = "numOfDailyVersionsToKeep")]
    public int? NumOfDailyVersionsToKeep { get; set; }

    /// <summary>
    /// Gets or sets a flag to send user report to super admins
    /// </summary>
    [JsonProperty(PropertyName = "sendUserReportToSuperAdmins")]
    public bool? SendUserReportToSuperAdmins { get; set; }

    /// <summary>
    /// Gets or sets the number of weekly versions to keep
    /// </summary>
    [JsonProperty(PropertyName = "numOfWeeklyVersionsToKeep")]
    public int? NumOfWeeklyVersionsToKeep { get; set; }

    /// <summary>
    /// Gets or sets the inactivity days till delete room
    /// </summary>
    [JsonProperty(PropertyName = "inactivityDaysTillDeleteRoom")]
    public int? InactivityDaysTillDeleteRoom { get; set; }

    /// <summary>
    /// Gets or sets the inactivity days till delete sds file
    /// </summary>
    [JsonProperty(PropertyName = "inactivityDaysTillDeleteSdsFile")]
    public int? InactivityDaysTillDeleteSdsFile { get; set; }

    /// <summary>
    /// Gets or sets the precentage total organization threshold
    /// </summary>
    [JsonProperty(PropertyName = "precentageTotalOrgThreshold")]
    public int? PrecentageTotalOrgThreshold { get; set; }

    /// <summary>
    /// Gets or sets the number of monthly versions to keep
    /// </summary>
    [JsonProperty(PropertyName = "numOfMonthlyVersionsToKeep")]
    public int? NumOfMonthlyVersionsToKeep { get; set; }

    /// <summary>
    /// Gets or sets a flag to send org report to admins
    /// </summary>
    [JsonProperty(PropertyName = "sendOrgReportToAdmins")]
    public bool? SendOrgReportToAdmins { get; set; }

    /// <summary>
    /// Gets or sets a flag to send org report to super admins
    /// </summary>
    [JsonProperty(PropertyName = "sendOrgReportToSuperAdmins")]
    public bool? SendOrgReportToSuperAdmins { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether gfs version retention enabled
    /// </summary>
    [JsonProperty(PropertyName = "enableGFSVersionRetention")]
    public bool? EnableGFSVersionRetention { get; set; }
  }
}
