/*
 * Holds paging parameters, pageNumber and pageSize, which default to page 0 with 25 items.
 */
namespace GallaVia.Workspaces.Json
{
  using Newtonsoft.Json;

  public class PaginationJson : BaseJson
  {
    [JsonProperty(PropertyName = "pageNumber")]
    public int? PageNumber { get; set; } = 0;

    [JsonProperty(PropertyName = "pageSize")]
    public int? PageSize { get; set; } = 25;
  }
}
