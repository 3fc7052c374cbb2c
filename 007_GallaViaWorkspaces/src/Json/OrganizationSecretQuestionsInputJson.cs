namespace GallaVia.Workspaces.Json
{
  /// <summary>
  /// This entity represents an input for set secret questions request
  /// </summary>
  public class OrganizationSecretQuestionsInputJson : BaseJson
  {
  }
}
