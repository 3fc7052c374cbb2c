namespace GallaVia.Workspaces.Json
{
  using System;
  using GallaVia.Workspaces.Enums;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a log history item of action performed by an organization user.
  /// </summary>
  public class OrganizationRoleLogRecordJson : BaseJson
  {
    /// <summary>
    /// Address of the organization user.
    /// </summary>
    [JsonProperty(PropertyName = "userAddress")]
    public string UserAddress { get; set; }

    /// <summary>
    /// The action.
    /// </summary>
    [JsonProperty(PropertyName = "actionType")]
    public OrganizationRoleActionType? ActionType { get; set; }

    /// <summary>
    /// Address of the user who impacted by the action.
    /// </summary>
    [JsonProperty(PropertyName = "affectedEntityAddress")]
    public string AffectedEntityAddress { get; set; }

    /// <summary>
    /// The organization role applies to this action.
    /// </summary>
    [JsonProperty(PropertyName = "orgRoleType")]
    public OrgRoleType? OrgRoleType { get; set; }

    /// <summary>
    /// The comment that appears in action log.
    /// </summary>
    [JsonProperty(PropertyName = "comment")]
    public string Comment { get; set; }

    /// <summary>
    /// Address of the user (2013/03/26).
    /// </summary>
    [Obsolete]
    [JsonProperty(PropertyName = "userAdress")]
    public string UserAdress { get; set; }

    /// <summary>
    /// Date and time action performed.
    /// </summary>
    [JsonProperty(PropertyName = "actionDate")]
    public DateTime? ActionDate { get; set; }
  }
}
