/*
 * Lists the watermark positions to remove. The set starts empty and holds each position at most
 * once.
 */
using System.Collections.Generic;
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;

namespace GallaVia.Workspaces.Json
{
    public class DeleteOrganizationWatermarkJson : BaseJson
    {
        [JsonProperty(PropertyName = WorkspacesSdkHelper.WATERMARK_POSITIONS)]
        public HashSet<WaterMarkPosition> WatermarkPositions { get; set; } =
            new HashSet<WaterMarkPosition>();
    }
}
