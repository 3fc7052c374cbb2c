/*
 * Request for listing the entities of one room, chosen by GUID or numeric id. Ascending order and
 * member fetching are both on by default.
 */
using System;

namespace GallaVia.Workspaces.Json
{
   public class ListRoomEntitiesJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "ascending")]
      public Boolean? Ascending { get; set; } = true;

      [Newtonsoft.Json.JsonProperty(PropertyName = "roomGuid")]
      public string RoomGuid
      { get; set; }
      /// <summary>
      /// Has no initializer, so Pagination is null unless the caller or the JSON supplies it.
      /// </summary>
      [Newtonsoft.Json.JsonProperty(PropertyName = "pagination")]
      public PaginationJson Pagination
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "roomId")]
      public int? RoomId
      { get; set; }
      [Newtonsoft.Json.JsonProperty(PropertyName = "fetchMembers")]
      public Boolean? FetchMembers { get; set; } = true;

   }
}
