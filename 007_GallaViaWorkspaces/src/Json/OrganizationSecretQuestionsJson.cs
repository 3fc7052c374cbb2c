namespace GallaVia.Workspaces.Json
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// This entity represents a container of secret questions for organization administrators.
  /// </summary>
  public class OrganizationSecretQuestionsJson : BaseJson
  {
    /// <summary>
    /// Gets or sets the secret questions.
    /// </summary>
    [JsonProperty(PropertyName = "secretQuestions")]
    public HashSet<string> SecretQuestions { get; set; } = new HashSet<string>();
  }
}
