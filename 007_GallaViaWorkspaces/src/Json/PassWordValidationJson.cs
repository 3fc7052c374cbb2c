/*
 * Holds a password validation result: an ok flag that is false unless set, plus a message.
 */
namespace GallaVia.Workspaces.Json
{
  using Newtonsoft.Json;

  public class PassWordValidationJson : BaseJson
  {
    [JsonProperty(PropertyName = "ok")]
    public bool? Ok { get; set; } = false;

    [JsonProperty(PropertyName = "message")]
    public string Message { get; set; }
  }
}
