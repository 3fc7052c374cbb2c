namespace GallaVia.Workspaces.Json
{
  /// <summary>
  /// This entity represents a request for org license expiration date
  /// </summary>
  public class OrgLicenseExpirationTimeRequestJson : BaseJson
  {
  }
}
