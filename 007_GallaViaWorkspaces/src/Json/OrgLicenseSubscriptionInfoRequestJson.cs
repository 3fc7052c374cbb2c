namespace GallaVia.Workspaces.Json
{
  /// <summary>
  /// This entity represents a request for GetOrgLicenseSubscriptionInfoSynced
  /// </summary>
  public class OrgLicenseSubscriptionInfoRequestJson : BaseJson
  {
  }
}
