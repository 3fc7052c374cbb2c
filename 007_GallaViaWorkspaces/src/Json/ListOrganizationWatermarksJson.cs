/*
 * Request naming the watermark positions to list. The set starts empty and collapses repeated
 * positions.
 */
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
   public class ListOrganizationWatermarksJson : BaseJson
   {

      [Newtonsoft.Json.JsonProperty(PropertyName = "watermarkPositions")]
      public HashSet<Enums.WaterMarkPosition> WatermarkPositions { get; set; } = new HashSet<Enums.WaterMarkPosition>();

   }
}
