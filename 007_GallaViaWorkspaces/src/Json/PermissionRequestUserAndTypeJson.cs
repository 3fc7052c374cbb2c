/*
 * Pairs a nullable PermissionRequestType with a requester address string under the keys
 * requestType and requesterAddress; both start null.
 */
using GallaVia.Workspaces.Enums;
using Newtonsoft.Json;
using System;

namespace GallaVia.Workspaces.Json
{
    public class PermissionRequestUserAndTypeJson : BaseJson
    {
        [JsonProperty(PropertyName = "requestType")]
        public Nullable<PermissionRequestType> RequestType { get; set; }
        [JsonProperty(PropertyName = "requesterAddress")]
        public String RequesterAddress { get; set; }
    }
}
