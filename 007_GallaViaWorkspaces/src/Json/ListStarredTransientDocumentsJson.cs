/*
 * Request for starred transient documents whose pagination starts as a fresh PaginationJson rather
 * than null.
 */
namespace GallaVia.Workspaces.Json
{
   public class ListStarredTransientDocumentsJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "pagination")]
      public PaginationJson Pagination { get; set; } = new PaginationJson();

   }
}
