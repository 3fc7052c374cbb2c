/*
 * Wraps a list of per-user summary email requests, one SendSummaryEmailPerUserJson per recipient.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace GallaVia.Workspaces.Json
{
    public class SendSummaryEmailJson : BaseJson
    {
        [JsonProperty(PropertyName = "sendSummaryEmailPerUserJsons")]
        public List<SendSummaryEmailPerUserJson> SendSummaryEmailPerUserJsons { get; set; } = new List<SendSummaryEmailPerUserJson>();
    }
}
